namespace SSMSToolsPackFeatures.GridDataOperations
{
    /// <summary>
    /// The grid panes' settings, kept per user: whether they are on, and the decimal places of
    /// their numbers (-1: as many as a number has).
    /// </summary>
    internal sealed class GridDataOperationsSettings : global::AddinSettings
    {
        private static GridDataOperationsSettings defaultInstance = ((GridDataOperationsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new GridDataOperationsSettings())));

        public static GridDataOperationsSettings GetInstance()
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
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int NumberOfDecimalPlaces
        {
            get { return ((int)(this[nameof(NumberOfDecimalPlaces)])); }
            set { this[nameof(NumberOfDecimalPlaces)] = value; }
        }
    }
}
