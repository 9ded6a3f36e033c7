using System.ComponentModel.Design;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

/// <summary>
/// The base of the add-in's feature modules. The start creates each module; the module's
/// commands, its parameterless bool methods, are listed as verbs of the host's menu, each with its
/// module's name.
/// </summary>
public abstract class Quadruple
{
    protected Quadruple()
    {
        Host = Host.Current;
        foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (!method.IsSpecialName && IsCommand(method))
            {
                var verb = new DesignerVerb(method.Name, (sender, e) => method.Invoke(this, null));
                verb.Properties["Module"] = GetType().Name;
                Host.MenuCommands.AddVerb(verb);
            }
        }
    }

    public Host Host { get; }

    /// <summary>
    /// True for a parameterless bool method. A method whose signature names an assembly that is
    /// not here, WPF where WPF does not run, is none.
    /// </summary>
    private static bool IsCommand(MethodInfo method)
    {
        try
        {
            return method.GetParameters().Length == 0 && method.ReturnType == typeof(bool);
        }
        catch (FileNotFoundException)
        {
            return false;
        }
    }

    public virtual ApplicationSettingsBase Settings => null;

    /// <summary>The shutdown hook: the start calls it when the host closes.</summary>
    public virtual void Shutdown()
    {
    }

    public virtual void RefreshView()
    {
    }

    protected void LoadSettings() => Settings?.Reload();

    /// <summary>
    /// Writes the module's settings into a settings export: an element of the module's name that
    /// holds an element a setting, with its serialized value.
    /// </summary>
    public virtual void SaveToXml(XmlTextWriter writer)
    {
        writer.WriteStartElement(GetType().Name);
        foreach (SettingsProperty property in Settings.Properties)
        {
            // Reading the setting loads it, so that its serialized value is there.
            _ = Settings[property.Name];
            writer.WriteElementString(property.Name, Settings.PropertyValues[property.Name].SerializedValue as string);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Takes the module's settings from a settings export, and saves them.
    /// </summary>
    public virtual void LoadFromXml(XmlDocument node)
    {
        foreach (SettingsProperty property in Settings.Properties)
        {
            XmlNode element = node.SelectSingleNode("//" + GetType().Name + "/" + property.Name);
            if (element != null)
                Settings[property.Name] = new SettingsPropertyValue(property) { SerializedValue = element.InnerText }.PropertyValue;
        }
        Settings.Save();
    }
}

public abstract class FeatureBase : Quadruple
{
}

public abstract class Commander : Quadruple
{
}

namespace MainProcessSSMSP.GridOperations
{
    public abstract class GridOperations : Quadruple
    {
    }
}
