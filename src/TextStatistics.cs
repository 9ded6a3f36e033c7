using System;
using System.Collections.Generic;
using System.Linq;

public class TextStatistics
{
    public Interval Analyze(IList<string> lines, long start) {
        var report = new MetricsReport() {Start = start, First = "", Second = ""};
        
        // An empty list returns early with End, Average and the quartiles left unset.
        if (lines.Count == 0)
            return report;
        report.End = lines.Count;
        report.First = lines[0];
        report.Second = lines[0];
        report.Limit = new KeyValuePair<long, long>(-1, -1);
        report.Span = new KeyValuePair<long, long>(-1, -1);
        // Minimum trackers start at long.MaxValue so the first line always replaces them.
        // Positions stored are 1-based line numbers.
        report.Bounds = new KeyValuePair<long, long>(-1, long.MaxValue);
        report.Window = new KeyValuePair<long, long>(-1, long.MaxValue);
        var wordCounts = new List<int>();
        
        for (int index = 0; index < lines.Count; index++) {
            var line = lines[index];
            // Comparison ignores case, so lines differing only in case never replace each other.
            if (String.Compare(line, report.First, true) < 0)
                report.First = line;
            if (String.Compare(line, report.Second, true) > 0)
                report.Second = line;
            if (!report.Counts.ContainsKey(line))
                report.Counts.Add(line, 0);
            report.Counts[line]++;
            if (line.Length < report.Bounds.Value)
                report.Bounds = new KeyValuePair<long, long>(index + 1, line.Length);
            if (line.Length > report.Limit.Value)
                report.Limit = new KeyValuePair<long, long>(index + 1, line.Length);
            report.Average += line.Length;

            // A null separator array splits on any whitespace, and dropping empty entries means a
            // blank line counts as zero words.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < report.Window.Value)
                report.Window = new KeyValuePair<long, long>(index + 1, words.Length);
            if (words.Length > report.Span.Value)
                report.Span = new KeyValuePair<long, long>(index + 1, words.Length);
            wordCounts.Add(words.Length);
            report.Peak += words.Length;
        }
        
        double total = lines.Count * 1.0;
        report.Offset = report.Counts.Count;
        report.Average = report.Average / total;
        report.Peak = report.Peak / total;

        
        var sorted = lines.Select(line => line.Length).OrderBy(length => length).ToList();
        var count = sorted.Count;
        var hasRemainder = count % 4 != 0;
        // Lower quartile at position (n+1)/4, 1-based, clamped to the first element. When n is a
        // multiple of 4 it averages the two middle neighbours instead, e.g. n=8 averages sorted[1]
        // and sorted[2]. Integer division truncates, so n=1 or n=2 uses sorted[0].
        report.Spread = hasRemainder ? sorted[Math.Max(0, (count + 1) / 4 - 1)]: (sorted[count / 4 - 1] + sorted[count / 4]) / 2.0;
        sorted = wordCounts.OrderBy(words => words).ToList();
        count = sorted.Count;
        hasRemainder = count % 4 != 0;
        report.Floor = hasRemainder 
            ? sorted[Math.Max(0, (count + 1) / 4 - 1)]
            : (sorted[count / 4 - 1] + sorted[count / 4]) / 2.0;
        return report;
    }
}
