/// <summary>
/// Holds three settable counters plus a difference computed from two of them, and renders all four
/// as labelled text lines; subclasses can override the text and the dictionary export.
/// </summary>
public abstract class Interval
{
 private long _nullCount;
 private long _valueCount;
 private long _distinctCount;
 
 public long NullCount
 {
  get
  {
   return this._nullCount;
  }
  set
  {
   this._nullCount = value;
  }
 }
 
 public long ValueCount
 {
  get
  {
   return this._valueCount;
  }
  set
  {
   this._valueCount = value;
  }
 }
 
 public long Difference
 {
  get
  {
   // Computed on each read and never stored. With ValueCount 10 and NullCount 3 it gives 7, and it
   // goes negative when NullCount is larger.
   return this.ValueCount - this.NullCount;
  }
 }
 
 public long DistinctCount
 {
  get
  {
   return this._distinctCount;
  }
  set
  {
   this._distinctCount = value;
  }
 }
 
 public Interval()
 {
 }
 
 public virtual string Describe()
 {
  // Each line is a label, a space and a value, followed by the platform newline, so the text ends
  // with a newline. The labels differ from the property names: NullCount is printed as ticks.
  return "ticks " + this.NullCount.ToString() + System.Environment.NewLine + "max_ticks " + this.ValueCount.ToString() + System.Environment.NewLine + "bytes " + this.DistinctCount.ToString() + System.Environment.NewLine + "delta_ticks " + this.Difference.ToString() + System.Environment.NewLine;
 }
 
 public virtual global::System.Collections.Generic.Dictionary<string, System.Object> ToDictionary() 
 {
  // Returns a new, empty dictionary on each call; only an override adds entries.
  return new global::System.Collections.Generic.Dictionary<string, System.Object>();
 }
}
