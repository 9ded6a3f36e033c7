namespace SSMSToolsPackFeatures.ExcelExport
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class ExcelExportSettings : global::AddinSettings
    {
        private static ExcelExportSettings defaultInstance = ((ExcelExportSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ExcelExportSettings())));

        public static ExcelExportSettings Default()
        {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this["Enabled"]));
            }
            set {
                this["Enabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ClosePleaseWait {
            get {
                return ((bool)(this["ClosePleaseWait"]));
            }
            set {
                this["ClosePleaseWait"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedFolder {
            get {
                return ((string)(this["LastUsedFolder"]));
            }
            set {
                this["LastUsedFolder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OpenExportedExcelFiles {
            get {
                return ((bool)(this["OpenExportedExcelFiles"]));
            }
            set {
                this["OpenExportedExcelFiles"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FastSaveGridResults {
            get {
                return ((bool)(this["FastSaveGridResults"]));
            }
            set {
                this["FastSaveGridResults"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100000")]
        public int MaxRowsPerExcelFile {
            get {
                return ((int)(this["MaxRowsPerExcelFile"]));
            }
            set {
                this["MaxRowsPerExcelFile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FastSaveGridResultsFolder {
            get {
                return ((string)(this["FastSaveGridResultsFolder"]));
            }
            set {
                this["FastSaveGridResultsFolder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExportBinaryData {
            get {
                return ((bool)(this["ExportBinaryData"]));
            }
            set {
                this["ExportBinaryData"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReplaceNullWithNullText {
            get {
                return ((bool)(this["ReplaceNullWithNullText"]));
            }
            set {
                this["ReplaceNullWithNullText"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AllCellsGridPerFileShortcut {
            get {
                return ((string)(this["AllCellsGridPerFileShortcut"]));
            }
            set {
                this["AllCellsGridPerFileShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AllCellsGridPerSheetShortcut {
            get {
                return ((string)(this["AllCellsGridPerSheetShortcut"]));
            }
            set {
                this["AllCellsGridPerSheetShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedCellsGridPerFileShortcut {
            get {
                return ((string)(this["SelectedCellsGridPerFileShortcut"]));
            }
            set {
                this["SelectedCellsGridPerFileShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedCellsGridPerSheetShortcut {
            get {
                return ((string)(this["SelectedCellsGridPerSheetShortcut"]));
            }
            set {
                this["SelectedCellsGridPerSheetShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CreateExcelTable {
            get {
                return ((bool)(this["CreateExcelTable"]));
            }
            set {
                this["CreateExcelTable"] = value;
            }
        }
    }
}
