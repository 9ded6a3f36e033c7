using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.Licensing;
using Xunit;

public class LicenseTests
{
    private static readonly string LicenseFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Addin", "License.xml");

    [Fact]
    public void AfterAnUpgradeTheStartShowsTheDueReminderOnce()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(LicenseFile));
        new XElement("License", new XAttribute("ProductName", "Addin"), new XAttribute("InstalledVersion", "3.0"),
            new XAttribute("LastCheckTime", DateTime.UtcNow.AddDays(80.5).ToString("o"))).Save(LicenseFile);
        LicensingSettings settings = LicensingSettings.GetSettings();
        settings.LicenseExpiredLastShown = 0;
        try
        {
            string message = null;
            DialogResult escaped = DialogResult.None;
            StandIn ssms = null;
            StandIn.WithDialog(() => ssms = new StandIn(), dialog =>
            {
                message = string.Join("|", StandIn.All(dialog).OfType<Label>().Select(label => label.Text));
                // Escape only closes the reminder; a box that a failed visit of the site shows is closed.
                StandIn.WithDialog(((Button)dialog.CancelButton).PerformClick, box => { });
                escaped = dialog.DialogResult;
            });
            ssms.Dispose();
            Assert.Contains("The licence of version 3 is checked again in 80 days.", message);
            Assert.Equal(DialogResult.Cancel, escaped);

            message = null;
            StandIn.WithDialog(() => ssms = new StandIn(), dialog => message = dialog.Text);
            ssms.Dispose();
            Assert.Null(message);
        }
        finally
        {
            File.Delete(LicenseFile);
            settings.Reset();
        }
    }

    [Fact]
    public void TheLicenceRefreshRefusesAsExpired()
    {
        using (var ssms = new StandIn())
        {
            string shown = null;
            ssms.RunWithDialog("ShowActivationForm", form =>
            {
                StandIn.All(form).OfType<Button>().Single().PerformClick();
                shown = StandIn.All(form).OfType<Label>().Single().Text;
            });
            Assert.StartsWith("Your license has expired", shown);
        }
    }
}
