namespace SSMSToolsPackFeatures.Search
{
    /// <summary>How a search in the results matches a cell.</summary>
    public enum Link
    {
        /// <summary>The cell's whole text is the text searched for.</summary>
        Name,

        /// <summary>The cell's text holds the text searched for.</summary>
        Definition,

        /// <summary>The cell's text holds the text searched for.</summary>
        RowData,

        /// <summary>The cell's text matches the regular expression searched for.</summary>
        Regex,

        /// <summary>The cell's text holds the text searched for.</summary>
        All,
    }

    /// <summary>The search in results' settings, kept per user: the words searched for, and the
    /// search type chosen last.</summary>
    internal sealed class SearchTabPageSettings : global::AddinSettings
    {
        private static SearchTabPageSettings defaultInstance = ((SearchTabPageSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SearchTabPageSettings())));

        public static SearchTabPageSettings GetSettings()
        {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection SearchItems
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(SearchItems)])); }
            set { this[nameof(SearchItems)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RunSearchShortCut
        {
            get { return ((string)(this[nameof(RunSearchShortCut)])); }
            set { this[nameof(RunSearchShortCut)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int LastSearchTypeIndex
        {
            get { return ((int)(this[nameof(LastSearchTypeIndex)])); }
            set { this[nameof(LastSearchTypeIndex)] = value; }
        }
    }
}
