namespace SSMSToolsPackFeatures.InsertStatements
{
    /// <summary>
    /// The INSERT scripts' settings, kept per user: how the batches are written, how many rows a
    /// batch holds, and the folder and encoding of a script written to a file.
    /// </summary>
    internal sealed class InsertStatementsSettings : global::AddinSettings
    {
        private static InsertStatementsSettings defaultInstance = ((InsertStatementsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new InsertStatementsSettings())));

        public static InsertStatementsSettings Default()
        {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get { return ((bool)(this[nameof(Enabled)])); }
            set { this[nameof(Enabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unicode (UTF-8)")]
        public string Encoding
        {
            get { return ((string)(this[nameof(Encoding)])); }
            set { this[nameof(Encoding)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WrapInTransaction
        {
            get { return ((bool)(this[nameof(WrapInTransaction)])); }
            set { this[nameof(WrapInTransaction)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseValuesInsteadOfUnionALL
        {
            get { return ((bool)(this[nameof(UseValuesInsteadOfUnionALL)])); }
            set { this[nameof(UseValuesInsteadOfUnionALL)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NotifyClientAfterBatchEnd
        {
            get { return ((bool)(this[nameof(NotifyClientAfterBatchEnd)])); }
            set { this[nameof(NotifyClientAfterBatchEnd)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddGO
        {
            get { return ((bool)(this[nameof(AddGO)])); }
            set { this[nameof(AddGO)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int RowsPerBatch
        {
            get { return ((int)(this[nameof(RowsPerBatch)])); }
            set { this[nameof(RowsPerBatch)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScriptFolder
        {
            get { return ((string)(this[nameof(ScriptFolder)])); }
            set { this[nameof(ScriptFolder)] = value; }
        }
    }
}
