/*
 * Builds select, insert, update and delete procedure scripts for the table selected in Object
 * Explorer and inserts them into the active document. GenerateProcedures puts a ConnectionDetails
 * into a Triple's State and starts it with ProcessInBackground and InsertIntoActiveDocument as its
 * two methods. ProcessInBackground replaces that State with the script from GenerateScript, and
 * InsertIntoActiveDocument reads the script back from State. GenerateScript reads the table's
 * columns and primary key from information_schema, builds SQL fragments and fills the four parts
 * of the template chosen by LoadTemplate. State therefore holds ConnectionDetails before
 * GenerateScript runs and a script string after it.
 */
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.CrudGenerator;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

[ComVisible(false)]
public partial class CrudGeneratorOptionsPage : Quadruple
{
    #region Structs, Enums

    /// <summary>
    /// GenerateProcedures sets only ConnectionInfo, Table and Schema, and GenerateScript reads only
    /// those three.
    /// </summary>
    private struct ConnectionDetails
    {
        public string ServerName;

        public string UserName;

        public string Password;

        public string DatabaseName;

        public UIConnectionInfo ConnectionInfo;

        public string Table;

        public string Schema;
    }

    #endregion

    #region Fields

    /// <summary>
    /// This one instance is passed to the generator dialog and also does the final FillTemplate
    /// pass on every generated script.
    /// </summary>
    private ServiceHost serviceHost = new ServiceHost();

    #endregion

    #region Methods

    /// <summary>
    /// Runs once, before the type is first used, and writes a Context entry on the shared default
    /// settings object.
    /// </summary>
    static CrudGeneratorOptionsPage()
    {
        CRUDGeneratorSettings.GetDefault().Context[StringLookup.Get(122677)] = StringLookup.Get(122627);
    }

    /// <summary>
    /// Returns the same shared default instance that LoadTemplate reads Templates and
    /// SelectedTemplate from.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            return CRUDGeneratorSettings.GetDefault();
        }
    }

    public bool ProcessInBackground(Triple worker)
    {
        worker.ReportProgress(IntConstants.Get(4));
        if (worker.CancellationPending)
        {
            // Returning false on cancellation leaves State as it was, so no script is produced for
            // insertion.
            return false;
        }
        // GenerateScript casts State to ConnectionDetails before this assignment overwrites State
        // with the script.
        worker.State = this.GenerateScript(worker);
        worker.ReportProgress(IntConstants.Get(66));
        return true;
    }

    /// <summary>
    /// Returns false and inserts nothing when there is no active window or the window has no text
    /// document.
    /// </summary>
    public bool InsertIntoActiveDocument(Triple worker)
    {
        EnvDTE.Window window = base.Host.Ide.GetActiveWindow();
        if (window == null)
        {
            return false;
        }
        TextDocument document = base.Host.GetTextDocument(window);
        if (document == null)
        {
            return false;
        }
        // Inserts at the document's start point, so the script goes at the top and not at the
        // caret.
        document.StartPoint.CreateEditPoint().Insert(worker.State.ToString());
        return true;
    }

    /// <summary>
    /// The dialog's result is ignored, and the dialog is disposed as soon as it closes.
    /// </summary>
    private bool ShowGeneratorDialog()
    {
        using (CrudGeneratorDialog dialog = new CrudGeneratorDialog(serviceHost))
        {
            dialog.ShowDialog();
        }
        return true;
    }

    /// <summary>
    /// Returns the suffix written after a type name in a parameter declaration. The first group of
    /// types gets precision and scale, the second gets scale only, and the third gets the maximum
    /// length. Any other type gets an empty string.
    /// </summary>
    private string FormatTypeLength(string typeName, int precision, int scale, int maxLength)
    {
        string result = string.Empty;
        if (typeName == StringLookup.Get(124696) || typeName == StringLookup.Get(124688))
        {
            result = string.Concat(StringLookup.Get(124904), precision.ToString(), StringLookup.Get(124910), scale.ToString(), StringLookup.Get(124899));
        }
        else if (typeName == StringLookup.Get(124897) || typeName == StringLookup.Get(124927) || typeName == StringLookup.Get(124872))
        {
            result = string.Concat(StringLookup.Get(124904), scale.ToString(), StringLookup.Get(124899));
        }
        else if (typeName == StringLookup.Get(124867) || typeName == StringLookup.Get(124891) || typeName == StringLookup.Get(124882)
            || typeName == StringLookup.Get(124885) || typeName == StringLookup.Get(124847) || typeName == StringLookup.Get(124837))
        {
            // The catalog reports -1 as character_maximum_length for unbounded types, so that case
            // gets a fixed text instead of the number.
            if (maxLength == -1)
            {
                result = StringLookup.Get(124862);
            }
            else
            {
                result = string.Concat(StringLookup.Get(124904), maxLength.ToString(), StringLookup.Get(124899));
            }
        }
        return result;
    }

    #endregion

    #region Generation

    /// <summary>
    /// Writes, in the background, the procedures of the table selected in the Object Explorer
    /// into the active query window.
    /// </summary>
    private bool GenerateProcedures()
    {
        // A selected node that is not an INavigableItem, or that has no Schema, returns false
        // before any worker starts.
        INodeInformation table = (base.Host.Shell.ObjectExplorer.SelectedNode as INavigableItem)?.Context;
        if (table?.Schema == null)
            return false;
        var details = new ConnectionDetails { ConnectionInfo = base.Host.Shell.SelectionConnectionInfo, Table = table.Name, Schema = table.Schema };
        new Triple(this.ProcessInBackground, this.InsertIntoActiveDocument) { State = details }.RunWorkerAsync();
        return true;
    }

    /// <summary>A saved template, by default the chosen one (SelectedTemplate), else the first.</summary>
    internal static Template LoadTemplate(XElement element)
    {
        // Parses the Templates setting as XML on every call, and each child element is one
        // template. It is parsed even when element is given.
        List<XElement> saved = XElement.Parse(CRUDGeneratorSettings.GetDefault().Templates).Elements().ToList();
        var template = new Template();
        // Uses the given element first, then the saved template whose Name attribute equals
        // SelectedTemplate, then the first saved template. First throws if no templates are saved.
        template.LoadXml(element ?? saved.FirstOrDefault(found => (string)found.Attribute("Name") == CRUDGeneratorSettings.GetDefault().SelectedTemplate) ?? saved.First());
        return template;
    }

    /// <summary>
    /// The select, insert, update and delete procedures of the table in State, from the template's
    /// four parts; the key columns pick the rows, and each parameter has its column's type.
    /// </summary>
    private string GenerateScript(Triple worker)
    {
        ConnectionDetails details = (ConnectionDetails)worker.State;
        // columns and declarations are filled in the same order, so one index refers to the same
        // column in both lists.
        var columns = new List<KeyValuePair<string, bool>>();
        var declarations = new List<string>();
        using (DbConnection connection = UIConnectionInfoUtil.GetConnection(details.ConnectionInfo))
        using (DbCommand command = connection.CreateCommand())
        {
            connection.Open();
            // Returns one row per column in ordinal order: name, type, precision, scale and length
            // with nulls turned into 0, and the number of primary key constraints that include the
            // column.
            command.CommandText = "select c.column_name, c.data_type, coalesce(c.numeric_precision, 0), coalesce(c.numeric_scale, 0), coalesce(c.character_maximum_length, 0),"
                + " (select count(*) from information_schema.table_constraints t join information_schema.key_column_usage k"
                + " on k.constraint_name = t.constraint_name and k.table_schema = t.table_schema and k.table_name = t.table_name"
                + " where t.constraint_type = 'PRIMARY KEY' and t.table_schema = c.table_schema and t.table_name = c.table_name and k.column_name = c.column_name)"
                + " from information_schema.columns c where c.table_schema = @schema and c.table_name = @table order by c.ordinal_position";
            // Schema and table go in as parameters and are not concatenated into the query text.
            command.AddParameter("@schema", details.Schema);
            command.AddParameter("@table", details.Table);
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A column counts as a key when the primary key count in column 5 is above
                    // zero.
                    columns.Add(new KeyValuePair<string, bool>(reader.GetString(0), Convert.ToInt32(reader.GetValue(5)) > 0));
                    declarations.Add("@" + reader.GetString(0) + " " + reader.GetString(1)
                        + this.FormatTypeLength(reader.GetString(1), Convert.ToInt32(reader.GetValue(2)), Convert.ToInt32(reader.GetValue(3)), Convert.ToInt32(reader.GetValue(4))));
                }
            }
        }
        // Indexes of the key columns. For example, columns Id (key) and Name give [0], and a table
        // with no primary key also gives [0], so its first column acts as the key. If the query
        // returns no columns, columns[0] throws when the joins below run.
        List<int> keys = Enumerable.Range(0, columns.Count).Where(index => columns[index].Value).DefaultIfEmpty(0).ToList();
        string table = DbCommandExtensions.QuoteName(details.Schema) + "." + DbCommandExtensions.QuoteName(details.Table);
        // With keys Id and Code this is QuoteName(Id) = @Id AND QuoteName(Code) = @Code.
        string where = string.Join(" AND ", keys.Select(index => DbCommandExtensions.QuoteName(columns[index].Key) + " = @" + columns[index].Key));
        // Each key test passes when its parameter is NULL, so a select with all key parameters
        // NULL returns every row.
        string allIfNull = string.Join(" AND ", keys.Select(index => "(@" + columns[index].Key + " IS NULL OR " + DbCommandExtensions.QuoteName(columns[index].Key) + " = @" + columns[index].Key + ")"));
        string names = string.Join(", ", columns.Select(column => DbCommandExtensions.QuoteName(column.Key)));
        // {where} is left for each call below because the select can use allIfNull. {set} leaves
        // out key columns so that an update never assigns its own keys.
        Func<string, string> fill = text => text.Replace("{table}", table).Replace("{columns}", names)
            .Replace("{values}", string.Join(", ", columns.Select(column => "@" + column.Key)))
            .Replace("{set}", string.Join(", ", columns.Where(column => !column.Value).Select(column => DbCommandExtensions.QuoteName(column.Key) + " = @" + column.Key)));
        // Select and delete declare only the key parameters, while insert and update declare one
        // parameter for every column.
        string keyParameters = string.Join("," + Environment.NewLine, keys.Select(index => declarations[index]));
        string allParameters = string.Join("," + Environment.NewLine, declarations);
        // Appended after the insert or update body when ReturnRow is set, and reads the row back
        // by its key parameters.
        string returnRow = Environment.NewLine + "SELECT " + names + " FROM " + table + " WHERE " + where;
        // Null makes LoadTemplate use the selected template or the first one.
        Template template = LoadTemplate(null);
        var script = new StringBuilder();
        // Each procedure name is the part's Prefix, the bare table name without its schema, and
        // the part's Suffix.
        AppendProcedure(script, template.Select.Prefix + details.Table + template.Select.Suffix, template.Select.CreateSproc, keyParameters,
            fill(template.Select.Template).Replace("{where}", template.Select.AllDataIfNullInput ? allIfNull : where));
        AppendProcedure(script, template.Insert.Prefix + details.Table + template.Insert.Suffix, template.Insert.CreateSproc, allParameters,
            fill(template.Insert.Template).Replace("{where}", where) + (template.Insert.ReturnRow ? returnRow : ""));
        AppendProcedure(script, template.Update.Prefix + details.Table + template.Update.Suffix, template.Update.CreateSproc, allParameters,
            fill(template.Update.Template).Replace("{where}", where) + (template.Update.ReturnRow ? returnRow : ""));
        AppendProcedure(script, template.Delete.Prefix + details.Table + template.Delete.Suffix, template.Delete.CreateSproc, keyParameters,
            fill(template.Delete.Template).Replace("{where}", where));
        // The assembled script goes through serviceHost with the connection before it is returned
        // as State.
        return serviceHost.FillTemplate(script.ToString(), details.ConnectionInfo);
    }

    /// <summary>A procedure of the body, or the body alone without CreateSproc; GO after each.</summary>
    private static void AppendProcedure(StringBuilder script, string name, bool createSproc, string parameters, string body)
    {
        // Without CreateSproc the header and parameter list are left out, so the parameters are
        // never declared.
        if (createSproc)
            script.AppendLine("CREATE PROCEDURE " + name).AppendLine(parameters).AppendLine("AS").AppendLine("BEGIN");
        script.AppendLine(body);
        if (createSproc)
            script.AppendLine("END");
        // GO and a blank line follow every part, whether or not it is a procedure.
        script.AppendLine("GO").AppendLine();
    }

    #endregion
}
