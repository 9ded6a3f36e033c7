using System;
using System.Collections.Generic;

/// <summary>
/// The summary of a column of texts: beside the lowest, the highest and the counts, the shortest
/// and the longest text, the fewest and the most words (each with its 1-based row), the average
/// length and words, and their lower quartiles; exposed as named values by ToDictionary and as a
/// text summary by Describe.
/// </summary>
public class MetricsReport : FrequencyTracker<string>
{
    public KeyValuePair<long, long> MostWords { get; set; }
    public KeyValuePair<long, long> FewestWords { get; set; }
    public KeyValuePair<long, long> Longest { get; set; }
    public KeyValuePair<long, long> Shortest { get; set; }

    public double AverageLength { get; set; }
    public double LowerQuartileLength { get; set; }
    public double AverageWords { get; set; }
    public double LowerQuartileWords { get; set; }

    public MetricsReport() { }

    public override Dictionary<string, object> ToDictionary()
    {
        // Keys are fixed names; renaming one changes what every consumer of this dictionary
        // sees.
        return new Dictionary<string, object>() {
            {"stmtQ",NullCount},
            {"queryHash",ValueCount },
            {"queryPlanHash",Difference },
            {"compileTime",DistinctCount },
            {"compileCpu",Max},
            {"compileMemory",Min},
            {
                "cpu", string.Format("{0} @{1}", MostWords.Value,MostWords.Key)
            },
            {"duration", string.Format("{0} @{1}", FewestWords.Value,FewestWords.Key)
            },
            {"logical_reads", GridWindowTracker.FormatDecimal(AverageWords)
            },
            {"phys_reads",GridWindowTracker.FormatDecimal(LowerQuartileWords)},
            {"writes",string.Format("{0} @{1}", Longest.Value,Longest.Key)},
            {"log_write",string.Format("{0} @{1}", Shortest.Value,Shortest.Key)},
            {"memoryGrant",GridWindowTracker.FormatDecimal(AverageLength)},
            {"usedMemory",GridWindowTracker.FormatDecimal(LowerQuartileLength)},
        };
    }

    /// <summary>
    /// Lines are built in a fixed order and each ends with a newline, so the base text and the
    /// frequencies sit on their own lines.
    /// </summary>
    public override string Describe()
    {
        return base.Describe() +
            string.Format(StringLookup.fi(31555), AverageLength) + Environment.NewLine +
            string.Format(StringLookup.fi(31575), LowerQuartileLength) + Environment.NewLine +
            string.Format(StringLookup.fi(31524), AverageWords) + Environment.NewLine +
            string.Format(StringLookup.fi(31490), LowerQuartileWords) + Environment.NewLine +
            string.Format(StringLookup.fi(31721), Shortest.Key, Shortest.Value) + Environment.NewLine +
            string.Format(StringLookup.fi(31733), Longest.Key, Longest.Value) + Environment.NewLine +
            string.Format(StringLookup.fi(31697), FewestWords.Key, FewestWords.Value) + Environment.NewLine +
            string.Format(StringLookup.fi(31678), MostWords.Key, MostWords.Value) + Environment.NewLine +
            DescribeFrequencies();
    }
}
