/*
 * Computes statistics for a list of doubles in one pass over a sorted copy, using Welford's
 * running mean and squared deviations for the sample standard deviation. The null count is stored
 * as given, and an empty list returns a result with only that count set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class StatisticsCalculator
{
    public Interval ComputeStatistics(IList<double> values, long nullCount)
    {
        var result = new GaugeReading();

        double mean = 0.0;
        double M2 = 0.0;
        int count = 0;
        double prevMean = 0.0;

        result.NullCount = nullCount;

        if (values.Count == 0)
        {
            return result;
        }

        var sorted = values.OrderBy(x => x).ToList();

        result.ValueCount = values.Count;
        result.Min = sorted[0];
        result.Max = sorted[sorted.Count - 1];

        foreach (var value in sorted)
        {
            result.TotalSum += value;
            if (!result.Counts.ContainsKey(value))
            {
                result.Counts.Add(value, 0);
            }

            result.Counts[value]++;

            count++;
            prevMean = mean;
            // Welford's update: for inputs 2 then 4, the mean becomes 2 and then 3, while M2
            // becomes 0 and then 2.
            mean += (value - prevMean) / count;
            M2 += (value - prevMean) * (value - mean);
        }

        result.DistinctCount = result.Counts.Count;

        // The sample's: divides by count-1, so 2 and 4 give sqrt(2/1).
        result.SampleStandardDeviation = System.Math.Sqrt(M2 / (count - 1));

        int sortedCount = sorted.Count;
        // An odd count takes the middle item, so 5 items pick index 2; an even count averages the
        // items at n/2-1 and n/2.
        result.Median = sortedCount % 2 > 0
            ? sorted[(sortedCount + 1) / 2 - 1]
            : (sorted[sortedCount / 2 - 1] + sorted[sortedCount / 2]) / 2;

        return result;
    }
}
