using System;
using System.Collections.Generic;


/// <summary>
/// Adds the longest and the shortest entry (position and length), the average length and the
/// median length to the string-keyed tracker; the properties are plain stores with no checks.
/// </summary>
public class Reading
    : FrequencyTracker<string>
{
    private KeyValuePair<long, long> longest;
    private KeyValuePair<long, long> shortest;
    private double averageLength;
    private double medianLength;

    public KeyValuePair<long, long> Longest
    {
        get
        {
            return this.longest;
        }
        set
        {
            this.longest = value;
        }
    }

    public KeyValuePair<long, long> Shortest
    {
        get
        {
            return this.shortest;
        }
        set
        {
            this.shortest = value;
        }
    }

    public double AverageLength
    {
        get
        {
            return this.averageLength;
        }
        set
        {
            this.averageLength = value;
        }
    }

    public double MedianLength
    {
        get
        {
            return this.medianLength;
        }
        set
        {
            this.medianLength = value;
        }
    }

    /// <summary>
    /// Appends this record's lines after the base text. Shortest and Longest print key first,
    /// then value.
    /// </summary>
    public override string Describe()
    {
        return base.Describe() + string.Format(StringLookup.fi(30266), this.AverageLength) + Environment.NewLine + string.Format(StringLookup.fi(30222), this.MedianLength) + Environment.NewLine + string.Format(StringLookup.fi(30227), this.Shortest.Key, this.Shortest.Value) + Environment.NewLine + string.Format(StringLookup.fi(30463), this.Longest.Key, this.Longest.Value) + Environment.NewLine + this.DescribeFrequencies();
    }

    public override Dictionary<string, object> ToDictionary()
    {
        // These entries read the base members. The fourth adds Math.Sign of Difference to
        // base.DistinctCount, shifting it by -1, 0 or 1; for example, 5 with a negative difference
        // gives 4.
        Dictionary<string, object> dictionary = new Dictionary<string, object>
        {
            { StringLookup.fi(30427), base.NullCount }, 
            { StringLookup.fi(30417), base.ValueCount }, 
            { StringLookup.fi(30370), base.Difference }, 
            { StringLookup.fi(30399), base.DistinctCount + Math.Sign(base.Difference) }, 
            { StringLookup.fi(30344), base.Max }, 
            { StringLookup.fi(30348), base.Min }
        };
        // The pairs are passed value first, unlike Describe. Add throws if any two looked-up keys
        // are equal.
        dictionary.Add(StringLookup.fi(30336), string.Format(StringLookup.fi(30365), this.Longest.Value, this.Longest.Key));
        dictionary.Add(StringLookup.fi(30063), string.Format(StringLookup.fi(30365), this.Shortest.Value, this.Shortest.Key));
        dictionary.Add(StringLookup.fi(30052), GridWindowTracker.FormatDecimal(this.AverageLength));
        dictionary.Add(StringLookup.fi(30069), GridWindowTracker.FormatDecimal(this.MedianLength));
        return dictionary;
    }

    public Reading()
    {
    }
}
