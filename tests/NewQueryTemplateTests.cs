using System.Windows.Forms;
using SSMSToolsPackFeatures.NewQueryTemplate;
using Xunit;

public class NewQueryTemplateTests
{
    [Fact]
    public void TheTemplateDialogSavesTheTemplateOnOkAndPutsItBackOnCancel()
    {
        NewQueryTemplateSettings settings = NewQueryTemplateSettings.Instance();
        using (var ssms = new StandIn())
        {
            ssms.RunWithDialog("ShowTemplateDialog", dialog =>
            {
                settings.NewQueryTemplate = "SELECT 1";
                settings.CaretLine = 1;
                dialog.DialogResult = DialogResult.OK;
            });
            settings.Reload();
            Assert.Equal("SELECT 1", settings.NewQueryTemplate);
            Assert.Equal(1, settings.CaretLine);

            ssms.RunWithDialog("ShowTemplateDialog", dialog => settings.NewQueryTemplate = "SELECT 2");
            Assert.Equal("SELECT 1", settings.NewQueryTemplate);
        }
        settings.Reset();
    }
}
