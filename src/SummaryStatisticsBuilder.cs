using System.Collections.Generic;

public class SummaryStatisticsBuilder<T>
{
    public Interval Build(IList<T> items, long nullCount)
    {
        SummaryStatistics<T> statistics = new SummaryStatistics<T>();
        statistics.NullCount = nullCount;

        if (items.Count == 0)
        {
            return statistics;
        }

        statistics.ValueCount = items.Count;
        statistics.Min = items[0];
        statistics.Max = items[0];

        // The loop also covers items[0], so Min and Max start there and every value, repeats
        // included, is counted once per occurrence.
        for (int index = 0; index < items.Count; index++)
        {
            T value = items[index];
            if (Comparer<T>.Default.Compare(value, statistics.Min) < 0)
            {
                statistics.Min = value;
            }
            if (Comparer<T>.Default.Compare(value, statistics.Max) > 0)
            {
                statistics.Max = value;
            }
            if (!statistics.Counts.ContainsKey(value))
            {
                statistics.Counts.Add(value, 0L);
            }
            statistics.Counts[value] = statistics.Counts[value] + 1;
        }

        // DistinctCount ends up as the number of distinct values; an empty list returns before this
        // and leaves DistinctCount, Min and Max unset.
        statistics.DistinctCount = statistics.Counts.Count;
        return statistics;
    }
}
