/// <summary>
/// A selected cell of a result grid: its row (a) and its grid column (b), counted from the row
/// numbers' column, so the first data column is 1.
/// </summary>
internal struct Union
{
    internal long a;
    internal int b;
}
