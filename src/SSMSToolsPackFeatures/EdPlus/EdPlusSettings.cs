namespace SSMSToolsPackFeatures.EdPlus
{
    /// <summary>The editor features' settings, kept per user.</summary>
    internal sealed class EdPlusSettings : global::AddinSettings
    {
        public static EdPlusSettings Instance { get; } = ((EdPlusSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new EdPlusSettings())));

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool Enabled
        {
            get { return ((bool)(this[nameof(Enabled)])); }
            set { this[nameof(Enabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1")]
        public int EnableExpandStar
        {
            get { return ((int)(this[nameof(EnableExpandStar)])); }
            set { this[nameof(EnableExpandStar)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"False")]
        public bool IncludeTableAliasForSingleTable
        {
            get { return ((bool)(this[nameof(IncludeTableAliasForSingleTable)])); }
            set { this[nameof(IncludeTableAliasForSingleTable)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool EnableFindInOE
        {
            get { return ((bool)(this[nameof(EnableFindInOE)])); }
            set { this[nameof(EnableFindInOE)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"False")]
        public bool SwitchDbAutomatically
        {
            get { return ((bool)(this[nameof(SwitchDbAutomatically)])); }
            set { this[nameof(SwitchDbAutomatically)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1")]
        public int ShowStartTime
        {
            get { return ((int)(this[nameof(ShowStartTime)])); }
            set { this[nameof(ShowStartTime)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool CheckForOpenTx
        {
            get { return ((bool)(this[nameof(CheckForOpenTx)])); }
            set { this[nameof(CheckForOpenTx)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool CheckForTruncate
        {
            get { return ((bool)(this[nameof(CheckForTruncate)])); }
            set { this[nameof(CheckForTruncate)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool CheckForUpdateNoWhere
        {
            get { return ((bool)(this[nameof(CheckForUpdateNoWhere)])); }
            set { this[nameof(CheckForUpdateNoWhere)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool CheckForDeleteNoWhere
        {
            get { return ((bool)(this[nameof(CheckForDeleteNoWhere)])); }
            set { this[nameof(CheckForDeleteNoWhere)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool CheckForDropTable
        {
            get { return ((bool)(this[nameof(CheckForDropTable)])); }
            set { this[nameof(CheckForDropTable)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"True")]
        public bool IgnoreTempTables
        {
            get { return ((bool)(this[nameof(IgnoreTempTables)])); }
            set { this[nameof(IgnoreTempTables)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Server,Group,Caption")]
        public string TabSortingOrder
        {
            get { return ((string)(this[nameof(TabSortingOrder)])); }
            set { this[nameof(TabSortingOrder)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"False")]
        public bool AutoRenameTabsToFirstNScriptChars
        {
            get { return ((bool)(this[nameof(AutoRenameTabsToFirstNScriptChars)])); }
            set { this[nameof(AutoRenameTabsToFirstNScriptChars)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"0")]
        public int AutoRenameTabsChoice
        {
            get { return ((int)(this[nameof(AutoRenameTabsChoice)])); }
            set { this[nameof(AutoRenameTabsChoice)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1")]
        public int AutoRenameTabsToFirstNScriptCharsLineStart
        {
            get { return ((int)(this[nameof(AutoRenameTabsToFirstNScriptCharsLineStart)])); }
            set { this[nameof(AutoRenameTabsToFirstNScriptCharsLineStart)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1")]
        public int AutoRenameTabsToFirstNScriptCharsNextLine
        {
            get { return ((int)(this[nameof(AutoRenameTabsToFirstNScriptCharsNextLine)])); }
            set { this[nameof(AutoRenameTabsToFirstNScriptCharsNextLine)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"30")]
        public int AutoRenameTabsTakeFirstNChars
        {
            get { return ((int)(this[nameof(AutoRenameTabsTakeFirstNChars)])); }
            set { this[nameof(AutoRenameTabsTakeFirstNChars)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"--[^\r\n]*")]
        public string AutoRenameTabsRegex
        {
            get { return ((string)(this[nameof(AutoRenameTabsRegex)])); }
            set { this[nameof(AutoRenameTabsRegex)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"3")]
        public int AutoRenameTabsRegexTopLinesRange
        {
            get { return ((int)(this[nameof(AutoRenameTabsRegexTopLinesRange)])); }
            set { this[nameof(AutoRenameTabsRegexTopLinesRange)] = value; }
        }
    }

    internal static class EdPlusConstants
    {
        /// <summary>The text before the time in the status bar's clock.</summary>
        public const string STATUS_BAR_CURRENT_TIME_PREFIX = "Time: ";
    }
}
