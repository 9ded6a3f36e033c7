using System;
using System.Collections.Generic;
using System.Globalization;

public class SummaryStatistics<T> : FrequencyTracker<T>
{
    public SummaryStatistics()
    {
        // Format strings are chosen once per closed type here; any other T keeps an empty string,
        // and FormatValue then always falls back to the base formatting.
        if (typeof(T) == typeof(DateTime))
        {
            End = StringLookup.Get(30109);
        }
        else if (typeof(T) == typeof(DateTimeOffset))
        {
            End = StringLookup.Get(29817);
        }
        else if (typeof(T) == typeof(TimeSpan))
        {
            End = StringLookup.Get(29786);
        }
        else
        {
            End = "";
        }
    }

    /// <summary>
    /// Hides the base End, so code typed as this class reads the format string, while the base End,
    /// set through an Interval cast, still holds the position value.
    /// </summary>
    public new string End { get; private set; }

    public override Dictionary<string, object> ToDictionary()
    {
        return new Dictionary<string, object>
        {
            { StringLookup.Get(29737), base.Start },
            { StringLookup.Get(29735), base.End },
            { StringLookup.Get(29744), this.Difference },
            { StringLookup.Get(29709), this.Offset + Math.Sign(this.Difference) },
            { StringLookup.Get(29726), this.FormatValue(this.Second) },
            { StringLookup.Get(29714), this.FormatValue(base.First) }
        };
    }

    public override string Describe()
    {
        return string.Concat(base.Describe(), this.DescribeFrequencies());
    }

    public override string FormatValue(T value)
    {
        if (this.End != "")
        {
            IFormattable formattable = (object)value as IFormattable;
            // TimeSpan values always take the base formatting, even though a format string is set
            // for them.
            if (formattable != null && !((object)value is TimeSpan))
            {
                return formattable.ToString(this.End, CultureInfo.InvariantCulture);
            }
        }
        return base.FormatValue(value);
    }
}
