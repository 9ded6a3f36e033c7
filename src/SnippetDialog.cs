using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using EnvDTE;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// The snippets of the store. The one whose shortcut ends at the editor's caret is chosen; Insert
/// puts its text, filled from the connection, in the shortcut's place, and Save keeps a changed or
/// new snippet.
/// </summary>
internal sealed class SnippetDialog : Form
{
    private readonly Host host;
    private readonly ServiceHost serviceHost;
    private readonly List<ConfigEntry> snippets;
    private readonly ListBox list = new ListBox { Dock = DockStyle.Left, Width = 150 };
    private readonly TextBox shortcut = new TextBox { Dock = DockStyle.Top };
    private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both };

    public SnippetDialog(Host host, ServiceHost serviceHost)
    {
        this.host = host;
        this.serviceHost = serviceHost;
        Text = "SQL snippets";
        Width = 600;
        Height = 400;
        snippets = XDocument.Parse(SqlSnippetSettings.Default().SqlSnippets).Root.Elements("snippet")
            .Select(snippet => new ConfigEntry(snippet.Element("shortcut").Value, snippet.Element("text").Value, bool.Parse(snippet.Element("ignorecase").Value)))
            .ToList();
        list.Items.AddRange(snippets.Select(snippet => snippet.GetName()).ToArray());
        list.SelectedIndexChanged += (sender, e) =>
        {
            if (list.SelectedIndex < 0)
                return;
            shortcut.Text = snippets[list.SelectedIndex].GetName();
            text.Text = snippets[list.SelectedIndex].GetCode().Replace("\n", Environment.NewLine);
        };
        var insert = new Button { Text = "Insert", Dock = DockStyle.Right, DialogResult = DialogResult.OK };
        insert.Click += (sender, e) => Insert();
        var save = new Button { Text = "Save", Dock = DockStyle.Right, DialogResult = DialogResult.OK };
        save.Click += (sender, e) => Save();
        var cancel = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
        var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
        buttons.Controls.AddRange(new Control[] { insert, save, cancel });
        Controls.Add(text);
        Controls.Add(shortcut);
        Controls.Add(list);
        Controls.Add(buttons);
        AcceptButton = insert;
        CancelButton = cancel;
        IVsTextView view = ActiveView;
        if (view != null)
            SelectSnippet(host.TextLines.GetWordBeforeCaret(view));
    }

    private IVsTextView ActiveView => host.Helper.GetTextView(host.DTE.ActiveWindow);

    /// <summary>Chooses the snippet of a shortcut; false when there is none.</summary>
    public bool SelectSnippet(string name)
    {
        int index = snippets.FindIndex(snippet => string.Compare(snippet.GetName(), name.Trim(), snippet.GetIgnoreCase()) == 0);
        list.SelectedIndex = index;
        return index >= 0;
    }

    /// <summary>Starts a new snippet of a shortcut and a text.</summary>
    public void StartSnippet(string name, string code)
    {
        list.SelectedIndex = -1;
        shortcut.Text = name;
        text.Text = code;
    }

    /// <summary>Puts the snippet's text in place of the shortcut before the caret.</summary>
    private void Insert()
    {
        IVsTextView view = ActiveView;
        if (view == null)
            return;
        if (string.Compare(host.TextLines.GetWordBeforeCaret(view), shortcut.Text, true) == 0)
            host.TextLines.DeleteWordBeforeCaret(view);
        host.GetTextDocument(host.DTE.ActiveWindow).Selection.Insert(serviceHost.FillTemplate(text.Text, host.Ide.CurrentConnection), 0);
    }

    /// <summary>Keeps the snippet of the shortcut, new or changed, in the store.</summary>
    private void Save() => Keep(new ConfigEntry(shortcut.Text, text.Text, true, Environment.UserName, DateTime.Now));

    /// <summary>Keeps a snippet in the store, in place of one of its shortcut.</summary>
    internal static void Keep(ConfigEntry entry)
    {
        XDocument store = XDocument.Parse(SqlSnippetSettings.Default().SqlSnippets);
        store.Root.Elements("snippet").Where(snippet => snippet.Element("shortcut").Value == entry.GetName()).Remove();
        store.Root.Add(XElement.Parse(entry.Serialize()));
        SqlSnippetSettings.Default().SqlSnippets = store.ToString();
        SqlSnippetSettings.Default().Save();
    }
}
