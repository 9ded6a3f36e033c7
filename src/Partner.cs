/// <summary>Two values carried together.</summary>
internal sealed class Partner<T1, T2>
{
    private readonly T1 first;
    private readonly T2 second;

    public Partner(T1 first, T2 second)
    {
        this.first = first;
        this.second = second;
    }

    public T1 GetFirst() => first;

    public T2 GetSecond() => second;
}
