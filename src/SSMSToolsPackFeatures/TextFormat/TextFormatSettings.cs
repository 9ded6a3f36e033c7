namespace SSMSToolsPackFeatures.TextFormat
{
    /// <summary>The text formatting settings, kept per user.</summary>
    internal sealed class TextFormatSettings : global::AddinSettings
    {
        private static TextFormatSettings defaultInstance = ((TextFormatSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new TextFormatSettings())));

        public static TextFormatSettings Instance()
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
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FormatKeywords
        {
            get { return ((bool)(this[nameof(FormatKeywords)])); }
            set { this[nameof(FormatKeywords)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FormatDatabaseObjects
        {
            get { return ((bool)(this[nameof(FormatDatabaseObjects)])); }
            set { this[nameof(FormatDatabaseObjects)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddSemicolonsToStatements
        {
            get { return ((bool)(this[nameof(AddSemicolonsToStatements)])); }
            set { this[nameof(AddSemicolonsToStatements)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FullyQualifyKeywords
        {
            get { return ((bool)(this[nameof(FullyQualifyKeywords)])); }
            set { this[nameof(FullyQualifyKeywords)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLongDurationWarning
        {
            get { return ((bool)(this[nameof(ShowLongDurationWarning)])); }
            set { this[nameof(ShowLongDurationWarning)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><string>SELECT</string><string>FROM</string><string>WHERE</string><string>AND</string><string>OR</string><string>NOT</string><string>NULL</string><string>IS</string><string>IN</string><string>AS</string><string>ON</string><string>JOIN</string><string>INNER</string><string>LEFT</string><string>RIGHT</string><string>FULL</string><string>OUTER</string><string>CROSS</string><string>APPLY</string><string>ORDER</string><string>BY</string><string>GROUP</string><string>HAVING</string><string>DISTINCT</string><string>TOP</string><string>UNION</string><string>ALL</string><string>INSERT</string><string>INTO</string><string>VALUES</string><string>UPDATE</string><string>SET</string><string>DELETE</string><string>TRUNCATE</string><string>TABLE</string><string>CREATE</string><string>ALTER</string><string>DROP</string><string>VIEW</string><string>PROCEDURE</string><string>FUNCTION</string><string>INDEX</string><string>BEGIN</string><string>END</string><string>TRAN</string><string>TRANSACTION</string><string>COMMIT</string><string>ROLLBACK</string><string>DECLARE</string><string>EXEC</string><string>EXECUTE</string><string>CASE</string><string>WHEN</string><string>THEN</string><string>ELSE</string><string>WITH</string><string>EXISTS</string><string>BETWEEN</string><string>LIKE</string><string>IF</string><string>WHILE</string><string>RETURN</string><string>RETURNS</string><string>PRIMARY</string><string>KEY</string><string>FOREIGN</string><string>REFERENCES</string><string>DEFAULT</string><string>CONSTRAINT</string><string>ASC</string><string>DESC</string><string>COUNT</string><string>SUM</string><string>MIN</string><string>MAX</string><string>AVG</string><string>CAST</string><string>CONVERT</string></ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ActiveKeyWords
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this[nameof(ActiveKeyWords)])); }
            set { this[nameof(ActiveKeyWords)] = value; }
        }
    }
}
