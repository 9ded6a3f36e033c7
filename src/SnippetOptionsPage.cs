/*
 * Backs an options page for SQL snippets whose data lives in one application settings object, held
 * both as an XML string of snippet elements and as three parallel string lists of shortcuts, texts
 * and ignore-case flags. ConvertSnippetLists folds the lists into the XML and clears them, and
 * SaveToXml refills the lists only while the base export runs, so at rest the XML is the live
 * store. IndexSnippets parses that XML into an in-memory dictionary and is rerun after each dialog
 * that may change snippets. The editing entry points open a SnippetDialog that shares one
 * ServiceHost, while the delete helpers forward to the host's text buffer. Many methods catch
 * exceptions, write them to the console and carry on, so a failure shows up as a false, empty or
 * partly built result.
 */
using EnvDTE;
using Microsoft.VisualStudio.TextManager.Interop;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

[ComVisible(false)]
public class SnippetOptionsPage : Quadruple
{
   /// <summary>
   /// Null until IndexSnippets first runs, since the constructor only converts. Keys are
   /// upper-cased shortcuts; a later shortcut equal to an existing key ignoring case gets "_" plus
   /// its zero-based position among the snippet elements, e.g. "sel" first and "SEL" fourth give
   /// keys "SEL" and "SEL_3".
   /// </summary>
   private Dictionary<string, ConfigEntry> snippetsByShortcut;
    
    /// <summary>
    /// One host instance is handed to every SnippetDialog this page opens.
    /// </summary>
    private ServiceHost serviceHost = new ServiceHost();
    /// <summary>
    /// Runs once before the type is first used; the catch rethrows, so a failure here surfaces as a
    /// TypeInitializationException on first use.
    /// </summary>
    static SnippetOptionsPage()
    {
        try
        {
            SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().Context["settings"] = "SqlSnippetSettings";
        }
        catch (Exception exception)
        {
            throw;
        }
    }
    /// <summary>
    /// Moves the default snippets into the store once.
    /// </summary>
    public SnippetOptionsPage()
    {
        // Every construction calls this, but it only rewrites the store when the XML is empty or
        // its root lacks the date_string attribute.
        ConvertSnippetLists();
    }

    /// <summary>
    /// Adds the snippets of a file the user picks to the store.
    /// </summary>
    private bool ImportSnippets()
    {
        using (var form = new SnippetImportForm())
        {
            // A cancelled dialog returns false before anything is kept or reindexed.
            if (form.ShowDialog(base.Host.MainWindow) != DialogResult.OK)
                return false;
            foreach (ConfigEntry snippet in form.GetSelectedSnippets())
                SnippetDialog.Keep(snippet);
        }
        // Kept snippets reach the dictionary only through this rebuild.
        IndexSnippets();
        return true;
    }

    /// <summary>
    /// Writes the chosen snippets to a file, in the form that the import reads.
    /// </summary>
    private bool ExportSnippets()
    {
        using (var form = new SnippetsForm())
        {
            if (form.ShowDialog(base.Host.MainWindow) != DialogResult.OK)
                return false;
            // Each snippet becomes an item element under a snippets root, with author, code,
            // ignore-case flag and name in SnippetName, SnippetCode, IsActive and ShortKey; these
            // names differ from the snippet, shortcut, text and ignorecase names of the settings
            // store. Save errors are not caught here.
            new XDocument(new XElement("snippets", form.GetSnippets().Select(snippet => new XElement("item",
                new XElement("SnippetName", snippet.GetAuthor()),
                new XElement("SnippetCode", snippet.GetCode()),
                new XElement("IsActive", snippet.GetIgnoreCase()),
                new XElement("ShortKey", snippet.GetName()))))).Save(form.GetPath());
        }
        return true;
    }

    /// <summary>
    /// Rebuilds snippetsByShortcut from the stored XML, keyed by the upper-cased shortcut. Any
    /// parse error leaves snippetsByShortcut partly filled or empty.
    /// </summary>
    private void IndexSnippets()
    {
        try
        {
            // The dictionary is replaced before parsing, so a failure at any later point leaves
            // the new, partial one in place rather than the previous index.
            snippetsByShortcut = new Dictionary<string, ConfigEntry>();
            var xDocument = XDocument.Parse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets);
            var countId = 0;
            foreach (var item in xDocument.Root.Elements("snippet"))
            {
                var shortcut = item.Element("shortcut").Value;
                var text = item.Element("text").Value;
                // An empty text is stored as the literal SnippetText, the same default
                // ConvertSnippetLists uses for a missing text entry.
                if (text == "")
                {
                    text = "SnippetText";
                }

                // Boolean.Parse throws on anything but True or False in any case, and a missing
                // shortcut, text, ignorecase or creator element throws a NullReferenceException;
                // either ends the loop through the catch below.
                bool ignorecase = Boolean.Parse(item.Element("ignorecase").Value);
                string creator = item.Element("creator").Value;
                XElement xElement = item.Element("create_date");

                // A missing or non-numeric create_date gives a null date; a parsed value is read
                // as ticks, and a negative or too-large count makes the DateTime constructor
                // throw, ending the loop.
                DateTime? createDate = null;
                if (xElement != null)
                {
                    long createTicks = 0;
                    if (Int64.TryParse(xElement.Value, out createTicks))
                    {
                        createDate = new DateTime(createTicks);
                    }

                }

                var key = shortcut.ToUpper();

                // If the suffixed key also exists already, Add throws and the catch stops indexing
                // at this snippet.
                if (snippetsByShortcut.ContainsKey(key))
                {
                    snippetsByShortcut.Add(key + "_" + countId.ToString(), new ConfigEntry(shortcut, text, ignorecase, creator, createDate));
                }
                else
                {
                    snippetsByShortcut.Add(key, new ConfigEntry(shortcut, text, ignorecase, creator, createDate));
                }

                // countId advances for every element, not only duplicates, so suffixes reflect
                // document position.
                countId++;
            }
        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }
        

    }
    /// <summary>
    /// Writes the entry's timestamp as ticks into create_date of the first stored snippet whose
    /// shortcut equals the entry name exactly, case included, unlike the upper-cased index keys. A
    /// null entry, no timestamp or no match leaves the settings untouched, and exceptions are
    /// swallowed without logging.
    /// </summary>
    private void SaveCreateDate(ConfigEntry entry)
    {
        try
        {
            if (entry == null || !entry.GetTimestamp().HasValue)
            {
                return;
            }

            var store = XDocument.Parse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets);
            var snippet = store.Root.Elements("snippet").FirstOrDefault(element => element.Element("shortcut").Value == entry.GetName());
            if (snippet != null)
            {
                if (snippet.Element("create_date") == null)
                {
                    snippet.Add(new XElement("create_date", entry.GetTimestamp().Value.Ticks.ToString()));
                }
                else
                {
                    snippet.Element("create_date").Value = entry.GetTimestamp().Value.Ticks.ToString();
                }

                // The edited document replaces the whole XML string before Save persists it.
                SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets = store.ToString();
                SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().Save();
            }
        }
        catch (Exception exception)
        {

        }
     
    }
    /// <summary>
    /// The same shared settings object that every other method reads and writes.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            return SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default();
        }
    }
    /// <summary>
    /// Forwards to the host's text buffer helper; an exception is logged and turned into false.
    /// </summary>
    private bool DeleteSelection(IVsTextView textView)
    {
       
        try
        {
            return base.Host.TextLines.DeleteSelection(textView);

        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }

        return false;
    }
    /// <summary>
    /// Same pattern as DeleteSelection, for the word before the caret.
    /// </summary>
    private bool DeleteWordBeforeCaret(IVsTextView textView)
    {
  
        try
        {
            return base.Host.TextLines.DeleteWordBeforeCaret(textView);

        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }

        return false;

    }
    /// <summary>
    /// Strips tabs from prefix, then rewrites newlines and quotes in text; where
    /// Environment.NewLine is "\r\n", text "a\r\nb" with prefix "\t  " gives "a", a newline, then "
    /// b". A null text or prefix throws inside the try and yields an empty string.
    /// </summary>
    private string FixTextFormatCsv(string text, string prefix)
    {
        string newText = string.Empty;

        try
        {
            prefix = Regex.Replace(prefix, @"\t", "");
            
            // Newlines become the quote-concatenation marker and that marker then becomes a
            // newline plus prefix, so a marker already present in text also turns into a prefixed
            // newline.
            text = text.Replace(Environment.NewLine, @""" + char(10) + """);
            text = text.Replace(@""" + char(10) + """, Environment.NewLine + prefix);
            // Doubled quotes are replaced before single ones, and the next step replaces every
            // remaining quote, including those this line inserts.
            text = text.Replace(@"""""", @""" + char(10) + """);
            text = text.Replace(@"""", @""" + char(10) + """);

            newText = text;

           
        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }

        return newText;
    }
    /// <summary>
    /// Opens the dialog with nothing preselected and returns true whether it was cancelled,
    /// accepted or threw.
    /// </summary>
    private bool vf_modifica()
    {

        var dialog = new SnippetDialog(base.Host, serviceHost);
        try
        {
            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                // An empty XML setting after the dialog means only the lists hold data, so they
                // are converted before snippetsByShortcut is rebuilt.
                if (SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets == string.Empty)
                {
                    ConvertSnippetLists();
                }
                IndexSnippets();
            }
        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }
        finally
        {
            // Disposal runs on every path, including cancel and a caught exception.
            if (null != dialog)
            {
                dialog.Dispose();
            }
        }

        return true;
    }
    /// <summary>
    /// Edits the snippet matching the active document's selected text. Returns false for no
    /// document, a blank selection or no match, and true otherwise, including after a logged
    /// exception.
    /// </summary>
    private bool vf_modifica_selezione()
    {
        try
        {
            EnvDTE.TextDocument document = base.Host.GetTextDocument(base.Host.DTE.ActiveWindow);
            if (null == document || string.IsNullOrWhiteSpace(document.Selection.Text))
            {
                return false;
            }
            var dialog = new SnippetDialog(base.Host, serviceHost);
            try
            {
                // On false the user is told and the dialog is never shown, though the finally
                // block still disposes it.
                if (!dialog.SelectSnippet(document.Selection.Text))
                {
                    MessageBox.Show("Snippet doesn't exist", "Update Snippet", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    IndexSnippets();
                }
            }
            finally
            {
                if (null != dialog)
                {
                    dialog.Dispose();
                }
            }

            return true;

        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }

        return true;

    }
    /// <summary>
    /// Starts a new snippet from the selection or, with nothing selected, from the whole document;
    /// returns false for no document or empty text, true otherwise, including after a logged
    /// exception.
    /// </summary>
    private bool vf_modifica_area()
    {
        try
        {
            var document = base.Host.GetTextDocument(base.Host.DTE.ActiveWindow);
            if (null == document)
            {
                return false;
            }

            var textSelection = string.Empty;
            if (document.Selection.Text == string.Empty)
            {
                var startPoint = document.StartPoint.CreateEditPoint();
                var endPoint = document.EndPoint.CreateEditPoint();
                // GetLines treats its second argument as exclusive, so end line plus one includes
                // the document's last line.
                textSelection = startPoint.GetLines(startPoint.Line, endPoint.Line + 1);

            }
            else
            {
                textSelection = document.Selection.Text;
            }
            if (textSelection == string.Empty)
            {
                return false;
            }
            var dialog = new SnippetDialog(base.Host, serviceHost);
            try
            {
                dialog.StartSnippet("SnippetText", textSelection);
                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    IndexSnippets();
                }
            }
            finally
            {
                if (null != dialog)
                {
                    dialog.Dispose();
                }
            }


            return true;

        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }

        return true;
    }
    /// <summary>
    /// Rebuilds the XML store from the three lists when the XML is empty or its root lacks
    /// date_string, overwriting any XML snippets not in the lists. Non-empty unparsable XML throws
    /// in the check, is logged, and nothing is converted.
    /// </summary>
    public void ConvertSnippetLists()
    {
        
        try
        {
            if ((SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets != "") && (XDocument.Parse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets).Root.Attribute("date_string") != null))
            {

            }
            else
            {

                var sb = new StringBuilder();
                // The current UTC tick count in date_string is the marker later calls test for.
                sb.Append("<snippets date_string=\"").Append(DateTime.UtcNow.Ticks).Append("\">");

                // The shortcut list sets the count: a shorter text list gives SnippetText, a
                // shorter ignore-case list gives true, and extra entries in longer lists are
                // dropped by the clears below. Empty lists still yield an empty snippets root and
                // a save.
                for (int i = 0; i < SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetShortCut.Count; i++)
                {
                    var shortcut = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetShortCut[i];

                    var text = @"SnippetText";
                    if (SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetText.Count > i)
                    {

                        text = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetText[i];
                    }

                    var ignoreCase = true;
                    if (SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetIgnoreCase.Count > i)
                    {
                        // When the stored value is not "True" or "False", TryParse leaves
                        // ignoreCase false, not the default of true.
                        Boolean.TryParse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetIgnoreCase[i], out ignoreCase);
                    }
                    var snippet = new ConfigEntry(shortcut, text, ignoreCase);

                    sb.Append(snippet.Serialize());
                }
                sb.Append("</snippets>");

                // The lists are cleared only after the XML is assigned, and Save persists both
                // together.
                SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets = sb.ToString();
                SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetText.Clear();
                SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetIgnoreCase.Clear();
                SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetShortCut.Clear();
                SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().Save();
            }
        }
        catch (Exception exception)
        {
            Console.Write(exception);
        }

        return ;
    }
    public override void LoadFromXml(XmlDocument node)
    {  
        try
        {
          
            // The order matters: the base import runs before the conversion call.
            base.LoadFromXml(node);

            // Blanking the XML first makes ConvertSnippetLists take its conversion branch, so the
            // lists restored by the import are turned back into XML and then cleared.
            SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets = string.Empty;
            ConvertSnippetLists();
            
           
        }
        catch (Exception exception)
        {
           // If the base import throws, the blanking and conversion are skipped.
           Console.Write(exception);   
        }

        return ;
    }
    /// <summary>
    /// Nothing here catches exceptions: an empty or malformed store, a missing element or a bad
    /// ignorecase value throws before the base export and leaves the lists partly filled.
    /// </summary>
    public override void SaveToXml(XmlTextWriter writer)
    {
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetShortCut.Clear();
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetIgnoreCase.Clear();
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetText.Clear();
        var document = XDocument.Parse(SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippets);
        foreach (XElement snippet in document.Root.Elements("snippet"))
        {
            string shortcut = snippet.Element("shortcut").Value;
            string text = snippet.Element("text").Value;
            bool ignorecase = Boolean.Parse(snippet.Element("ignorecase").Value);

            SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetShortCut.Add(shortcut);
            SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetText.Add(text);
            // bool.ToString gives True or False, which the TryParse in ConvertSnippetLists reads
            // back.
            SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetIgnoreCase.Add(ignorecase.ToString());
        }

        base.SaveToXml(writer);

        // Clearing after the write keeps the flattened lists from being picked up later by
        // ConvertSnippetLists, which would otherwise rebuild the XML from them.
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetShortCut.Clear();
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetIgnoreCase.Clear();
        SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Default().SqlSnippetText.Clear();
    }
}
