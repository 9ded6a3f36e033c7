using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Ssms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The SSMS stand-in with the add-in loaded, connected to the test database that the PG*
/// variables name (by default the one .ci/run makes), as the README's start command starts it.
/// </summary>
public sealed class StandIn : IDisposable
{
    public static readonly UIConnectionInfo Connection = new UIConnectionInfo
    {
        ServerName = Environment.GetEnvironmentVariable("PGHOST") ?? "localhost",
        DatabaseName = Environment.GetEnvironmentVariable("PGDATABASE") ?? "ssms",
        UserName = Environment.GetEnvironmentVariable("PGUSER") ?? "ssms",
        Password = Environment.GetEnvironmentVariable("PGPASSWORD") ?? "ssms",
    };

    public StandIn(params string[] args)
    {
        App = new SsmsApp(args.Concat(new[]
        {
            "-S", Connection.ServerName, "-d", Connection.DatabaseName, "-U", Connection.UserName, "-P", Connection.Password,
        }).ToArray());
        App.MainWindow.Show();
    }

    public SsmsApp App { get; }

    public QueryWindow Query => App.MainWindow.ActiveQuery;

    /// <summary>Runs a command that opens a modal dialog: onDialog gets the dialog, and the dialog
    /// closes after it. A command whose work goes on in the background is waited for until its
    /// dialog comes.</summary>
    public void RunWithDialog(string command, Action<Form> onDialog, bool background = false) =>
        WithDialog(() => App.RunCommand(command), onDialog, background);

    /// <summary>Does something that opens a modal dialog: onDialog gets the dialog, and the dialog
    /// closes after it.</summary>
    public static void WithDialog(Action action, Action<Form> onDialog, bool background = false)
    {
        bool handled = false;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
            if (dialog == null)
                return;
            timer.Stop();
            handled = true;
            onDialog(dialog);
            if (dialog.Visible)
                dialog.Close();
        };
        timer.Start();
        try
        {
            action();
            if (background)
                WaitFor(() => handled);
        }
        finally
        {
            timer.Dispose();
        }
    }

    /// <summary>Sets a list of a settings dialog as the user does: the list's "..." button opens
    /// its editor, which takes the list's lines.</summary>
    public static void EditList(Form dialog, string setting, params string[] lines)
    {
        PropertyGrid grid = ((SettingsDialog)dialog).Grid;
        GridItem root = grid.SelectedGridItem;
        while (root.Parent != null)
            root = root.Parent;
        grid.SelectedGridItem = root.GridItems.Cast<GridItem>().SelectMany(category => category.GridItems.Cast<GridItem>()).Single(item => item.Label == setting);
        Application.DoEvents();
        WithDialog(All(grid).OfType<Button>().Single(button => button.Visible).PerformClick, editor =>
        {
            All(editor).OfType<TextBox>().Single().Text = string.Join(Environment.NewLine, lines);
            All(editor).OfType<Button>().Single(button => button.Text == "OK").PerformClick();
        });
    }

    /// <summary>Lets the windows work, for up to ten seconds, until done says so.</summary>
    public static void WaitFor(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    /// <summary>A control's controls, theirs, and so on.</summary>
    public static IEnumerable<Control> All(Control control) =>
        control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));

    /// <summary>Runs SQL on the test database.</summary>
    public static void Sql(string sql)
    {
        using (DbConnection connection = UIConnectionInfoUtil.GetConnection(Connection))
        using (DbCommand command = connection.CreateCommand())
        {
            connection.Open();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
    }

    public void Dispose()
    {
        App.MainWindow.Close();
        App.MainWindow.Dispose();
    }
}
