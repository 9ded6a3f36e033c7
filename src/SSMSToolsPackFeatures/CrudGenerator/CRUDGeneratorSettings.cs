namespace SSMSToolsPackFeatures.CrudGenerator
{
    /// <summary>
    /// The CRUD generator's settings, kept per user: its templates (each as Template.ToXml writes
    /// it, under a Templates element) and the one the generator uses.
    /// </summary>
    internal sealed class CRUDGeneratorSettings : global::AddinSettings
    {
        private static CRUDGeneratorSettings defaultInstance = ((CRUDGeneratorSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CRUDGeneratorSettings())));

        public static CRUDGeneratorSettings GetDefault()
        {
            return defaultInstance;
        }

        /// <summary>A template's text may hold {table}, {columns}, {values}, {set} and {where}.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<Templates><root Name=\"Default\"><select><Prefix>usp_</Prefix><Suffix>_Select</Suffix><Template>SELECT {columns} FROM {table} WHERE {where}</Template><AllDataIfNullInput>True</AllDataIfNullInput><CreateSproc>True</CreateSproc></select><insert><Prefix>usp_</Prefix><Suffix>_Insert</Suffix><Template>INSERT INTO {table} ({columns}) VALUES ({values})</Template><ReturnRow>False</ReturnRow><CreateSproc>True</CreateSproc></insert><update><prefix>usp_</prefix><suffix>_Update</suffix><template>UPDATE {table} SET {set} WHERE {where}</template><returnrow>False</returnrow><createsproc>True</createsproc></update><delete><Prefix>usp_</Prefix><Suffix>_Delete</Suffix><Template>DELETE FROM {table} WHERE {where}</Template><Promote>True</Promote></delete></root></Templates>")]
        public string Templates
        {
            get { return ((string)(this[nameof(Templates)])); }
            set { this[nameof(Templates)] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public string SelectedTemplate
        {
            get { return ((string)(this[nameof(SelectedTemplate)])); }
            set { this[nameof(SelectedTemplate)] = value; }
        }
    }
}
