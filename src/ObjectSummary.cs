/*
 * Tracks counts over object values; the text form appends the frequency section to the base text,
 * and the dictionary form exports counts, distinct count and extremes under fixed or looked-up
 * keys.
 */
using System;
using System.Collections.Generic;


public class ObjectSummary : FrequencyTracker<object>
{
    public ObjectSummary()
    {
    }

    public override string Describe()
    {
        // The base text comes first, so the frequency section always follows it.
        return base.Describe() + DescribeFrequencies();
    }


    public override Dictionary<string, object> ToDictionary()
    {
        // Two keys come from the lookup table rather than literals, and the minimum is read
        // through the base class.
        var result = new Dictionary<string, object>
        {
            {"DataPopulation", NullCount},
            {StringLookup.Get(30126), ValueCount},
            {StringLookup.Get(30143), Difference},
            {"GroupSize", DistinctCount},
            {"MaxValue", Max},
            {"MinValue", base.Min},
        };
        return result;
    }
}
