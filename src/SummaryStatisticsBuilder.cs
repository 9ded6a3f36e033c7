using System.Collections.Generic;

public class SummaryStatisticsBuilder<T>
{
    public Interval Build(IList<T> items, long start)
    {
        SummaryStatistics<T> statistics = new SummaryStatistics<T>();
        statistics.Start = start;

        if (items.Count == 0)
        {
            return statistics;
        }

        ((Interval)statistics).End = items.Count;
        statistics.First = items[0];
        statistics.Second = items[0];

        // The loop also covers items[0], so First and Second start there and every value, repeats
        // included, is counted once per occurrence.
        for (int index = 0; index < items.Count; index++)
        {
            T value = items[index];
            if (Comparer<T>.Default.Compare(value, statistics.First) < 0)
            {
                statistics.First = value;
            }
            if (Comparer<T>.Default.Compare(value, statistics.Second) > 0)
            {
                statistics.Second = value;
            }
            if (!statistics.Counts.ContainsKey(value))
            {
                statistics.Counts.Add(value, 0L);
            }
            statistics.Counts[value] = statistics.Counts[value] + 1;
        }

        // Offset ends up as the number of distinct values; an empty list returns before this and
        // leaves Offset, First and Second unset.
        statistics.Offset = statistics.Counts.Count;
        return statistics;
    }
}
