using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.RunScriptOnMultipleTargets
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	internal sealed class RunScriptOnMultipleTargetsSettings : AddinSettings
	{
			[UserScopedSetting]
			[DefaultSettingValue("True")]
			public bool Enabled
			{
				get
				{
					return (bool)this["Enabled"];
				}
				set
				{
					this["Enabled"] = value;
				}
			}

			[UserScopedSetting]
			[DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/" +
				"2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
			public StringCollection DBSaves
			{
				get
				{
					return (StringCollection)this["DBSaves"];
				}
				set
				{
					this["DBSaves"] = value;
				}
			}

			[UserScopedSetting]
			[DefaultSettingValue("1")]
			public int AddProgressTracking
			{
				get
				{
					return (int)this["AddProgressTracking"];
				}
				set
				{
					this["AddProgressTracking"] = value;
				}
			}

			[UserScopedSetting]
			[DefaultSettingValue("0")]
			public int ScriptInNewWindowForEveryDb
			{
				get
				{
					return (int)this["ScriptInNewWindowForEveryDb"];
				}
				set
				{
					this["ScriptInNewWindowForEveryDb"] = value;
				}
			}

			[UserScopedSetting]
			[DefaultSettingValue("0")]
			public int ExecuteScriptOption
			{
				get
				{
					return (int)this["ExecuteScriptOption"];
				}
				set
				{
					this["ExecuteScriptOption"] = value;
				}
			}

			[UserScopedSetting]
			[DefaultSettingValue("0")]
			public int ShowSystemDbs
			{
				get
				{
					return (int)this["ShowSystemDbs"];
				}
				set
				{
					this["ShowSystemDbs"] = value;
				}
			}

			[UserScopedSetting]
			[DefaultSettingValue("")]
			public string LastSelectedGroup
			{
				get
				{
					return (string)this["LastSelectedGroup"];
				}
				set
				{
					this["LastSelectedGroup"] = value;
				}
			}

			[UserScopedSetting]
			[DefaultSettingValue("False")]
			public bool AddUseDbName
			{
				get
				{
					return (bool)this["AddUseDbName"];
				}
				set
				{
					this["AddUseDbName"] = value;
				}
			}



		public static RunScriptOnMultipleTargetsSettings GetInstance()
		{
			return defaultInstance;
		}

		private static RunScriptOnMultipleTargetsSettings defaultInstance = ((RunScriptOnMultipleTargetsSettings)(SettingsBase.Synchronized(new RunScriptOnMultipleTargetsSettings())));
	}
}
