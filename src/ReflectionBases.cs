/// <summary>The bases of the reflection records in ReflectionRecords.cs, which nothing else uses.</summary>
internal abstract class InvokerBase
{
}

internal abstract class AttributeBase
{
    protected AttributeBase(string name)
    {
        Name = name;
    }

    public string Name { get; }
}

internal abstract class MemberBase
{
    protected MemberBase(ArgumentInfo info)
    {
        Info = info;
    }

    public ArgumentInfo Info { get; }

    public virtual int ParameterCount => 0;

    public virtual bool IsSealed => false;

    public virtual string Description => "";
}

internal sealed class ArgumentInfo
{
}

internal sealed class DeclaringTypeInfo
{
}
