/*
 * Selects log files for a time range, narrows them by regex or server name, and turns their XML
 * records into a report table. FindFilesBetween picks files either from day-named subfolders or
 * from numeric prefixes in file names. BuildReport reads each file through ReadRows, which draws
 * on the lazy ReadRecords, as does ReadNames for MatchingNames. BuildReport, FindFilesWithMatch
 * and ReadRows poll worker.CancellationPending and return whatever they have gathered when it is
 * set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

internal sealed partial class FileScanner
{
  public List<string> FindFilesBetween(DateTime from, DateTime to, string folder, string pattern)
  {
    // A missing folder gives an empty list rather than an exception.
    if (!Directory.Exists(folder))
      return new List<string>();
    string[] directories = Directory.GetDirectories(folder);
    // When any subfolder exists, the subfolders are taken as yyyyMMdd day folders and loose files
    // in the folder are ignored.
    if (directories.Length != 0)
    {
      string startFolder = Path.Combine(folder, from.ToString("yyyyMMdd"));
      string endFolder = Path.Combine(folder, to.ToString("yyyyMMdd"));
      List<string> dayFolders = new List<string>(directories.Length);
      // Full paths are compared ordinally in descending order, so the loop can stop at the first
      // folder before startFolder, and folders after endFolder fail the second check.
      foreach (string dayFolder in directories.OrderByDescending(directory => directory))
      {
        if (string.CompareOrdinal(dayFolder, startFolder) < 0)
          break;
        if (string.CompareOrdinal(dayFolder, endFolder) <= 0)
          dayFolders.Add(dayFolder);
      }
      return dayFolders.SelectMany(directory => Directory.GetFiles(directory, pattern, SearchOption.TopDirectoryOnly), (directory, file) => file).ToList();
    }
    List<string> filesInRange = new List<string>();
    string fileNameWithoutExtension;
    long ticks;
    foreach (string file in Directory.GetFiles(folder, pattern, SearchOption.TopDirectoryOnly))
    {
      fileNameWithoutExtension = Path.GetFileNameWithoutExtension(file);
      // The number before the first 'v' is read as ticks, so "12345v2" gives 12345. Both bounds
      // are exclusive, and names without a numeric prefix are skipped.
      if (long.TryParse(fileNameWithoutExtension.Split('v')[0], out ticks) && ticks > from.Ticks && ticks < to.Ticks)
        filesInRange.Add(file);
    }
    return filesInRange;
  }

  public DataTable BuildReport(IList<string> files, Regex filter, int startSeq, int endSeq, Triple worker)
  {
    DataTable table = new DataTable("Log");
    table.Columns.Add("Object", typeof (string));
    table.Columns.Add("ID", typeof (string));
    table.Columns.Add("Operation", typeof (string));
    table.Columns.Add("T", typeof (string));
    table.Columns.Add("D", typeof (double));
    table.Columns.Add("VM", typeof (string));
    // An empty list or a cancelled worker still returns the six columns, with no rows.
    if (files.Count == 0 || worker.CancellationPending)
      return table;
    foreach (string file in files)
    {
      IList<object[]> rows = this.ReadRows(file, filter, startSeq, endSeq, worker);
      if (rows == null)
        continue;
      foreach (object[] row in rows)
      {
        table.Rows.Add(row);
        if (worker.CancellationPending)
          break;
      }
      if (worker.CancellationPending)
        break;
    }
    // Rows are added in the order the columns were created. Only afterwards are they moved into
    // display order: VM, T, D, Operation, Object, ID.
    table.Columns["VM"].SetOrdinal(0);
    table.Columns["T"].SetOrdinal(1);
    table.Columns["D"].SetOrdinal(2);
    table.Columns["Operation"].SetOrdinal(3);
    table.Columns["Object"].SetOrdinal(4);
    table.Columns["ID"].SetOrdinal(5);
    return table;
  }

  public IList<string> FindFilesWithMatch(IList<string> files, Regex filter, Triple worker)
  {
    List<string> matches = new List<string>(files.Count);
    foreach (string current in files)
    {
      try
      {
        using (StreamReader streamReader = new StreamReader(current))
        {
          // Reading stops at the first matching line, so each file is added at most once.
          while (streamReader.Peek() >= 0)
          {
            if (worker.CancellationPending)
              break;
            if (filter.IsMatch(streamReader.ReadLine()))
            {
              matches.Add(current);
              break;
            }
          }
        }
      }
      catch (OutOfMemoryException)
      {
        // Running out of memory shows a message and returns the matches found so far.
        MessageBox.Show("For some reason, I can't read all " + files.Count.ToString() + " log files at once." + Environment.NewLine + "However, if you just scroll down the list,\nI will load more and more log files.", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        GC.Collect();
        return matches;
      }
      catch (Exception ex)
      {
        // Any other failure is rethrown with the file path stored in the inner exception's Data.
        ex.Data.Add("File: ", current);
        throw new Exception("Filter failed. Possibly bad RegEx.", ex);
      }
      if (worker.CancellationPending)
        break;
    }
    return matches;
  }

  public IList<string> MatchingNames(IList<string> names, IList<string> files, Triple worker)
  {
    // Each server name is paired with its file. Distinct then collapses files that have several
    // matching records. The worker is not consulted here.
    return files
      .SelectMany(file => this.ReadNames(file), (file, name) => new Partner<string, string>(file, name))
      .Where(pair => pair.GetSecond() != null && names.Contains(pair.GetSecond()))
      .Select(pair => pair.GetFirst())
      .Distinct()
      .ToList();
  }

  /// <summary>
  /// The records of a history file from the startSeq-th to the endSeq-th whose query, server or
  /// error matches the filter, as rows of Object (server), ID (database), Operation (query),
  /// T (executing time), D (seconds taken) and VM (error).
  /// </summary>
  private IList<object[]> ReadRows(string file, Regex filter, int startSeq, int endSeq, Triple worker)
  {
    var rows = new List<object[]>();
    int sequence = 0;
    foreach (Dictionary<string, string> record in this.ReadRecords(file))
    {
      // sequence counts every record from 0, before any filtering. With startSeq 2 and endSeq 3,
      // only the third and fourth records are tested.
      if (worker.CancellationPending || sequence > endSeq)
        break;
      if (sequence++ < startSeq)
        continue;
      // A missing field reads as an empty string, so it matches only patterns that accept empty
      // text.
      string Field(string name) => record.TryGetValue(name, out string value) ? value : "";
      if (!filter.IsMatch(Field("QueryText")) && !filter.IsMatch(Field("ServerName")) && !filter.IsMatch(Field("ErrorDescription")))
        continue;
      // D is Executed minus Executing in seconds, so 10:00:00 to 10:00:05 gives 5. If either time
      // fails to parse, D is 0.
      double seconds = DateTime.TryParse(Field("Executed"), out DateTime executed) && DateTime.TryParse(Field("Executing"), out DateTime executing)
        ? (executed - executing).TotalSeconds : 0;
      rows.Add(new object[] { Field("ServerName"), Field("DatabaseName"), Field("QueryText"), Field("Executing"), seconds, Field("ErrorDescription") });
    }
    return rows;
  }

  /// <summary>The server names of a history file's records.</summary>
  private IEnumerable<string> ReadNames(string file) =>
    this.ReadRecords(file).Select(record => record.TryGetValue("ServerName", out string name) ? name : null);

  /// <summary>The records of a history file: each Record element's children by name.</summary>
  private IEnumerable<Dictionary<string, string>> ReadRecords(string file)
  {
    // Fragment conformance lets the file hold many top-level elements without a single root.
    var settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, CheckCharacters = false };
    using (XmlReader reader = XmlReader.Create(file, settings))
    {
      while (reader.ReadToFollowing("Record"))
      {
        var record = new Dictionary<string, string>();
        using (XmlReader fields = reader.ReadSubtree())
        {
          // The first Read lands on Record itself and the second on its first child.
          fields.Read();
          fields.Read();
          while (!fields.EOF)
          {
            // ReadElementContentAsString moves past the element, so only other nodes need an
            // explicit Read. A repeated child name keeps the last value.
            if (fields.NodeType == XmlNodeType.Element)
              record[fields.Name] = fields.ReadElementContentAsString();
            else
              fields.Read();
          }
        }
        // Records are yielded lazily, and the file stays open until the caller finishes or stops
        // enumerating.
        yield return record;
      }
    }
  }
}
