/*
 * Summarizes a set of T values on top of FrequencyTracker by choosing a format string from the
 * type of T once, at construction. That format is then used by FormatValue when ToDictionary
 * renders Max and Min. Describe extends the base text with the frequency description.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class SummaryStatistics<T> : FrequencyTracker<T>
{
    public SummaryStatistics()
    {
        // Format is set only here, so it stays fixed per instance; any T other than these three
        // gets an empty string, which FormatValue reads as "no format".
        if (typeof(T) == typeof(DateTime))
        {
            Format = StringLookup.Get(30109);
        }
        else if (typeof(T) == typeof(DateTimeOffset))
        {
            Format = StringLookup.Get(29817);
        }
        else if (typeof(T) == typeof(TimeSpan))
        {
            Format = StringLookup.Get(29786);
        }
        else
        {
            Format = "";
        }
    }

    /// <summary>
    /// The format string of the values, or an empty string for a T without one.
    /// </summary>
    public string Format { get; private set; }

    public override Dictionary<string, object> ToDictionary()
    {
        return new Dictionary<string, object>
        {
            { StringLookup.Get(29737), base.NullCount },
            { StringLookup.Get(29735), base.ValueCount },
            { StringLookup.Get(29744), this.Difference },
            { StringLookup.Get(29709), this.DistinctCount + Math.Sign(this.Difference) },
            { StringLookup.Get(29726), this.FormatValue(this.Max) },
            { StringLookup.Get(29714), this.FormatValue(base.Min) }
        };
    }

    public override string Describe()
    {
        return string.Concat(base.Describe(), this.DescribeFrequencies());
    }

    public override string FormatValue(T value)
    {
        if (this.Format != "")
        {
            IFormattable formattable = (object)value as IFormattable;
            // TimeSpan is excluded, so despite having a Format it falls through to base
            // formatting, as does a null value or one that is not IFormattable.
            if (formattable != null && !((object)value is TimeSpan))
            {
                return formattable.ToString(this.Format, CultureInfo.InvariantCulture);
            }
        }
        return base.FormatValue(value);
    }
}
