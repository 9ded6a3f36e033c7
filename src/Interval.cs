using system = System;

public abstract class Interval
{
 private long _start;
 private long _end;
 private long _offset;
 
 public long Start
 {
  get
  {
   return this._start;
  }
  set
  {
   this._start = value;
  }
 }
 
 public long End
 {
  get
  {
   return this._end;
  }
  set
  {
   this._end = value;
  }
 }
 
 public long Difference
 {
  get
  {
   return this.End - this.Start;
  }
 }
 
 public long Offset
 {
  get
  {
   return this._offset;
  }
  set
  {
   this._offset = value;
  }
 }
 
 public Interval()
 {
 }
 
 public virtual string Describe()
 {
  // Each label differs from its property name, so parsers must read these labels; every line, the
  // last included, ends with Environment.NewLine.
  return "ticks " + this.Start.ToString() + system::Environment.NewLine + "max_ticks " + this.End.ToString() + system::Environment.NewLine + "bytes " + this.Offset.ToString() + system::Environment.NewLine + "delta_ticks " + this.Difference.ToString() + system::Environment.NewLine;
 }
 
 /// <summary>
 /// Each call returns a new empty dictionary, so derived overrides may fill it without affecting
 /// other callers.
 /// </summary>
 public virtual global::System.Collections.Generic.Dictionary<string, System.Object> ToDictionary() 
 {
  return new global::System.Collections.Generic.Dictionary<string, System.Object>();
 }
}
