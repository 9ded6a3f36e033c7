/*
 * Holds one trace entry's name, source, priority and Interval, and flattens them into a key-value
 * map. All fields are set only in the constructor.
 */
using System.Collections.Generic;

public class TraceRecord
{
    #region Fields
    private Interval interval;
    private int priority;
    private string name;
    private string message;
    private string source;
    #endregion Fields


    #region Members
    public TraceRecord(string name, string source, int priority, Interval interval)
    {
        Name = name;
        this.interval = interval;
        // The message is formatted from the constructor arguments, not the properties, so it
        // doesn't depend on the assignments after it.
        Message = string.Format("Database Database: {0}, ID: {1}, Name: {2}", source, priority, name);
        Source = source;
        Priority = priority;
    }


    public int Priority
    {
        get { return priority; }
        private set { priority = value; }
    }
    public string Name
    {
        get { return name; }
        private set { name = value; }
    }
    public string Message
    {
        get { return message; }
        private set { message = value; }
    }
    public string Source
    {
        get { return source; }
        private set { source = value; }
    }
    /// <summary>
    /// The interval's first figure, its NullCount.
    /// </summary>
    public long Timestamp
    {
        get { return interval.NullCount; }
    }

    public Dictionary<string, object> Properties
    {
        get
        {
            // A new dictionary is built on every read, so a caller can change it without touching
            // the record.
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("Database_Name", this.Source);
            foreach(var entry in this.interval.ToDictionary())
            {
                // Add throws ArgumentException if the interval yields a key already present,
                // including "Database_Name".
                properties.Add(entry.Key, entry.Value);
            }

            return properties;

        }

    }

    #endregion Members
}
