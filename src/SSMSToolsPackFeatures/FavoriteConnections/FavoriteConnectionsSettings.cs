/*
 * Persists the favorites' user-scoped settings through one shared, synchronized instance, which
 * the window pane reads at construction and writes at shutdown.
 */
namespace SSMSToolsPackFeatures.FavoriteConnections {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class FavoriteConnectionsSettings : global::AddinSettings {
        
        /// <summary>
        /// Synchronized wraps the instance for thread-safe access. Every Instance() call returns
        /// this same object, so changes from any caller are saved together.
        /// </summary>
        private static FavoriteConnectionsSettings defaultInstance = ((FavoriteConnectionsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FavoriteConnectionsSettings())));
        
        public static FavoriteConnectionsSettings Instance() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<FavoriteConnections/>")]
        public string ConnList {
            get {
                return ((string)(this[nameof(ConnList)]));
            }
            set {
                this[nameof(ConnList)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsVisibleOnStartup {
            get {
                return ((bool)(this[nameof(IsVisibleOnStartup)]));
            }
            set {
                this[nameof(IsVisibleOnStartup)] = value;
            }
        }
    }
}
