/*
 * A growable list of ints backed by an array that starts with 16 slots and doubles in size
 * whenever it is full.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class IntList
{
    private int[] items;
    private int count;

    public IntList()
    {
        this.items = new int[0x10];
    }

    public int Add(int value)
    {
        // When full, capacity doubles (16 becomes 32) and the first count items are copied over.
        if (this.count == this.items.Length)
        {
            int[] destinationArray = new int[this.count * 2];
            Array.Copy(this.items, 0, destinationArray, 0, this.count);
            this.items = destinationArray;
        }
        this.items[this.count] = value;
        // Returns the index the value was stored at, then advances count.
        return this.count++;
    }

    public int GetCount()
    {
        return this.count;
    }

    public int GetAt(int index)
    {
        return this.items[index];
    }

    public int[] ToArray()
    {
        // Returns a copy trimmed to count, so later Adds leave it unchanged.
        int[] destinationArray = new int[this.count];
        Array.Copy(this.items, 0, destinationArray, 0, this.count);
        return destinationArray;
    }
}
