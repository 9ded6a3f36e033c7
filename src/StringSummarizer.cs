/*
 * Summarizes objects by their string form, finding the minimum and maximum with the default string
 * comparer and counting each distinct string. On empty input, Min and Max stay as empty strings
 * and only the null count is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class StringSummarizer
{

    public Interval Summarize(IList<Object> values, long nullCount)
    {
        var result = new ObjectSummary();

        string minString = "";
        string maxString = "";

        result.NullCount = nullCount;
        result.Min = "";
        result.Max = "";

        if (values.Count == 0)
        {
            return result;
        }

        result.ValueCount = values.Count;
        // Seeding from the first element keeps Min and Max as real values, not the empty starting
        // strings.
        result.Min = values[0];
        result.Max = values[0];
        minString = result.Min.ToString();
        maxString = result.Max.ToString();


        var comparer = Comparer<string>.Default;
        foreach (var value in values)
        {
            var sval = value.ToString();

            if(comparer.Compare(sval, minString) < 0)
            {
                minString = sval;
            }
            if (comparer.Compare(sval, maxString) > 0)
            {
                maxString = sval;
            }


            // Counts are keyed by the ToString text, so different objects with equal text share
            // one entry and one distinct count.
            if (!result.Counts.ContainsKey(sval))
            {
                result.Counts.Add(sval, 0);
            }

            result.Counts[sval]++;
        }

        result.Min = minString;
        result.Max = maxString;

        result.DistinctCount = result.Counts.Count;

        return result;
    }
}
