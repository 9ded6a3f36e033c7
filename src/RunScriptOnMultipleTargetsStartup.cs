using System.Configuration;
using System.Runtime.InteropServices;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

[ComVisible(false)]
public class RunScriptOnMultipleTargetsStartup : Quadruple
{
	/// <summary>
	/// Runs once, before any instance exists, so the shared settings context is set before the
	/// first read through Settings.
	/// </summary>
	static RunScriptOnMultipleTargetsStartup()
	{
		RunScriptOnMultipleTargetsSettings.GetInstance().Context[StringLookup.fi(6093)] = StringLookup.fi(6107);
	}

	public override ApplicationSettingsBase Settings
	{
		get
		{
			return RunScriptOnMultipleTargetsSettings.GetInstance();
		}
	}
}
