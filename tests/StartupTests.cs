using System.ComponentModel.Design;
using System.Linq;
using Xunit;

public class StartupTests
{
    [Fact]
    public void TheStartCreatesTheModulesAndTheirCommandsRun()
    {
        using (var ssms = new StandIn())
        {
            Assert.Contains(ssms.App.Addin.Modules, module => module is NewQueryTemplateCommand);
            Assert.Contains("ShowTemplateDialog", ssms.App.Menu.Verbs.Cast<DesignerVerb>().Select(verb => verb.Text));

            SettingsDialog shown = null;
            ssms.RunWithDialog("ShowTemplateDialog", dialog => shown = (SettingsDialog)dialog);

            Assert.Same(ssms.App.Addin.Modules.OfType<NewQueryTemplateCommand>().Single().Settings, shown.Grid.SelectedObject);
        }
    }
}
