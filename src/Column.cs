/// <summary>
/// A column to export or script: whether it belongs to the key, its kind and its name.
/// </summary>
internal sealed class Column
{
    private readonly bool key;
    private readonly string kind;
    private readonly string name;

    public Column(bool key, string kind, string name)
    {
        this.key = key;
        this.kind = kind;
        this.name = name;
    }

    /// <summary>1 for a column of the key, 0 for another, so that a sum counts the key's
    /// columns.</summary>
    public int KeyCount() => key ? 1 : 0;

    public override string ToString() => name;
}
