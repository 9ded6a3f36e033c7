namespace SSMSToolsPackFeatures.SqlSnippet {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed partial class SqlSnippetSettings : global::AddinSettings {
        
        private static SqlSnippetSettings defaultInstance = ((SqlSnippetSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SqlSnippetSettings())));
        
        public static SqlSnippetSettings Default() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this[nameof(Enabled)]));
            }
            set {
                this[nameof(Enabled)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CompletionKey {
            get {
                return ((int)(this[nameof(CompletionKey)]));
            }
            set {
                this[nameof(CompletionKey)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://ww" +
            "w.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n " +
            " <string>SSF</string>\r\n  <string>RWN</string>\r\n  <string>INS</string>\r\n  <string" +
            ">UPD</string>\r\n  <string>SSC</string>\r\n  <string>SST</string>\r\n  <string>DT</string>" +
            "\r\n  <string>DE</string>\r\n  <string>S</string>\r\n  <string>F</string>\r\n  <string>" +
            "UP</string>\r\n  <string>IN</string>\r\n  <string>W</string>\r\n  <string>GB</string>\r" +
            "\n  <string>OB</string>\r\n  <string>HA</string>\r\n  <string>CR</string>\r\n  <string>" +
            "CRT</string>\r\n  <string>CRTI</string>\r\n  <string>CRTU</string>\r\n  <string>CRTV<" +
            "/string>\r\n  <string>CRTT</string>\r\n  <string>CRCI</string>\r\n  <string>CRNCI</str" +
            "ing>\r\n  <string>CRUNQ</string>\r\n  <string>CRCHK</string>\r\n  <string>EX</string>\r" +
            "\n  <string>NEX</string>\r\n  <string>WTF</string>\r\n  <string>TT</string>\r\n  <string>" +
            "EX</string>\r\n  <string>JO</string>\r\n  <string>RJ</string>\r\n  <string>LJ</string>" +
            "\r\n  <string>FJ</string>\r\n  <string>CJ</string>\r\n  <string>OA</string>\r\n  <string" +
            ">CA</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetShortCut {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[nameof(SqlSnippetShortCut)]));
            }
            set {
                this[nameof(SqlSnippetShortCut)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://ww" +
            "w.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n " +
            " <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <stri" +
            "ng>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>Tru" +
            "e</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</str" +
            "ing>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n " +
            " <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <strin" +
            "g>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True<" +
            "/string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string" +
            ">\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <s" +
            "tring>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>T" +
            "rue</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</str" +
            "ing>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  " +
            "<string>True</string>\r\n  <string>True</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetIgnoreCase {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[nameof(SqlSnippetIgnoreCase)]));
            }
            set {
                this[nameof(SqlSnippetIgnoreCase)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://ww" +
            "w.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</str" +
            "ing>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>" +
            "0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <s" +
            "tring>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <stri" +
            "ng>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  " +
            "<string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string" +
            ">\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetCursorPosition {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[nameof(SqlSnippetCursorPosition)]));
            }
            set {
                this[nameof(SqlSnippetCursorPosition)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://ww" +
            "w.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n " +
            " <string>SELECT  *\nFROM    </string>\r\n  <string>ROW_NUMBER() OVER(PARTITION BY &" +
            "lt;&gt; ORDER BY &lt;&gt; )</string>\r\n  <string>INSERT INTO &lt;&gt;()\nVALUES (&lt;" +
            "&gt;)</string>\r\n  <string>UPDATE &lt;&gt;\nSET    &lt;&gt;\nFROM   &lt;&gt;</string>" +
            "\r\n  <string>SELECT  COUNT(*)\nFROM    </string>\r\n  <string>SELECT  TOP 10 *\nFROM   " +
            " </string>\r\n  <string>DROP TABLE </string>\r\n  <string>DELETE </string>\r\n  <string>SE" +
            "LECT </string>\r\n  <string>FROM </string>\r\n  <string>UPDATE </string>\r\n  <string>INSER" +
            "T </string>\r\n  <string>WHERE </string>\r\n  <string>GROUP BY </string>\r\n  <string>ORDER B" +
            "Y </string>\r\n  <string>HAVING</string>\r\n  <string>CREATE</string>\r\n  <string>CREATE TA" +
            "BLE \n(\n    \n)</string>\r\n  <string>CREATE TABLE \n(\n    ID INT IDENTITY(1,1),\n    \n)</s" +
            "tring>\r\n  <string>CREATE TABLE \n(\n    ID UNIQUEIDENTIFIER,\n    \n)</string>\r\n  <string" +
            ">DECLARE @tbl TABLE\n(\n    \n)</string>\r\n  <string>CREATE TABLE #temp\n(\n    \n)</string>\r" +
            "\n  <string>CREATE CLUSTERED INDEX CI_ ON</string>\r\n  <string>CREATE NONCLUSTERED INDEX" +
            " CI_ ON</string>\r\n  <string>CREATE UNIQUE INDEX UNQ_ ON </string>\r\n  <string>ALTER TABLE" +
            " ... ADD CONSTRAINT CHK_ CHECK </string>\r\n  <string>EXISTS </string>\r\n  <string>NOT E" +
            "XISTS </string>\r\n  <string>WTF???!??!  AAAAAARRRRRRRRRRGGGGGGGGHHHHHHHHHHHHHHHHHHH!!!!!!!!!!!!!!!!!!" +
            "</string>\r\n  <string>TRUNCATE TABLE </string>\r\n  <string>EXECUTE </st" +
            "ring>\r\n  <string>JOIN </string>\r\n  <string>RIGHT JOIN </string>\r\n  <string>LEFT JOIN</" +
            "string>\r\n  <string>FULL JOIN</string>\r\n  <string>CROSS JOIN </string>\r\n  <string>OUTER" +
            " APPLY </string>\r\n  <string>CROSS APPLY </string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetText {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[nameof(SqlSnippetText)]));
            }
            set {
                this[nameof(SqlSnippetText)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SqlSnippets {
            get {
                return ((string)(this[nameof(SqlSnippets)]));
            }
            set {
                this[nameof(SqlSnippets)] = value;
            }
        }

        /// <summary>Initializes a new instance of the "SqlSnippetSettings" setting group.</summary>
        public SqlSnippetSettings() {
        }
    }
}
