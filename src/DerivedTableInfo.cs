/*
 * Holds the quoted and plain names of one table source plus its column list, with every string
 * starting empty. MatchesSource compares the plain schema and object names, and ToString joins the
 * quoted parts into one string. Clone returns a copy whose column list can change independently.
 */
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

[Log]
internal sealed class DerivedTableInfo
{
    public string QuotedServer;
    public string ServerName;
    public string QuotedDatabase;
    public string DatabaseName;
    public string QuotedSchema;
    public string SchemaName;
    public string QuotedName;
    public string ObjectName;
    public string QuotedAlias;
    public string PlainAlias;
    public string VariableName;
    public List<string> ColumnNames;
    public bool IsDistinct;

    /// <summary>
    /// True only when both schema and object names are equal; the comparison is ordinal and
    /// case-sensitive, so dbo and DBO do not match.
    /// </summary>
    public bool MatchesSource(string schemaName, string objectName)
    {
        return SchemaName == schemaName ? ObjectName == objectName : false;
    }

    /// <summary>
    /// Leaves out the server, the plain names and IsDistinct; an empty field still keeps its
    /// separator, so positions stay aligned.
    /// </summary>
    public override string ToString() =>
        this.QuotedDatabase + ".\u0332" + this.QuotedSchema + ".\u0332" + this.QuotedName + ".\u0332" + this.QuotedAlias + ".\u0332" + string.Join(".\u0332", this.ColumnNames) + ".\u0332" + this.VariableName;

    /// <summary>
    /// The column list is copied into a new list, so adding to the clone's columns leaves the
    /// original untouched.
    /// </summary>
    public DerivedTableInfo Clone() => new DerivedTableInfo
    {
        QuotedServer = this.QuotedServer,
        ServerName = this.ServerName,
        QuotedDatabase = this.QuotedDatabase,
        DatabaseName = this.DatabaseName,
        QuotedSchema = this.QuotedSchema,
        SchemaName = this.SchemaName,
        QuotedName = this.QuotedName,
        ObjectName = this.ObjectName,
        QuotedAlias = this.QuotedAlias,
        PlainAlias = this.PlainAlias,
        VariableName = this.VariableName,
        IsDistinct = this.IsDistinct,
        ColumnNames = this.ColumnNames.ToList<string>()
    };

    /// <summary>
    /// Empty strings rather than null let ToString and MatchesSource run on a fresh instance.
    /// </summary>
    public DerivedTableInfo()
    {
        this.QuotedServer = "";
        this.ServerName = "";
        this.QuotedDatabase = "";
        this.DatabaseName = "";
        this.QuotedSchema = "";
        this.SchemaName = "";
        this.QuotedName = "";
        this.ObjectName = "";
        this.QuotedAlias = "";
        this.PlainAlias = "";
        this.VariableName = "";
        this.ColumnNames = new List<string>();
        // Defaults to true; DerivedTableCollector sets it to false for the entries it builds.
        this.IsDistinct = true;
    }
}
