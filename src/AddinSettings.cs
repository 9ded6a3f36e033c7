using System.Configuration;

/// <summary>
/// The base of the add-in's settings classes. Its save writes every setting as it stands: Mono's
/// settings provider writes a setting that was neither read nor assigned in the session as an
/// empty value, and a list changed in place as it was loaded, so each setting is first assigned
/// its own value.
/// </summary>
public abstract class AddinSettings : ApplicationSettingsBase
{
    public override void Save()
    {
        foreach (SettingsProperty property in Properties)
            this[property.Name] = this[property.Name];
        base.Save();
    }
}
