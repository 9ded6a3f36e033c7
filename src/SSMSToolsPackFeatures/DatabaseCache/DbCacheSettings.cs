namespace SSMSToolsPackFeatures.DatabaseCache
{
    /// <summary>The database cache's settings, kept per user.</summary>
    internal sealed class DbCacheSettings : global::AddinSettings
    {
        private static DbCacheSettings defaultInstance = ((DbCacheSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DbCacheSettings())));

        public static DbCacheSettings GetDefault()
        {
            return defaultInstance;
        }

        /// <summary>With the cache off, the columns are read from the database each time.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get { return ((bool)(this[nameof(Enabled)])); }
            set { this[nameof(Enabled)] = value; }
        }
    }
}
