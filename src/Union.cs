/// <summary>
/// A selected cell of a result grid: its row and its grid column, counted from the row
/// numbers' column, so the first data column is 1.
/// </summary>
internal struct Union
{
    internal long Row;
    internal int Column;
}
