/*
 * Summarizes a list of byte chunks by turning each into prefixed hex text with separators
 * stripped. That text sets the Min and Max bounds and is the key for per-value occurrence counts.
 * In the same pass it records the shortest and longest chunk and sums lengths. Afterwards it sorts
 * the lengths to take a median.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ChunkAnalyzer
{
    public Interval Analyze(IList<byte[]> chunks, long nullCount)
    {
        string firstHex = default;
        int i = default;
        string hex = default;
        var result = new Reading();
        result.NullCount = nullCount;
        result.Min = "";
        result.Max = "";
        // With an empty list the method returns early: both hex bounds stay empty and ValueCount is
        // left unset.
        if (chunks.Count == 0)
        {
            return result;
        }
        result.ValueCount = chunks.Count;
        // Seeding both bounds from the first chunk means the comparisons start from a real value,
        // not the empty placeholder.
        firstHex = StringLookup.fi(30023) + BitConverter.ToString(chunks[IntConstants.fm(0)]).Replace(StringLookup.fi(30020), "");
        result.Min = firstHex;
        result.Max = firstHex;
        result.Shortest = new KeyValuePair<long, long>(-1L, IntConstants.fn(0));
        // A value of -1 lets the first chunk of any length replace it.
        result.Longest = new KeyValuePair<long, long>(-1L, -1L);
        for (i = IntConstants.fm(0); i < chunks.Count; i += IntConstants.fm(1))
        {
            var chunk = chunks[i];
            hex = StringLookup.fi(30023) + BitConverter.ToString(chunk).Replace(StringLookup.fi(30020), "");
            // This is a current-culture string comparison of hex text, not a numeric one, so
            // chunks of different lengths compare character by character.
            if (string.Compare(hex, result.Min, IntConstants.fm(1) != 0) < IntConstants.fm(0))
            {
                result.Min = hex;
            }
            if (string.Compare(hex, result.Max, IntConstants.fm(1) != 0) > IntConstants.fm(0))
            {
                result.Max = hex;
            }
            var counts = result.Counts;
            if (!counts.ContainsKey(hex))
            {
                counts.Add(hex, (long)IntConstants.fm(0));
            }
            counts[hex] = counts[hex] + IntConstants.fm(1);
            // Strict comparisons keep the earliest chunk when lengths tie.
            if (chunk.Length < result.Shortest.Value)
            {
                result.Shortest = new KeyValuePair<long, long>((long)(i + IntConstants.fm(1)), (long)chunk.Length);
            }
            if (chunk.Length > result.Longest.Value)
            {
                result.Longest = new KeyValuePair<long, long>((long)(i + IntConstants.fm(1)), (long)chunk.Length);
            }
            // This holds the total length until the division below.
            result.AverageLength += chunk.Length;
        }
        result.AverageLength = result.AverageLength / (chunks.Count * IntConstants.fp(7));
        result.DistinctCount = result.Counts.Count;
        var lengths = chunks.Select(chunk => chunk.Length).OrderBy(length => length).ToList();
        var count = lengths.Count;
        var isOdd = count % IntConstants.fm(4) != IntConstants.fm(0);
        // The median is either a single element of the sorted lengths or the combination of two
        // adjacent ones, depending on the test above.
        result.MedianLength = isOdd
            ? lengths[(count + IntConstants.fm(1)) / IntConstants.fm(4) - IntConstants.fm(1)]
            : (lengths[count / IntConstants.fm(4) - IntConstants.fm(1)] + lengths[count / IntConstants.fm(4)]) / IntConstants.fp(18);
        return result;
    }
}
