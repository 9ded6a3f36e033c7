/*
 * Loads a licence file made of root attributes from the user's application data folder. When that
 * file records an installed version, the constructor may show an upgrade reminder.
 * ShowLicenseReminder depends on installedVersion and lastCheckTime, which only the constructor
 * sets. It stores the time of each showing in the shared LicensingSettings so that later runs can
 * space the reminders out. The static constructor writes a key into that settings object's Context
 * before any instance exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using SSMSToolsPackFeatures.Licensing;

[ComVisible(false)]
public class LicenseCheck : Quadruple
{
    /// <summary>
    /// Holds every root attribute of License.xml keyed by local name. It is empty when the file is
    /// absent, and GetManifestEntries returns it unchanged.
    /// </summary>
    private IDictionary<string, string> versionDetails;

    internal bool skipCheck;

    internal Version installedVersion;

    static LicenseCheck()
    {
        LicensingSettings.GetSettings().Context["ApiKey"] = "86525536-34D6-4C5B-B7FA-4A51CB5D84EA";
    }

    private string xmlFilePath;

    internal string productName;

    internal string productCode;

    internal DateTime lastCheckTime;

    public override System.Configuration.ApplicationSettingsBase Settings => LicensingSettings.GetSettings();

    /// <summary>
    /// Reads the licence information file (the attributes of its root: ProductName, ProductCode,
    /// InstalledVersion, LastCheckTime) and, when it names an installed version, shows the
    /// upgrade reminder that is due.
    /// </summary>
    public LicenseCheck()
    {
        // The folder is named after the executing assembly, so each add-in assembly keeps its own
        // License.xml.
        xmlFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Assembly.GetExecutingAssembly().GetName().Name, "License.xml");
        versionDetails = File.Exists(xmlFilePath)
            ? XElement.Load(xmlFilePath).Attributes().ToDictionary(attribute => attribute.Name.LocalName, attribute => attribute.Value)
            : new Dictionary<string, string>();
        // Without InstalledVersion, the fields stay at their defaults and no reminder is shown.
        if (!versionDetails.ContainsKey("InstalledVersion"))
            return;
        versionDetails.TryGetValue("ProductName", out productName);
        versionDetails.TryGetValue("ProductCode", out productCode);
        installedVersion = Version.Parse(versionDetails["InstalledVersion"]);
        // LastCheckTime must be present whenever InstalledVersion is, because the dictionary
        // indexer throws otherwise. It is parsed with the invariant culture and adjusted to UTC so
        // it can be compared with DateTime.UtcNow.
        lastCheckTime = DateTime.Parse(versionDetails["LastCheckTime"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        ShowLicenseReminder();
    }

    internal void GetFirst()
    {
        Process.Start("https://ssmstoolspack.com/");
    }

    internal void GetThird()
    {
        if (xmlFilePath == "")
        {
            return;
        }
        try
        {
            // A failure here stops the method before the count check below runs.
            File.Delete(xmlFilePath);
        }
        catch
        {
            throw new Exception("Couldn't remove license information file to force update." + Environment.NewLine
                + "Please restart Visual Studio / SSMS and verify if license was saved or not.");
        }
        try
        {
            // A result below 1 from the resolver keyed by productName is treated as an expired
            // licence.
            if (new ResourceResolver(Silent.MachineGuid).ReadInt(productName) < 1)
            {
                throw new Exception("Your license has expired, please check your email for old license." + Environment.NewLine
                    + "In case you didn't receive email, please login to https://my.ssmstoolspack.com/ to vew " + Environment.NewLine
                    + "and copy license below."
                    + productName
                    + "You need to make sure license is valid for "
                    + Silent.MachineGuid
                    + Environment.NewLine
                    + ".x version ");
            }
        }
        catch
        {
            // This catch also receives the exception thrown just above, so both paths end with the
            // same message.
            throw new Exception("Your license has expired, please check your email for old license." + Environment.NewLine
                + "In case you didn't receive email, please login to https://my.ssmstoolspack.com/ to vew " + Environment.NewLine
                + "and copy license below."
                + productName
                + "You need to make sure license is valid for "
                + Silent.MachineGuid
                + Environment.NewLine
                + ".x version ");
        }
    }

    internal IDictionary<string, string> GetManifestEntries()
    {
        return versionDetails;
    }

    public void ShowLicenseReminder()
    {
        int currentMajor = Assembly.GetExecutingAssembly().GetName().Version.Major;
        // A reminder is considered only when the running assembly's major version is newer than
        // the recorded one.
        if (currentMajor <= installedVersion.Major)
        {
            return;
        }
        DateTime utcNow = DateTime.UtcNow;
        // TimeSpan.Days truncates toward zero, so 2 days and 23 hours counts as 2, and a
        // lastCheckTime in the past gives a negative value.
        TimeSpan timeSpan = lastCheckTime - utcNow;
        int daysLeft = timeSpan.Days;
        // With the default setting of 0 ticks, this gap is measured from 1 January of year 1. The
        // gap is therefore huge, and the first due reminder always shows.
        timeSpan = lastCheckTime - new DateTime(LicensingSettings.GetSettings().LicenseExpiredLastShown);
        int daysFromLastShown = timeSpan.Days;
        bool flag = false;
        // For example, a lastCheckTime 50 days ahead gives daysLeft 50. The first test fails, and
        // the second passes when more than 90 days lie between the last showing and lastCheckTime.
        if (daysLeft <= 2 && 2 < daysFromLastShown)
        {
            flag = true;
        }
        else if (daysLeft <= 90 && 90 < daysFromLastShown)
        {
            flag = true;
        }
        else if (daysLeft <= 180 && 180 < daysFromLastShown)
        {
            flag = true;
        }
        if (!flag)
        {
            return;
        }
        using ErrorDialog licenseInformation = new ErrorDialog(currentMajor, installedVersion.Major, daysLeft, this);
        // The showing time is saved before ShowDialog blocks.
        LicensingSettings.GetSettings().LicenseExpiredLastShown = utcNow.Ticks;
        LicensingSettings.GetSettings().Save();
        licenseInformation.ShowDialog();
    }

    private bool ShowAbout()
    {
        // Both dialog helpers dispose the form once the modal call returns and always report true.
        using (AboutForm about = new AboutForm())
            about.ShowDialog(Host.MainWindow);
        return true;
    }

    private bool ShowActivationForm()
    {
        using ActivationForm target = new ActivationForm(this);
        target.ShowDialog();
        return true;
    }
}
