using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.RunCustomScript;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

[ComVisible(false)]
public class RunScriptOnMultipleTargetsStartup : Quadruple
{
	/// <summary>
	/// Runs once, before any instance exists, so the shared settings context is set before the
	/// first read through Settings.
	/// </summary>
	static RunScriptOnMultipleTargetsStartup()
	{
		RunScriptOnMultipleTargetsSettings.GetInstance().Context[StringLookup.fi(6093)] = StringLookup.fi(6107);
	}

	public override ApplicationSettingsBase Settings
	{
		get
		{
			return RunScriptOnMultipleTargetsSettings.GetInstance();
		}
	}

	/// <summary>
	/// Runs the active query's text on the databases chosen in a list (kept in DBSaves; system
	/// databases listed only with ShowSystemDbs): each database's piece goes into one new window,
	/// or into a window of its own with ScriptInNewWindowForEveryDb.
	/// </summary>
	private bool RunOnMultipleDatabases()
	{
		RunScriptOnMultipleTargetsSettings settings = RunScriptOnMultipleTargetsSettings.GetInstance();
		UIConnectionInfo connection = Host.Ide.CurrentConnection;
		EnvDTE.TextDocument document = Host.GetTextDocument(Host.DTE.ActiveWindow);
		string query = document.Selection.Text != "" ? document.Selection.Text : document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
		var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
		foreach (string database in GetDatabases(connection).Where(name => settings.ShowSystemDbs != 0 || !SystemDatabases.Contains(name)))
			list.Items.Add(database, settings.DBSaves.Contains(database));
		using (var dialog = new Form { Text = "Run on databases", ClientSize = new Size(300, 300), StartPosition = FormStartPosition.CenterParent })
		{
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			dialog.Controls.AddRange(new Control[] { list, ok });
			dialog.AcceptButton = ok;
			if (dialog.ShowDialog(Host.MainWindow) != DialogResult.OK)
				return true;
		}
		settings.DBSaves.Clear();
		settings.DBSaves.AddRange(list.CheckedItems.Cast<string>().ToArray());
		settings.Save();
		List<string> pieces = list.CheckedItems.Cast<string>().Select(database => new ScriptBuilder(connection.ServerName, database).BuildScript(query, true, true)).ToList();
		foreach (string script in settings.ScriptInNewWindowForEveryDb != 0 ? pieces : new List<string> { string.Concat(pieces) })
			Host.Ide.OpenNewWindow(connection, script);
		return true;
	}

	/// <summary>
	/// Opens a custom script, chosen by its name, in a new query window, and runs it when the
	/// script says so.
	/// </summary>
	private bool RunCustomScript()
	{
		List<string> names = RunCustomScriptSettings.Instance().ScriptNames.Cast<string>().ToList();
		using (var dialog = new ItemLookupDialog(names.FirstOrDefault() ?? "", names) { Text = "Custom script" })
		{
			if (dialog.ShowDialog(Host.MainWindow) != DialogResult.OK)
				return true;
			var entry = new CustomScriptEntry(dialog.EnteredText);
			Host.Ide.OpenNewWindow(Host.Ide.CurrentConnection, entry.GetScriptSql());
			if (entry.GetRunScript())
				Host.DTE.ExecuteCommand("Query.Execute", "");
		}
		return true;
	}

	/// <summary>Opens the custom scripts' settings, where the scripts are made.</summary>
	private bool ShowCustomScriptSettings()
	{
		using (var dialog = new SettingsDialog(RunCustomScriptSettings.Instance()))
			dialog.ShowDialog(Host.MainWindow);
		return true;
	}

	/// <summary>SQL Server's own databases.</summary>
	private static readonly string[] SystemDatabases = { "master", "model", "msdb", "tempdb" };

	/// <summary>The databases of a connection's server.</summary>
	internal static IList<string> GetDatabases(UIConnectionInfo connection)
	{
		using (DbConnection db = UIConnectionInfoUtil.GetConnection(connection))
		{
			db.Open();
			return db.GetSchema("Databases").Rows.Cast<DataRow>().Select(row => (string)row["database_name"]).OrderBy(name => name).ToList();
		}
	}

	/// <summary>The connection to another database of a connection's server.</summary>
	internal static UIConnectionInfo OnDatabase(UIConnectionInfo connection, string database)
	{
		return new UIConnectionInfo { ServerName = connection.ServerName, UserName = connection.UserName, Password = connection.Password, DatabaseName = database };
	}
}
