using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class QueryWindowToolsTests
{
    [Fact]
    public void ThePickListsChoiceAndTheTraceFlagsStatementGoToTheQuery()
    {
        using (var ssms = new StandIn())
        {
            ssms.RunWithDialog("AddComment", form =>
            {
                ((ListBox)StandIn.All(form).Single(control => control.Name == "ListBoxCfgExplorer")).SelectedIndex = 1;
                form.DialogResult = DialogResult.OK;
            });
            ssms.RunWithDialog("SetTraceFlags", form =>
            {
                StandIn.All(form).Single(control => control.Name == "bdb").Text = "-1";
                form.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { "-- Radiomic_tumor", "DBCC TRACEON (36019,-1)" }, ssms.Query.Editor.Lines.Where(line => line != "").OrderBy(line => line));
        }
    }

    [Fact]
    public void TheMessageWindowShowsTheLastErrorAndAThumbnailSwitchesWindows()
    {
        using (var ssms = new StandIn())
        {
            ssms.Query.Editor.Text = "select nonsense";
            ssms.App.RunCommand("Query.Execute");
            string shown = null;
            ssms.RunWithDialog("ShowLastError", form => shown = StandIn.All(form).Single(control => control.Name == "label2").Text);
            Assert.Contains("nonsense", shown);

            Ssms.QueryWindow first = ssms.Query;
            ssms.App.RunCommand("File.NewQuery");
            ssms.RunWithDialog("ShowWindowPreviews", form =>
            {
                PreviewControl tile = StandIn.All(form).OfType<PreviewControl>().Single(control => control.GetCaption() == first.Caption);
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { EventArgs.Empty });
            });
            Assert.Same(first, ssms.Query);
        }
    }
}
