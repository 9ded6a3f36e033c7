/*
 * Computes text metrics over a list of strings. A single pass tracks the case-insensitive min and
 * max, per-value frequencies, the shortest and longest line, and the lines with the fewest and
 * most words, each with its 1-based position, while summing lengths and word counts. The sums are
 * then divided by the line count, and lower quartiles of length and word count come from sorted
 * copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class TextStatistics
{
    public Interval Analyze(IList<string> lines, long nullCount) {
        var report = new MetricsReport() {NullCount = nullCount, Min = "", Max = ""};
        
        // An empty list returns early with ValueCount, AverageLength and the quartiles left unset.
        if (lines.Count == 0)
            return report;
        report.ValueCount = lines.Count;
        report.Min = lines[0];
        report.Max = lines[0];
        // The sentinel values -1 and long.MaxValue ensure the first line always replaces them,
        // since lengths and word counts are never negative; key -1 means no line yet.
        report.Longest = new KeyValuePair<long, long>(-1, -1);
        report.MostWords = new KeyValuePair<long, long>(-1, -1);
        report.Shortest = new KeyValuePair<long, long>(-1, long.MaxValue);
        report.FewestWords = new KeyValuePair<long, long>(-1, long.MaxValue);
        var wordCounts = new List<int>();
        
        for (int index = 0; index < lines.Count; index++) {
            var line = lines[index];
            if (String.Compare(line, report.Min, true) < 0)
                report.Min = line;
            if (String.Compare(line, report.Max, true) > 0)
                report.Max = line;
            if (!report.Counts.ContainsKey(line))
                report.Counts.Add(line, 0);
            report.Counts[line]++;
            // Strict comparisons keep the earliest line on ties.
            if (line.Length < report.Shortest.Value)
                report.Shortest = new KeyValuePair<long, long>(index + 1, line.Length);
            if (line.Length > report.Longest.Value)
                report.Longest = new KeyValuePair<long, long>(index + 1, line.Length);
            report.AverageLength += line.Length;

            // A null separator array splits on whitespace, and removing empty entries makes an
            // all-space line count as zero words.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < report.FewestWords.Value)
                report.FewestWords = new KeyValuePair<long, long>(index + 1, words.Length);
            if (words.Length > report.MostWords.Value)
                report.MostWords = new KeyValuePair<long, long>(index + 1, words.Length);
            wordCounts.Add(words.Length);
            report.AverageWords += words.Length;
        }
        
        double total = lines.Count * 1.0;
        report.DistinctCount = report.Counts.Count;
        report.AverageLength = report.AverageLength / total;
        report.AverageWords = report.AverageWords / total;

        
        var sorted = lines.Select(line => line.Length).OrderBy(length => length).ToList();
        var count = sorted.Count;
        var hasRemainder = count % 4 != 0;
        // With a remainder this takes index (count+1)/4-1, clamped at 0, so count 5 gives index 0;
        // count 8 averages indices 1 and 2.
        report.LowerQuartileLength = hasRemainder ? sorted[Math.Max(0, (count + 1) / 4 - 1)]: (sorted[count / 4 - 1] + sorted[count / 4]) / 2.0;
        sorted = wordCounts.OrderBy(words => words).ToList();
        count = sorted.Count;
        hasRemainder = count % 4 != 0;
        report.LowerQuartileWords = hasRemainder 
            ? sorted[Math.Max(0, (count + 1) / 4 - 1)]
            : (sorted[count / 4 - 1] + sorted[count / 4]) / 2.0;
        return report;
    }
}
