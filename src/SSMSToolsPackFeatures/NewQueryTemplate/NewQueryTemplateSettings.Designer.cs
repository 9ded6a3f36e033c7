namespace SSMSToolsPackFeatures.NewQueryTemplate
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class NewQueryTemplateSettings : global::AddinSettings
    {
        private static NewQueryTemplateSettings defaultInstance = ((NewQueryTemplateSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new NewQueryTemplateSettings())));
        
        public static NewQueryTemplateSettings Instance()
        {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CaretColumn
        {
            get
            {
                return ((int)(this["CaretColumn"]));
            }
            set
            {
                this["CaretColumn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int CaretLine
        {
            get
            {
                return ((int)(this["CaretLine"]));
            }
            set
            {
                this["CaretLine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get
            {
                return ((bool)(this["Enabled"]));
            }
            set
            {
                this["Enabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BEGIN TRAN\r\n\r\n\r\n\r\nROLLBACK")]
        public string NewQueryTemplate
        {
            get
            {
                return ((string)(this["NewQueryTemplate"]));
            }
            set
            {
                this["NewQueryTemplate"] = value;
            }
        }
    }
}
