namespace SSMSToolsPackFeatures.SqlHistory
{
    /// <summary>
    /// The query history's settings, kept per user. The history database is named by DbSaveServer
    /// and DbSaveDatabase, with the login DbSaveUser and DbSavePassword.
    /// </summary>
    internal sealed class ActionLoggerSettings : global::AddinSettings
    {
        private static ActionLoggerSettings defaultInstance = ((ActionLoggerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ActionLoggerSettings())));

        public static ActionLoggerSettings Default()
        {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FileSaveEnabled
        {
            get { return ((bool)(this[nameof(FileSaveEnabled)])); }
            set { this[nameof(FileSaveEnabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int FileSaveInterval
        {
            get { return ((int)(this[nameof(FileSaveInterval)])); }
            set { this[nameof(FileSaveInterval)] = value; }
        }

        /// <summary>The history's folder; a relative one is under the user's application data,
        /// beside the licence file.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SqlHistory")]
        public string FileSaveMainPath
        {
            get { return global::System.IO.Path.Combine(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.ApplicationData), typeof(ActionLoggerSettings).Assembly.GetName().Name, (string)(this[nameof(FileSaveMainPath)])); }
            set { this[nameof(FileSaveMainPath)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DbSaveEnabled
        {
            get { return ((bool)(this[nameof(DbSaveEnabled)])); }
            set { this[nameof(DbSaveEnabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int DbSaveInterval
        {
            get { return ((int)(this[nameof(DbSaveInterval)])); }
            set { this[nameof(DbSaveInterval)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DbSaveServer
        {
            get { return ((string)(this[nameof(DbSaveServer)])); }
            set { this[nameof(DbSaveServer)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DbSaveDatabase
        {
            get { return ((string)(this[nameof(DbSaveDatabase)])); }
            set { this[nameof(DbSaveDatabase)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DbSaveUser
        {
            get { return ((string)(this[nameof(DbSaveUser)])); }
            set { this[nameof(DbSaveUser)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DbSavePassword
        {
            get { return ((string)(this[nameof(DbSavePassword)])); }
            set { this[nameof(DbSavePassword)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CurrentWindowHistoryEnabled
        {
            get { return ((bool)(this[nameof(CurrentWindowHistoryEnabled)])); }
            set { this[nameof(CurrentWindowHistoryEnabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CurrentWindowHistoryStartUpVisibility
        {
            get { return ((bool)(this[nameof(CurrentWindowHistoryStartUpVisibility)])); }
            set { this[nameof(CurrentWindowHistoryStartUpVisibility)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableExclusions
        {
            get { return ((bool)(this[nameof(EnableExclusions)])); }
            set { this[nameof(EnableExclusions)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("--nolog")]
        public string ExclusionIdentifier
        {
            get { return ((string)(this[nameof(ExclusionIdentifier)])); }
            set { this[nameof(ExclusionIdentifier)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MaxLOC
        {
            get { return ((int)(this[nameof(MaxLOC)])); }
            set { this[nameof(MaxLOC)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TabContentSaveEnabled
        {
            get { return ((bool)(this[nameof(TabContentSaveEnabled)])); }
            set { this[nameof(TabContentSaveEnabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int TabContentSaveInterval
        {
            get { return ((int)(this[nameof(TabContentSaveInterval)])); }
            set { this[nameof(TabContentSaveInterval)] = value; }
        }
    }
}
