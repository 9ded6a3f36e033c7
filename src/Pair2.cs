/// <summary>Two values carried together.</summary>
internal sealed class Pair2<T1, T2>
{
    private readonly T1 first;
    private readonly T2 second;

    public Pair2(T1 first, T2 second)
    {
        this.first = first;
        this.second = second;
    }

    public T1 First() => first;

    public T2 Second() => second;
}
