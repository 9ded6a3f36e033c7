using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackFeatures.RunCustomScript;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;
using Xunit;

public class ScriptsAcrossServersTests
{
    [Fact]
    public void TheGroupScriptRunsOnTheWorkerAndCancelStopsIt()
    {
        using (var ssms = new StandIn())
        {
            ssms.App.RunCommand("SyncServerGroup");
            var worker = (BackgroundWorker)typeof(ReportBuilder).GetField("syncWorker", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(ssms.App.Addin.Modules.OfType<ReportBuilder>().Single());
            RunWorkerCompletedEventArgs completed = null;
            worker.RunWorkerCompleted += (sender, e) => completed = e;
            ssms.App.RunCommand("CancelSyncServerGroup");
            StandIn.WaitFor(() => completed != null);
            Assert.Null(completed.Error);
            Assert.False((bool)completed.Result);
            Assert.Single(ssms.App.MainWindow.Queries);

            // Run to its end, the work stops at a hidden table name: the error shows as a
            // command's does, and the progress ends.
            Exception shown = null;
            ThreadExceptionEventHandler show = (sender, e) => shown = e.Exception;
            Application.ThreadException += show;
            try
            {
                ssms.App.RunCommand("SyncServerGroup");
                StandIn.WaitFor(() => shown != null);
            }
            finally
            {
                Application.ThreadException -= show;
            }
            Assert.NotNull(shown);
            Assert.Null(ssms.App.MainWindow.StatusBar.Items["SyncServerGroup"]);
        }
    }

    [Fact]
    public void TheQueryRunsOnEachChosenDatabaseInOneScriptOrOneWindowEach()
    {
        RunScriptOnMultipleTargetsSettings settings = RunScriptOnMultipleTargetsSettings.GetInstance();
        try
        {
            using (var ssms = new StandIn())
            {
                ssms.Query.Editor.Text = "select current_database()";
                Action<Form> choose = dialog =>
                {
                    CheckedListBox list = StandIn.All(dialog).OfType<CheckedListBox>().Single();
                    foreach (string database in new[] { "postgres", StandIn.Connection.DatabaseName })
                        list.SetItemChecked(list.Items.IndexOf(database), true);
                    dialog.DialogResult = DialogResult.OK;
                };
                ssms.RunWithDialog("RunOnMultipleDatabases", choose);
                string script = ssms.Query.Editor.Text;
                Assert.Equal(2, Regex.Matches(script, "select current_database\\(\\)").Count);
                Assert.Contains("postgres", script);
                Assert.Contains(StandIn.Connection.DatabaseName, script);
                Assert.Equal(new[] { "postgres", StandIn.Connection.DatabaseName }, settings.DBSaves.Cast<string>().OrderBy(name => name));

                settings.ScriptInNewWindowForEveryDb = 1;
                ssms.RunWithDialog("RunOnMultipleDatabases", dialog => dialog.DialogResult = DialogResult.OK);
                Assert.Equal(4, ssms.App.MainWindow.Queries.Count());
            }
        }
        finally
        {
            settings.Reset();
        }
    }

    [Fact]
    public void ACustomScriptLoadsBackByItsNameWithItsText()
    {
        RunCustomScriptSettings settings = RunCustomScriptSettings.Instance();
        try
        {
            using (var ssms = new StandIn())
            {
                // The positions are left empty, as a user leaves them.
                ssms.RunWithDialog("ShowCustomScriptSettings", dialog =>
                {
                    StandIn.EditList(dialog, "ScriptNames", "first", "count");
                    StandIn.EditList(dialog, "RunScript", "False", "True");
                    StandIn.EditList(dialog, "External", "False", "False");
                    StandIn.EditList(dialog, "ScriptNodes", "0", "0");
                    StandIn.EditList(dialog, "ScriptSQL", "select 0", "select 2 as two");
                    dialog.DialogResult = DialogResult.OK;
                });
                settings.Reload();
                Assert.Equal(new[] { "first", "count" }, settings.ScriptNames.Cast<string>());

                ssms.RunWithDialog("RunCustomScript", dialog =>
                {
                    StandIn.All(dialog).OfType<ComboBox>().Single().Text = "count";
                    dialog.DialogResult = DialogResult.OK;
                });
                Assert.Equal("select 2 as two", ssms.Query.Editor.Text);
                Assert.Equal("2", ssms.Query.Grids.Single()[0, 0].Value.ToString());
                Assert.Equal(new[] { "1", "2" }, settings.ScriptPosition.Cast<string>());
            }
        }
        finally
        {
            settings.Reset();
        }
    }
}
