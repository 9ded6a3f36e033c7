namespace SSMSToolsPackFeatures.RunCustomScript
{
    /// <summary>
    /// The custom scripts, kept per user in parallel lists: each script's name, whether it runs
    /// when opened, whether it is external, its nodes, its SQL and its position.
    /// </summary>
    internal sealed class RunCustomScriptSettings : global::AddinSettings
    {
        private static RunCustomScriptSettings defaultInstance = ((RunCustomScriptSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new RunCustomScriptSettings())));

        public static RunCustomScriptSettings Instance()
        {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection ScriptNames
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(ScriptNames)])); }
            set { this[nameof(ScriptNames)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection RunScript
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(RunScript)])); }
            set { this[nameof(RunScript)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection External
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(External)])); }
            set { this[nameof(External)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection ScriptNodes
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(ScriptNodes)])); }
            set { this[nameof(ScriptNodes)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection ScriptSQL
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(ScriptSQL)])); }
            set { this[nameof(ScriptSQL)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection ScriptPosition
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(ScriptPosition)])); }
            set { this[nameof(ScriptPosition)] = value; }
        }
    }
}
