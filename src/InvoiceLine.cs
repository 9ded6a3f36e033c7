/// <summary>
/// A single finding produced by an analysis rule
/// </summary>
internal sealed class InvoiceLine
{
    /// <summary>
    /// Text shown for the finding
    /// </summary>
    private string _label;

    /// <summary>
    /// Category of the finding
    /// </summary>
    private string _category;

    /// <summary>
    /// Weight of the finding
    /// </summary>
    private double _weight;

    /// <summary>
    /// Constructor
    /// </summary>
    internal InvoiceLine()
    {
    }

    /// <summary>
    /// Gets the text shown for the finding
    /// </summary>
    /// <returns>Label</returns>
    public string GetLabel()
    {
        return _label;
    }

    /// <summary>
    /// Sets the text shown for the finding
    /// </summary>
    /// <param name="label">Label</param>
    internal void SetLabel(string label)
    {
        _label = label;
    }

    /// <summary>
    /// Gets the category of the finding
    /// </summary>
    /// <returns>Category</returns>
    public string GetCategory()
    {
        return _category;
    }

    /// <summary>
    /// Sets the category of the finding
    /// </summary>
    /// <param name="category">Category</param>
    internal void SetCategory(string category)
    {
        _category = category;
    }

    /// <summary>
    /// Gets the weight of the finding
    /// </summary>
    /// <returns>Weight</returns>
    public double GetWeight()
    {
        return _weight;
    }

    /// <summary>
    /// Sets the weight of the finding
    /// </summary>
    /// <param name="weight">Weight</param>
    internal void SetWeight(double weight)
    {
        _weight = weight;
    }
}
