using System.Collections.Generic;

/// <summary>
/// A rule of the execution plan analysis that checks one operator at a time.
/// </summary>
internal abstract class ItemProcessor
{
    /// <summary>
    /// The findings on one operator, from its attributes; none gives an empty list.
    /// </summary>
    public abstract IList<InvoiceLine> Process(PageCache op);
}
