using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

[Log]
internal sealed class DerivedTableInfo
{
    public string OwnerName;
    public string SchemaName;
    public string Prefix;
    public string Suffix;
    public string Qualifier;
    public string SourceName;
    public string SourceSchema;
    public string SourceAlias;
    public string QuotedAlias;
    public string PlainAlias;
    public string Tail;
    public List<string> ColumnNames;
    public bool IsDistinct;

    /// <summary>
    /// Both the source name and the alias must match; an empty alias matches only an empty alias.
    /// </summary>
    public bool MatchesSource(string sourceName, string sourceAlias)
    {
        return SourceName == sourceName ? SourceAlias == sourceAlias : false;
    }

    /// <summary>
    /// The fields are joined with a dot followed by a combining underline (U+0332), so the
    /// separator cannot be mistaken for a plain dot inside a name.
    /// </summary>
    public override string ToString() =>
        this.Prefix + ".\u0332" + this.Qualifier + ".\u0332" + this.SourceSchema + ".\u0332" + this.QuotedAlias + ".\u0332" + string.Join(".\u0332", (IEnumerable<string>) this.ColumnNames) + ".\u0332" + this.Tail;

    public DerivedTableInfo Clone() => new DerivedTableInfo
    {
        OwnerName = this.OwnerName,
        SchemaName = this.SchemaName,
        Prefix = this.Prefix,
        Suffix = this.Suffix,
        Qualifier = this.Qualifier,
        SourceName = this.SourceName,
        SourceSchema = this.SourceSchema,
        SourceAlias = this.SourceAlias,
        QuotedAlias = this.QuotedAlias,
        PlainAlias = this.PlainAlias,
        Tail = this.Tail,
        IsDistinct = this.IsDistinct,
        ColumnNames = this.ColumnNames.ToList<string>()
    };

    public DerivedTableInfo()
    {
        this.OwnerName = "";
        this.SchemaName = "";
        this.Prefix = "";
        this.Suffix = "";
        this.Qualifier = "";
        this.SourceName = "";
        this.SourceSchema = "";
        this.SourceAlias = "";
        this.QuotedAlias = "";
        this.PlainAlias = "";
        this.Tail = "";
        this.ColumnNames = new List<string>();
        // Defaults to true; the collector resets it to false for each entry it creates.
        this.IsDistinct = true;
    }
}
