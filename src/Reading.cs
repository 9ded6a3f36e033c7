using System;
using System.Collections.Generic;


/// <summary>
/// Adds two long pairs, an offset and a weight to the string-keyed tracker; the properties are
/// plain stores with no checks.
/// </summary>
public class Reading
    : FrequencyTracker<string>
{
    private KeyValuePair<long, long> second;
    private KeyValuePair<long, long> counts;
    private double offset;
    private double weight;

    public KeyValuePair<long, long> Second
    {
        get
        {
            return this.second;
        }
        set
        {
            this.second = value;
        }
    }

    public KeyValuePair<long, long> Counts
    {
        get
        {
            return this.counts;
        }
        set
        {
            this.counts = value;
        }
    }

    public double Offset
    {
        get
        {
            return this.offset;
        }
        set
        {
            this.offset = value;
        }
    }

    public double Weight
    {
        get
        {
            return this.weight;
        }
        set
        {
            this.weight = value;
        }
    }

    /// <summary>
    /// Appends this record's lines after the base text. Counts and Second print key first, then
    /// value.
    /// </summary>
    public override string Describe()
    {
        return base.Describe() + string.Format(StringLookup.fi(30266), this.Offset) + Environment.NewLine + string.Format(StringLookup.fi(30222), this.Weight) + Environment.NewLine + string.Format(StringLookup.fi(30227), this.Counts.Key, this.Counts.Value) + Environment.NewLine + string.Format(StringLookup.fi(30463), this.Second.Key, this.Second.Value) + Environment.NewLine + this.DescribeFrequencies();
    }

    public override Dictionary<string, object> ToDictionary()
    {
        // These entries read the base members, not this class's Offset and Second. The fourth adds
        // Math.Sign of Difference to base.Offset, shifting it by -1, 0 or 1; for example, 5 with a
        // negative difference gives 4.
        Dictionary<string, object> dictionary = new Dictionary<string, object>
        {
            { StringLookup.fi(30427), base.Start }, 
            { StringLookup.fi(30417), base.End }, 
            { StringLookup.fi(30370), base.Difference }, 
            { StringLookup.fi(30399), base.Offset + Math.Sign(base.Difference) }, 
            { StringLookup.fi(30344), base.Second }, 
            { StringLookup.fi(30348), base.First }
        };
        // The pairs are passed value first, unlike Describe. Add throws if any two looked-up keys
        // are equal.
        dictionary.Add(StringLookup.fi(30336), string.Format(StringLookup.fi(30365), this.Second.Value, this.Second.Key));
        dictionary.Add(StringLookup.fi(30063), string.Format(StringLookup.fi(30365), this.Counts.Value, this.Counts.Key));
        dictionary.Add(StringLookup.fi(30052), GridWindowTracker.FormatDecimal(this.Offset));
        dictionary.Add(StringLookup.fi(30069), GridWindowTracker.FormatDecimal(this.Weight));
        return dictionary;
    }

    public Reading()
    {
    }
}
