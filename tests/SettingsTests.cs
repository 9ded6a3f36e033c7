using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using Xunit;

public class SettingsTests
{
    /// <summary>Settings that nothing else reads or writes: in a new profile they are at their
    /// defaults, as each settings class of the add-in is at its first start.</summary>
    private sealed class ProbeSettings : AddinSettings
    {
        [UserScopedSetting]
        [DefaultSettingValue("default")]
        public string Changed
        {
            get { return (string)this[nameof(Changed)]; }
            set { this[nameof(Changed)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("default")]
        public string Untouched
        {
            get { return (string)this[nameof(Untouched)]; }
            set { this[nameof(Untouched)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><string>first</string></ArrayOfString>")]
        public StringCollection List
        {
            get { return (StringCollection)this[nameof(List)]; }
            set { this[nameof(List)] = value; }
        }
    }

    [Fact]
    public void ASavedSettingsClassComesBackFromItsFileWhole()
    {
        var settings = new ProbeSettings();
        settings.Changed = "changed";
        settings.List.Add("added");
        settings.Save();
        settings.Reload();

        Assert.Equal("changed", settings.Changed);
        Assert.Equal("default", settings.Untouched);
        Assert.Equal(new[] { "first", "added" }, settings.List.Cast<string>());
    }
}
