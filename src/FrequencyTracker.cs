using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// The summary of a column's values of one kind: the lowest (Min) and the highest (Max),
/// and how often each value occurs.
/// </summary>
public abstract class FrequencyTracker<T> : Interval
{
    public T Min { get; set; }

    public T Max { get; set; }

    public Dictionary<T, long> Counts { get; } = new Dictionary<T, long>();

    public virtual string FormatValue(T value)
    {
        return value == null ? "" : value.ToString();
    }

    /// <summary>
    /// The lowest and the highest value, then each value with its count, the most frequent first.
    /// </summary>
    public string DescribeFrequencies()
    {
        var text = new StringBuilder();
        text.AppendLine("min " + this.FormatValue(this.Min));
        text.AppendLine("max " + this.FormatValue(this.Max));
        foreach (KeyValuePair<T, long> pair in this.Counts.OrderByDescending(pair => pair.Value))
            text.AppendLine(this.FormatValue(pair.Key) + ": " + pair.Value);
        return text.ToString();
    }
}
