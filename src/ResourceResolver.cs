/// <summary>
/// Stores the name given to its constructor and sends every method, public or private, to
/// MethodDispatcher.p. Each call passes a per-method numeric id, null, the instance and the text
/// argument wrapped in an object array, or null for Describe. The returned object is then cast to
/// string or int.
/// </summary>
internal sealed class ResourceResolver
{
    private string _name;
    private string _value;

    public ResourceResolver(string name)
    {
        _name = name;
    }

    public string Describe()
    {
        return (string)MethodDispatcher.p(7978761, null, this, null);
    }

    public int ReadInt(string text)
    {
        object[] arguments = new object[] { text };
        return (int)MethodDispatcher.p(7978801, null, this, arguments);
    }

    public string Lookup(string text)
    {
        object[] arguments = new object[] { text };
        return (string)MethodDispatcher.p(7978567, null, this, arguments);
    }

    public string Resolve(string text)
    {
        object[] arguments = new object[] { text };
        return (string)MethodDispatcher.p(7978711, null, this, arguments);
    }

    private string Expand(string text)
    {
        object[] arguments = new object[] { text };
        return (string)MethodDispatcher.p(7978343, null, this, arguments);
    }
}
