using System;

/// <summary>
/// The summary of a column of numbers: beside the lowest, the highest and the counts, their sum,
/// mean, median and standard deviation.
/// </summary>
public class GaugeReading : FrequencyTracker<double>
{
    public double TotalSum { get; set; }

    public double SampleStandardDeviation { get; set; }

    public double Median { get; set; }

    /// <summary>The mean of the values that are not NULL.</summary>
    public double Mean => this.TotalSum / this.ValueCount;

    public override string Describe()
    {
        return base.Describe() + this.DescribeFrequencies()
            + "sum " + GridWindowTracker.FormatDecimal(this.TotalSum) + Environment.NewLine
            + "mean " + GridWindowTracker.FormatDecimal(this.Mean) + Environment.NewLine
            + "median " + GridWindowTracker.FormatDecimal(this.Median) + Environment.NewLine
            + "standard deviation " + GridWindowTracker.FormatDecimal(this.SampleStandardDeviation) + Environment.NewLine;
    }
}
