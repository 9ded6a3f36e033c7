using System;
using System.Collections.Generic;
using System.Linq;

public class ChunkAnalyzer
{
    public Interval Analyze(IList<byte[]> chunks, long start)
    {
        string firstHex = default;
        int i = default;
        string hex = default;
        var result = new Reading();
        result.Start = start;
        ((FrequencyTracker<string>)result).First = "";
        ((FrequencyTracker<string>)result).Second = "";
        // With an empty list the method returns early: both hex bounds stay empty and End is left
        // unset.
        if (chunks.Count == 0)
        {
            return result;
        }
        result.End = chunks.Count;
        firstHex = StringLookup.fi(30023) + BitConverter.ToString(chunks[IntConstants.fm(0)]).Replace(StringLookup.fi(30020), "");
        ((FrequencyTracker<string>)result).First = firstHex;
        ((FrequencyTracker<string>)result).Second = firstHex;
        // Seeds the shortest-entry record with a -1 position; the loop replaces it when a shorter
        // entry appears.
        result.Counts = new KeyValuePair<long, long>(-1L, IntConstants.fn(0));
        // The -1 length lets the first entry always become the longest.
        result.Second = new KeyValuePair<long, long>(-1L, -1L);
        for (i = IntConstants.fm(0); i < chunks.Count; i += IntConstants.fm(1))
        {
            var chunk = chunks[i];
            hex = StringLookup.fi(30023) + BitConverter.ToString(chunk).Replace(StringLookup.fi(30020), "");
            if (string.Compare(hex, ((FrequencyTracker<string>)result).First, IntConstants.fm(1) != 0) < IntConstants.fm(0))
            {
                ((FrequencyTracker<string>)result).First = hex;
            }
            if (string.Compare(hex, ((FrequencyTracker<string>)result).Second, IntConstants.fm(1) != 0) > IntConstants.fm(0))
            {
                ((FrequencyTracker<string>)result).Second = hex;
            }
            var counts = ((FrequencyTracker<string>)result).Counts;
            if (!counts.ContainsKey(hex))
            {
                counts.Add(hex, (long)IntConstants.fm(0));
            }
            counts[hex] = counts[hex] + IntConstants.fm(1);
            // The strict comparisons keep the earliest position when lengths tie.
            if (chunk.Length < result.Counts.Value)
            {
                result.Counts = new KeyValuePair<long, long>((long)(i + IntConstants.fm(1)), (long)chunk.Length);
            }
            if (chunk.Length > result.Second.Value)
            {
                result.Second = new KeyValuePair<long, long>((long)(i + IntConstants.fm(1)), (long)chunk.Length);
            }
            result.Offset += chunk.Length;
        }
        result.Offset = result.Offset / (chunks.Count * IntConstants.fp(7));
        ((Interval)result).Offset = ((FrequencyTracker<string>)result).Counts.Count;
        // The lengths are sorted so the middle element or elements give the median.
        var lengths = chunks.Select(chunk => chunk.Length).OrderBy(length => length).ToList();
        var count = lengths.Count;
        var isOdd = count % IntConstants.fm(4) != IntConstants.fm(0);
        result.Weight = isOdd
            ? lengths[(count + IntConstants.fm(1)) / IntConstants.fm(4) - IntConstants.fm(1)]
            : (lengths[count / IntConstants.fm(4) - IntConstants.fm(1)] + lengths[count / IntConstants.fm(4)]) / IntConstants.fp(18);
        return result;
    }
}
