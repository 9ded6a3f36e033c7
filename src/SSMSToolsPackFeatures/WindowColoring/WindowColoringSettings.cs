namespace SSMSToolsPackFeatures.WindowColoring
{
    /// <summary>
    /// The window coloring rules, kept per user: the lists hold one entry a rule each, at the same
    /// index.
    /// </summary>
    internal sealed class WindowColoringSettings : global::AddinSettings
    {
        public static WindowColoringSettings Default { get; } = ((WindowColoringSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WindowColoringSettings())));

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get { return ((bool)(this[nameof(Enabled)])); }
            set { this[nameof(Enabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowExecAnimationOnTab
        {
            get { return ((bool)(this[nameof(ShowExecAnimationOnTab)])); }
            set { this[nameof(ShowExecAnimationOnTab)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection ServerName
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(ServerName)])); }
            set { this[nameof(ServerName)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection StripIsRegex
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(StripIsRegex)])); }
            set { this[nameof(StripIsRegex)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection ColoringEnabled
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(ColoringEnabled)])); }
            set { this[nameof(ColoringEnabled)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection StripDock
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(StripDock)])); }
            set { this[nameof(StripDock)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection StripColor
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(StripColor)])); }
            set { this[nameof(StripColor)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection CustomText
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(CustomText)])); }
            set { this[nameof(CustomText)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection CustomTextColor
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(CustomTextColor)])); }
            set { this[nameof(CustomTextColor)] = value; }
        }
    }
}
