/*
 * Builds a SQL change script for a server group on a background worker and opens it in a new query
 * window. SyncServerGroup creates the group and its ConnectionSettings, and these travel as the
 * worker's State into ExecuteDataSync. ExecuteDataSync fills an empty group from the connection's
 * database list. For each server it then loads the column list from information_schema, prunes it
 * by the group options, compares each row with the other loaded servers, and appends statements
 * for differing rows to one shared StringBuilder. On success State is replaced by a
 * ConnectionBuilder holding that script, which ShowDataSyncScript opens. Most methods sit in a
 * PostSharp aspect frame, where OnException decides between returning a default value and
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;
using SSMSToolsPackFeatures.Search;

#pragma warning disable CS1591

[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public partial class ReportBuilder : Quadruple
{
    /// <summary>
    /// Runs the whole sync on the worker and returns true only when the script was built to the
    /// end. On true, worker.State holds a ConnectionBuilder in place of the ConnectionSettings it
    /// came in with. A cancel at any check point returns false and leaves State untouched.
    /// </summary>
    private bool ExecuteDataSync(Triple worker)
    {
        // PostSharp aspect frame: the parameter is packed into an Arguments holder, OnEntry runs
        // before the body, OnException runs in the catch and OnExit runs in the finally. The
        // methods below that show the same frame follow this same order.
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<Triple>();
        __aspect_args.Arg0 = worker;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.ExecuteDataSyncAspect.OnEntry(__aspect_meargs);
        try
        {
            // SyncServerGroup sets State to the group's ConnectionSettings before starting the
            // worker. The as-cast gives null for any other State, and the first member access
            // below then throws into the aspect handler.
            ConnectionSettings settings = worker.State as ConnectionSettings;
            // IntConstants.Get(288) is only the initial capacity; the builder grows past it as
            // statements are appended.
            StringBuilder script = new StringBuilder(IntConstants.Get(288));
            // The two header lines are written first so they stay at the top of the script; the
            // no-change branch below clears them again.
            if (settings.IsEnabled)
            {
                script.AppendLine(StringLookup.Get(62822)).AppendLine(StringLookup.Get(62728));
            }

            // An empty group is filled once from GetServerNames. Each new server points back to
            // this group, so server.Group.Servers inside the loop is this same list, and its count
            // is the total used for progress.
            if (settings.Group.Servers.Count == 0)
            {
                foreach (string serverName in GetServerNames(settings.Group.ConnectionInfo))
                {
                    RegisteredServer newServer = new RegisteredServer { ServerName = serverName, Group = settings.Group };
                    settings.Group.Servers.Add(newServer);
                }
            }

            // One-based index of the server being worked on; it appears in the message and sets
            // the start percentage.
            int current = 1;
            // Latches to true once any server's PerformChanges returns true. A later false does
            // not reset it, so one server with changes is enough to keep the built script.
            bool hasChanges = false;
            foreach (RegisteredServer server in settings.Group.Servers)
            {
                // With no servers the loop body never runs, so this divisor is at least 1 whenever
                // it is used.
                int total = server.Group.Servers.Count;
                // Start-of-server percentage, using integer arithmetic on the servers finished so
                // far. For example, with 4 servers the third one reports 100 * 2 / 4 = 50. The
                // value never reaches 100 inside the loop, so the end reports completion.
                int progress = 100 * (current - 1) / total;
                // Message is assembled from lookup fragments around the server index, the server
                // count, the group name and the server name. The ProgressChanged handler in
                // SyncServerGroup shows it together with Status and the percentage.
                worker.Message = string.Concat(
                    StringLookup.Get(62886), current.ToString(),
                    StringLookup.Get(62903), settings.Group.Servers.Count.ToString(),
                    StringLookup.Get(62901), settings.Group.GroupName,
                    StringLookup.Get(62856), server.ServerName,
                    StringLookup.Get(62860));
                worker.Status = StringLookup.Get(62942);
                // Progress is reported before the cancel check, so the status bar has already
                // shown which server was reached even when the run stops here.
                worker.ReportProgress(progress);
                if (worker.CancellationPending)
                {
                    return false;
                }

                // Loads the server's column data on first use and prunes it by the group options.
                // It must run before PerformChanges, which reads server.Data without a null check.
                FilterChangesDataTables(server, worker);
                // The start percentage is passed on so PerformChanges can add, row by row, its
                // share of this server's slot.
                if (PerformChanges(server, script, worker, progress))
                {
                    hasChanges = true;
                }

                // A cancel raised during PerformChanges is seen here, and the run stops before the
                // next server starts.
                if (worker.CancellationPending)
                {
                    return false;
                }

                current += 1;
            }

            // The builder is created before the last cancel check; on a cancel it is dropped and
            // State keeps the ConnectionSettings.
            ConnectionBuilder builder = new ConnectionBuilder { ConnectionInfo = settings.Group.ConnectionInfo };
            if (worker.CancellationPending)
            {
                return false;
            }

            if (hasChanges)
            {
                // The cut is by length only; the text at the end is not compared with the
                // fragment. For example, a 3-character fragment with a two-character
                // Environment.NewLine removes the last 5 characters. The statements appended last
                // must therefore end with exactly that fragment and a newline.
                int trailLength = string.Concat(StringLookup.Get(62850), Environment.NewLine).Length;
                script.Remove(script.Length - trailLength, trailLength);
                builder.Buffer = script;
            }
            else
            {
                // Nothing to run: the header lines from above are discarded, and the script
                // becomes the single line from AppendGoLineToSqlScript.
                script.Clear();
                // Target label: with two or more servers it stays this lookup value, and with none
                // it becomes another. With exactly one it is that server's name, so a group
                // holding only db1 gives db1.
                string target = StringLookup.Get(62879);
                if (settings.Group.Servers.Count == 0)
                {
                    target = StringLookup.Get(62565);
                }
                else if (settings.Group.Servers.Count == 1)
                {
                    target = settings.Group.Servers[0].ServerName;
                }

                // settings.Name was set to the group name in SyncServerGroup.
                AppendGoLineToSqlScript(settings.Name, target, script);
                builder.Buffer = script;
            }

            // Both branches end with one more blank line.
            builder.Buffer.AppendLine();
            // ShowDataSyncScript casts State straight to ConnectionBuilder, so this swap has to
            // stay on the path that returns true.
            worker.State = builder;
            worker.ReportProgress(100);
            return true;
        }
        catch (global::System.Exception __aspect_exception)
        {
            // OnException sets FlowBehavior. Continue and Return swallow the exception and report
            // false, the same result as a cancel. ThrowException throws whatever exception the
            // aspect left in the args, starting a new stack trace. Any other value rethrows the
            // original exception with its stack intact.
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.ExecuteDataSyncAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return false;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            // Runs on every exit, including the early returns on cancel and the rethrows.
            MethodCacheHolder62.ExecuteDataSyncAspect.OnExit(__aspect_meargs);
        }
    }

    private void FilterChangesDataTables(RegisteredServer server, Triple worker)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<RegisteredServer, Triple>();
        __aspect_args.Arg0 = server;
        __aspect_args.Arg1 = worker;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.FilterChangesDataTablesAspect.OnEntry(__aspect_meargs);
        try
        {
            // Checked before the possibly slow database read in LoadServerData.
            if (worker.CancellationPending)
            {
                return;
            }

            // Data is kept on the server object, so each server's columns are read once and stay
            // loaded for GetRowChanges of the servers handled after it.
            if (server.Data == null)
            {
                server.Data = LoadServerData(worker, server.Group.ConnectionInfo, server.ServerName, server.DisplayName, server.Details, server.Group.Options.IncludeUnchanged);
            }

            // With FilterChanges off, the loaded data is compared without pruning.
            if (!server.Group.Options.FilterChanges)
            {
                return;
            }

            // Exactly one filter runs: FilterDataTable for groups of two or more servers,
            // FilterDeletedDataTable for a single server.
            if (server.Group.Servers.Count > 1)
            {
                FilterDataTable(server);
                return;
            }

            FilterDeletedDataTable(server);
        }
        catch (global::System.Exception __aspect_exception)
        {
            // A swallowed exception leaves server.Data as loaded or partly pruned, and
            // ExecuteDataSync goes on to PerformChanges with it.
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.FilterChangesDataTablesAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.FilterChangesDataTablesAspect.OnExit(__aspect_meargs);
        }
    }

    private void FilterDataTable(RegisteredServer server)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<RegisteredServer>();
        __aspect_args.Arg0 = server;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.FilterDataTableAspect.OnEntry(__aspect_meargs);
        try
        {
            // Both tables are looked up by name. The DataTableCollection indexer gives null for a
            // missing name, and the first use then throws into the aspect handler.
            DataTable master = server.Data.Tables[StringLookup.Get(62536)];
            DataTable details = server.Data.Tables[StringLookup.Get(62529)];
            // Walks backward so that RemoveAt(index) only shifts rows that were already visited.
            for (int index = master.Rows.Count - 1; index >= 0; index -= 1)
            {
                DataRow row = master.Rows[index];
                // A row whose status column, read as a string, equals this lookup value is dropped
                // with its child rows unless IncludeUnchanged is set. With IncludeUnchanged set,
                // it falls through to the change-type filter below.
                if (row[StringLookup.Get(62553)].ToString() == StringLookup.Get(62549))
                {
                    if (!server.Group.Options.IncludeUnchanged)
                    {
                        // Children are removed before their parent. GetChildRows throws
                        // ArgumentException if the data set has no relation of this name.
                        foreach (DataRow child in row.GetChildRows(StringLookup.Get(62504)))
                        {
                            details.Rows.Remove(child);
                        }

                        master.Rows.RemoveAt(index);
                        continue;
                    }
                }

                // Type filtering is skipped when ChangeTypes, taken as an int, equals this
                // constant.
                if (Convert.ToInt32(server.Group.Options.ChangeTypes) != IntConstants.Get(190))
                {
                    Enum changeTypes = server.Group.Options.ChangeTypes;
                    DataRow[] children = row.GetChildRows(StringLookup.Get(62504));
                    int removed = 0;
                    foreach (DataRow child in children)
                    {
                        // Each child's type code is turned into a value of the options' enum type,
                        // and the child is kept only if HasFlag finds that value set. For example,
                        // with options A|C a child of type B is removed and one of type C is kept.
                        // A code of 0 is always kept, because HasFlag of a zero value is true.
                        int changeType = Convert.ToInt32(child[StringLookup.Get(62520)]);
                        if (!changeTypes.HasFlag((Enum)Enum.ToObject(changeTypes.GetType(), changeType)))
                        {
                            details.Rows.Remove(child);
                            removed += 1;
                        }
                    }

                    // The parent goes when every child was removed, and also when it had no
                    // children, since 0 equals an empty array's length.
                    if (removed == children.Length)
                    {
                        master.Rows.RemoveAt(index);
                    }
                }
            }

            // Commits the data set, leaving the remaining rows, including those added by
            // LoadServerData, in the Unchanged state.
            server.Data.AcceptChanges();
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.FilterDataTableAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    // A swallowed exception leaves the tables partly pruned and without the
                    // AcceptChanges call.
                    __aspect_meargs.Exception = null;
                    return;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.FilterDataTableAspect.OnExit(__aspect_meargs);
        }
    }

    private void FilterDeletedDataTable(RegisteredServer server)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<RegisteredServer>();
        __aspect_args.Arg0 = server;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.FilterDeletedDataTableAspect.OnEntry(__aspect_meargs);
        try
        {
            DataTable master = server.Data.Tables[StringLookup.Get(62472)];
            DataTable details = server.Data.Tables[StringLookup.Get(62465)];
            for (int index = master.Rows.Count - 1; index >= 0; index -= 1)
            {
                DataRow row = master.Rows[index];
                // Children are fetched before the branch because both branches remove from them.
                DataRow[] children = row.GetChildRows(StringLookup.Get(62489));
                // A parent flagged true keeps only its children also flagged true, and goes when
                // none are left. A parent flagged false goes with all its children. For example, a
                // true parent with children true, false, false loses two children and stays. A
                // DBNull flag makes Convert.ToBoolean throw InvalidCastException.
                if (Convert.ToBoolean(row[StringLookup.Get(62697)]))
                {
                    int removed = 0;
                    foreach (DataRow child in children)
                    {
                        if (!Convert.ToBoolean(child[StringLookup.Get(62697)]))
                        {
                            details.Rows.Remove(child);
                            removed += 1;
                        }
                    }

                    if (removed == children.Length)
                    {
                        master.Rows.RemoveAt(index);
                    }
                }
                else
                {
                    foreach (DataRow child in children)
                    {
                        details.Rows.Remove(child);
                    }

                    master.Rows.RemoveAt(index);
                }
            }

            // Same commit as in FilterDataTable, done after all removals.
            server.Data.AcceptChanges();
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.FilterDeletedDataTableAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.FilterDeletedDataTableAspect.OnExit(__aspect_meargs);
        }
    }

    private bool PerformChanges(RegisteredServer server, StringBuilder sqlsb, Triple worker, int progress)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<RegisteredServer, StringBuilder, Triple, int>();
        __aspect_args.Arg0 = server;
        __aspect_args.Arg1 = sqlsb;
        __aspect_args.Arg2 = worker;
        __aspect_args.Arg3 = progress;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.PerformChangesAspect.OnEntry(__aspect_meargs);
        try
        {
            if (worker.CancellationPending)
            {
                return false;
            }

            // The row count is read once. GetRowChanges only copies rows into a clone, so this
            // table does not change while it is enumerated.
            int rowCount = server.Data.Tables[StringLookup.Get(62701)].Rows.Count;
            int processed = 0;
            bool hasChanges = false;
            foreach (DataRow row in server.Data.Tables[StringLookup.Get(62701)].Rows)
            {
                if (worker.CancellationPending)
                {
                    return false;
                }

                processed += 1;
                // Integer arithmetic, left to right: the server's slot of 100 / count is scaled by
                // the rows done. For example, with 3 servers and 10 rows, row 5 gives 100 / 3 =
                // 33, then 33 * 5 = 165, then 165 / 10 = 16. Neither divisor is zero here, because
                // the server is in its own group and the loop only runs when there are rows.
                int percent = 100 / server.Group.Servers.Count * processed / rowCount;
                worker.ReportProgress(progress + percent);
                // Returns either an empty clone or a one-row table holding this row.
                DataTable changes = GetRowChanges(server, row, worker, processed, rowCount);
                if (changes != null && changes.Rows.Count > 0)
                {
                    // Each call overwrites hasChanges, so the value returned is that of the last
                    // row that had changes. PerformUpdateImport gives false only when its aspect
                    // swallows an exception.
                    hasChanges = PerformUpdateImport(server, changes, sqlsb);
                }

                if (worker.CancellationPending)
                {
                    return false;
                }
            }

            return hasChanges;
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.PerformChangesAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    // A swallowed exception counts as no changes for this server, while statements
                    // already appended stay in the script.
                    return false;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.PerformChangesAspect.OnExit(__aspect_meargs);
        }
    }

    private string MakeUpdatingImportString(string fromTable, string updateToColumn, string DBName, string importTable, bool colSync, System.Collections.Generic.IList<DataRow> coldata)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<string, string, string, string, bool, IList<DataRow>>();
        __aspect_args.Arg0 = fromTable;
        __aspect_args.Arg1 = updateToColumn;
        __aspect_args.Arg2 = DBName;
        __aspect_args.Arg3 = importTable;
        __aspect_args.Arg4 = colSync;
        __aspect_args.Arg5 = coldata;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.MakeUpdatingImportStringAspect.OnEntry(__aspect_meargs);
        try
        {
            // Script template: the database and import table names each appear twice, once after
            // one lookup fragment is replaced by another and once as given. colSync picks between
            // two fragments, and the Replace calls further down fill placeholders in the template.
            string script = string.Concat(new string[]
            {
                StringLookup.Get(64352),
                DBName.Replace(StringLookup.Get(64382), StringLookup.Get(64380)),
                StringLookup.Get(64369),
                importTable.Replace(StringLookup.Get(64382), StringLookup.Get(64380)),
                StringLookup.Get(64324),
                colSync ? StringLookup.Get(64300) : StringLookup.Get(64297),
                StringLookup.Get(64294),
                updateToColumn,
                StringLookup.Get(64498),
                DBName,
                StringLookup.Get(64498),
                importTable,
                StringLookup.Get(64502)
            });

            // Two lists are built in step, one entry per column: selectList for the select part
            // and convertList for the converted values only.
            StringBuilder selectList = new StringBuilder(IntConstants.Get(288));
            StringBuilder convertList = new StringBuilder(IntConstants.Get(288));
            // columnList gets every column wrapped by two fragments and needs no trimming.
            string columnList = "";
            foreach (DataRow row in coldata)
            {
                // The type code picks how the column and fromTable are wrapped. Date, Image and
                // Text get their own fragments, as do the codes GetColumnType returns for real
                // (IntConstants 43) and for float (IntConstants 30, shared with Number). A code
                // matching none leaves converted empty, yet the column is still added to all three
                // lists.
                int colType = Convert.ToInt32(row[StringLookup.Get(64468)]);
                string colName = row[StringLookup.Get(64420)].ToString();
                columnList = string.Concat(columnList, StringLookup.Get(64101), colName, StringLookup.Get(64122));
                string converted = "";
                if (colType == (int)ChangeTypes.Date)
                {
                    converted = string.Concat(StringLookup.Get(64432), colName, StringLookup.Get(64410), fromTable, StringLookup.Get(64107));
                }
                else if (colType == (int)ChangeTypes.Image)
                {
                    converted = string.Concat(StringLookup.Get(64432), colName, StringLookup.Get(64120), fromTable, StringLookup.Get(64107));
                }
                else if (colType == IntConstants.Get(43))
                {
                    converted = string.Concat(StringLookup.Get(64117), colName, StringLookup.Get(64120), fromTable, StringLookup.Get(64107));
                }
                else if (colType == (int)ChangeTypes.Text)
                {
                    converted = string.Concat(StringLookup.Get(64093), colName, StringLookup.Get(64120), fromTable, StringLookup.Get(64107));
                }
                else if (colType == IntConstants.Get(30) || colType == (int)ChangeTypes.Number)
                {
                    converted = string.Concat(StringLookup.Get(64038), colName, StringLookup.Get(64036), fromTable, StringLookup.Get(64107));
                }

                // Each select entry ends with a suffix; the trim below removes the last character
                // of that suffix after the final column.
                selectList.Append(StringLookup.Get(64050)).Append(converted).Append(StringLookup.Get(64003)).Append(colName).Append(StringLookup.Get(64235));
                convertList.Append(converted).Append(StringLookup.Get(64232));
            }

            // Trims the trailing separator from convertList and a single character from
            // selectList. With no coldata rows selectList is empty, so Remove gets a start of -1
            // and throws ArgumentOutOfRangeException into the aspect handler.
            int separatorLength = StringLookup.Get(64232).Length;
            convertList.Remove(convertList.Length - separatorLength, separatorLength);
            selectList.Remove(selectList.Length - 1, 1);
            // string.Replace changes every occurrence, so a placeholder used twice in the template
            // gets the same list twice.
            script = script.Replace(StringLookup.Get(64236), columnList).Replace(StringLookup.Get(64250), selectList.ToString()).Replace(StringLookup.Get(64243), convertList.ToString());
            // A fourth placeholder gets one of two fragments, depending on whether fromTable
            // contains a given fragment.
            if (fromTable.Contains(StringLookup.Get(64203)))
            {
                script = script.Replace(StringLookup.Get(64200), StringLookup.Get(64219));
            }
            else
            {
                script = script.Replace(StringLookup.Get(64200), StringLookup.Get(64215));
            }

            return script;
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.MakeUpdatingImportStringAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    // Callers get null when the aspect swallows an exception.
                    return null;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.MakeUpdatingImportStringAspect.OnExit(__aspect_meargs);
        }
    }

    private DataTable CreateIdTable(DataTable dt)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<DataTable>();
        __aspect_args.Arg0 = dt;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.CreateIdTableAspect.OnEntry(__aspect_meargs);
        try
        {
            // Six columns; three of these names and the date column name are also read from the
            // input table's first row below.
            DataTable idTable = new DataTable();
            idTable.Columns.Add(StringLookup.Get(64139), typeof(string));
            idTable.Columns.Add(StringLookup.Get(64190), typeof(string));
            idTable.Columns.Add(StringLookup.Get(64134), typeof(string));
            idTable.Columns.Add(StringLookup.Get(64161), typeof(string));
            idTable.Columns.Add(StringLookup.Get(64213), typeof(long));
            idTable.Columns.Add(StringLookup.Get(64147), typeof(DateTime));

            // The first four columns of dt are treated as fixed ones and every later column as an
            // id column. With columns a, b, c, d, x, y, only x and y are examined.
            List<DataColumn> idColumns = dt.Columns.OfType<DataColumn>().Skip(4).ToList();
            // Only the first row is read; an input table with no rows throws
            // IndexOutOfRangeException.
            DataRow first = dt.Rows[0];
            foreach (DataColumn column in idColumns)
            {
                // Id columns holding DBNull or 0 are left out, so the result has one row per
                // non-zero id. For example, x = 5 and y = 0 give one row with column name x and
                // value 5. A value Convert.ToInt64 cannot handle throws.
                if (first[column] != DBNull.Value && Convert.ToInt64(first[column]) != 0L)
                {
                    idTable.Rows.Add(
                        first[StringLookup.Get(64139)],
                        first[StringLookup.Get(64190)],
                        first[StringLookup.Get(64134)],
                        column.ColumnName,
                        first[column],
                        first[StringLookup.Get(64147)]);
                }
            }

            return idTable;
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.CreateIdTableAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return null;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.CreateIdTableAspect.OnExit(__aspect_meargs);
        }
    }

    private bool PerformUpdateImport(RegisteredServer server, DataTable changes, StringBuilder sqlsb)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<RegisteredServer, DataTable, StringBuilder>();
        __aspect_args.Arg0 = server;
        __aspect_args.Arg1 = changes;
        __aspect_args.Arg2 = sqlsb;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.PerformUpdateImportAspect.OnEntry(__aspect_meargs);
        try
        {
            // Options are read once per call, so every change row uses the same target table,
            // column and update flag.
            string table = server.Group.Options.TargetTable;
            string column = server.Group.Options.TargetColumn;
            bool updateTarget = server.Group.Options.UpdateTarget;
            foreach (DataRow row in changes.Rows)
            {
                // Each change row starts with a line carrying the table, the server name, five of
                // its values and its date formatted by a lookup pattern. The unboxing cast needs
                // that date cell to hold a DateTime; DBNull throws InvalidCastException.
                sqlsb.Append(StringLookup.Get(63848)).Append(table)
                    .Append(StringLookup.Get(63846)).Append(server.ServerName)
                    .Append(StringLookup.Get(63818)).Append(row[StringLookup.Get(63836)].ToString())
                    .Append(StringLookup.Get(63791)).Append(row[StringLookup.Get(63793)].ToString())
                    .Append(StringLookup.Get(63758)).Append(row[StringLookup.Get(63762)].ToString())
                    .Append(StringLookup.Get(63983)).Append(row[StringLookup.Get(63987)].ToString())
                    .Append(StringLookup.Get(63944)).Append(row[StringLookup.Get(63966)].ToString())
                    .Append(StringLookup.Get(63914))
                    .Append(((DateTime)row[StringLookup.Get(63924)]).ToString(StringLookup.Get(63873)))
                    .Append(StringLookup.Get(63593));

                // A negative value in this column takes the short path for the row. It gets a
                // fixed block, one more line when UpdateTarget is set, a closing fragment, and
                // nothing else.
                if (Convert.ToInt64(row[StringLookup.Get(63966)]) < 0)
                {
                    sqlsb.Append(StringLookup.Get(65332));
                    if (updateTarget)
                    {
                        sqlsb.AppendLine(StringLookup.Get(65302));
                    }

                    sqlsb.Append(StringLookup.Get(65484));
                    continue;
                }

                // Whether the target table name contains this fragment decides the line endings of
                // both statements below.
                bool qualified = table.Contains(StringLookup.Get(63614));
                // First statement: the server name and three row values, then the target table
                // with one lookup fragment replaced by another. Its ending also depends on
                // UpdateTarget.
                sqlsb.Append(StringLookup.Get(63603)).Append(server.ServerName)
                    .Append(StringLookup.Get(63555)).Append(row[StringLookup.Get(63836)].ToString())
                    .Append(StringLookup.Get(63555)).Append(row[StringLookup.Get(63793)].ToString())
                    .Append(StringLookup.Get(63559)).Append(row[StringLookup.Get(63987)].ToString())
                    .Append(StringLookup.Get(63581)).Append(table.Replace(StringLookup.Get(63530), StringLookup.Get(63528)))
                    .AppendLine(string.Concat(qualified ? StringLookup.Get(63533) : StringLookup.Get(65377), updateTarget ? StringLookup.Get(63723) : StringLookup.Get(63518)));

                // Without UpdateTarget, each row gets only the first statement.
                if (!updateTarget)
                {
                    continue;
                }

                // Second statement: uses the row's column-name value three times and TargetColumn
                // once.
                string columnName = row[StringLookup.Get(63987)].ToString();
                sqlsb.Append(StringLookup.Get(63720)).Append(server.ServerName)
                    .Append(StringLookup.Get(63555)).Append(row[StringLookup.Get(63836)].ToString())
                    .Append(StringLookup.Get(63555)).Append(row[StringLookup.Get(63793)].ToString())
                    .Append(StringLookup.Get(63718)).Append(columnName)
                    .Append(StringLookup.Get(63742))
                    .Append(StringLookup.Get(63729)).Append(columnName)
                    .Append(StringLookup.Get(63695)).Append(column)
                    .Append(StringLookup.Get(63681))
                    .Append(StringLookup.Get(63700)).Append(columnName)
                    .Append(StringLookup.Get(63581)).Append(table.Replace(StringLookup.Get(63530), StringLookup.Get(63528)))
                    .AppendLine(qualified ? StringLookup.Get(63651) : StringLookup.Get(65344));
            }

            // Returns true even for an empty table; PerformChanges only calls this with at least
            // one row.
            return true;
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.PerformUpdateImportAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    // This false is what PerformChanges stores as the server's hasChanges.
                    return false;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.PerformUpdateImportAspect.OnExit(__aspect_meargs);
        }
    }

    private void AppendGoLineToSqlScript(string outputText, string database, System.Text.StringBuilder script)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<string, string, StringBuilder>();
        __aspect_args.Arg0 = outputText;
        __aspect_args.Arg1 = database;
        __aspect_args.Arg2 = script;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.AppendGoLineToSqlScriptAspect.OnEntry(__aspect_meargs);
        try
        {
            // One line built from outputText, the target, four fragment pairs each led by the same
            // fragment, and the literal -1. The line ends with the local time formatted by a
            // lookup pattern, so its text differs between runs.
            script.Append(StringLookup.Get(65496)).Append(outputText)
                .Append(StringLookup.Get(65494)).Append(database)
                .Append(StringLookup.Get(65466))
                .Append(StringLookup.Get(65420)).Append(StringLookup.Get(65408))
                .Append(StringLookup.Get(65420)).Append(StringLookup.Get(65130))
                .Append(StringLookup.Get(65420)).Append(StringLookup.Get(65150))
                .Append(StringLookup.Get(65420)).Append(StringLookup.Get(65090))
                .Append(-1)
                .Append(StringLookup.Get(65104))
                .Append(DateTime.Now.ToString(StringLookup.Get(65077)))
                .AppendLine(StringLookup.Get(65053));
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.AppendGoLineToSqlScriptAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.AppendGoLineToSqlScriptAspect.OnExit(__aspect_meargs);
        }
    }

    private int GetColumnType(string fullName)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<string>();
        __aspect_args.Arg0 = fullName;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.GetColumnTypeAspect.OnEntry(__aspect_meargs);
        try
        {
            // Substring tests, case-insensitive, in a fixed order; the first match wins. For
            // example, bigint and smallmoney give Number, and nvarchar and ntext give Text.
            // Likewise datetime2 and timestamp give Date, while float and real give their
            // IntConstants codes.
            if (fullName.IndexOf("int", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("money", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("numeric", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return (int)ChangeTypes.Number;
            }

            if (fullName.IndexOf("bit", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("char", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("text", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("nchar", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("varchar", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("nvarchar", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return (int)ChangeTypes.Text;
            }

            if (fullName.IndexOf("date", System.StringComparison.OrdinalIgnoreCase) >= 0 || fullName.IndexOf("time", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return (int)ChangeTypes.Date;
            }

            if (fullName.IndexOf("image", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return (int)ChangeTypes.Image;
            }

            if (fullName.IndexOf("float", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return IntConstants.Get(30);
            }

            if (fullName.IndexOf("real", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return IntConstants.Get(43);
            }

            // Anything else, such as varbinary or xml, also counts as Number.
            return (int)ChangeTypes.Number;
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.GetColumnTypeAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    // A swallowed exception, such as one from a null name, yields 0.
                    return 0;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.GetColumnTypeAspect.OnExit(__aspect_meargs);
        }
    }

    private string MakeSearchPattern(string value, Link position)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<string, Link>();
        __aspect_args.Arg0 = value;
        __aspect_args.Arg1 = position;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.MakeSearchPatternAspect.OnEntry(__aspect_meargs);
        try
        {
            // The two replacements run before the wrapping, so fragments added for the position
            // are not themselves rewritten. The second replaced fragment is the same one used for
            // the wrapping.
            value = value.Replace(StringLookup.Get(1948), StringLookup.Get(1938)).Replace(StringLookup.Get(1943), StringLookup.Get(1941));
            // position as an int: 5 wraps both ends, 3 appends, 4 prepends, and any other value
            // leaves the replaced text as it is. For example, abc with 5 becomes the fragment,
            // then abc, then the fragment.
            if ((int)position == 5)
            {
                value = string.Concat(StringLookup.Get(1943), value, StringLookup.Get(1943));
            }
            else if ((int)position == 3)
            {
                value += StringLookup.Get(1943);
            }
            else if ((int)position == 4)
            {
                value = string.Concat(StringLookup.Get(1943), value);
            }

            return value;
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.MakeSearchPatternAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return null;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.MakeSearchPatternAspect.OnExit(__aspect_meargs);
        }
    }

    private DataTable GetTableScriptTable()
    {
        global::PostSharp.Aspects.Arguments __aspect_args = global::PostSharp.Aspects.Arguments.Empty;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.GetTableScriptTableAspect.OnEntry(__aspect_meargs);
        try
        {
            // A new, unnamed table with seven columns on each call. LoadServerData fills it in
            // this column order, with six values from each information_schema row plus a
            // ChangeDate.
            return new DataTable
            {
                Columns =
    {
        { "Database", typeof (string) },
        { "Owner", typeof (string) },
        { "Table", typeof (string) },
        { "Column", typeof (string) },
        { "type", typeof (string) },
        { "colid", typeof (long) },
        { "ChangeDate", typeof (DateTime) }
    }
            };
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.GetTableScriptTableAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return null;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.GetTableScriptTableAspect.OnExit(__aspect_meargs);
        }
    }

    private string GetExceptionMessage(System.Exception ex)
    {
        var __aspect_args = new global::PostSharp.Aspects.Internals.Arguments<Exception>();
        __aspect_args.Arg0 = ex;
        var __aspect_meargs = new global::PostSharp.Aspects.MethodExecutionArgs(null, __aspect_args);
        MethodCacheHolder62.GetExceptionMessageAspect.OnEntry(__aspect_meargs);
        try
        {
            // Walks the InnerException chain from outer to inner, one line per exception. CRLF
            // inside a message becomes a space so each message keeps to one line. For example,
            // outer A with inner B gives A, newline, B, newline, and a null ex returns an empty
            // string.
            string message = "";
            while (ex != null)
            {
                message += ex.Message.Replace("\r\n", " ") + Environment.NewLine;
                ex = ex.InnerException;
            }

            return message;
        }
        catch (global::System.Exception __aspect_exception)
        {
            __aspect_meargs.Exception = __aspect_exception;
            MethodCacheHolder62.GetExceptionMessageAspect.OnException(__aspect_meargs);
            switch (__aspect_meargs.FlowBehavior)
            {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    __aspect_meargs.Exception = null;
                    return null;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw __aspect_meargs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder62.GetExceptionMessageAspect.OnExit(__aspect_meargs);
        }
    }

    /// <summary>
    /// Runs once, before the first instance or static member use, so Initialize has been called
    /// before any wrapped method reaches OnEntry.
    /// </summary>
    static ReportBuilder()
    {
        MethodCacheHolder62.Initialize();
    }

    /// <summary>
    /// The worker of the last SyncServerGroup call, kept for CancelSyncServerGroup. A new call
    /// replaces it without cancelling the one before.
    /// </summary>
    private Triple syncWorker;

    /// <summary>
    /// Builds, in the background, the change script of the current connection's server group
    /// (LastSelectedGroup, else the server's name); the status bar shows its progress.
    /// </summary>
    private bool SyncServerGroup()
    {
        // The group is built from the IDE's current connection. That connection info reaches
        // GetServerNames, LoadServerData and the opened window.
        UIConnectionInfo connection = this.Host.Ide.CurrentConnection;
        string groupName = RunScriptOnMultipleTargetsSettings.GetInstance().LastSelectedGroup;
        // An empty LastSelectedGroup falls back to the connection's server name, and Options
        // starts from a fresh GroupOptions.
        var group = new ServerGroup { GroupName = groupName == "" ? connection.ServerName : groupName, ConnectionInfo = connection, Options = new GroupOptions() };
        // The settings and the group reference each other, so ExecuteDataSync reaches the group,
        // its servers and its options through State.
        group.Settings = new ConnectionSettings { Name = group.GroupName, Group = group };
        // ExecuteDataSync does the work on State. ShowDataSyncScript casts State to
        // ConnectionBuilder, which only holds once ExecuteDataSync has returned true.
        this.syncWorker = new Triple(this.ExecuteDataSync, this.ShowDataSyncScript) { State = group.Settings };
        this.syncWorker.ProgressChanged += (sender, e) =>
        {
            // The status bar item is found by key, or else added and then named. Later progress
            // events therefore reuse one item, and the completion handler can remove it by the
            // same key.
            ToolStripItem progress = this.Host.Shell.StatusBar.Items[nameof(SyncServerGroup)] ?? this.Host.Shell.StatusBar.Items.Add("");
            progress.Name = nameof(SyncServerGroup);
            progress.Text = this.syncWorker.Message + " " + this.syncWorker.Status + " " + e.ProgressPercentage + "%";
        };
        this.syncWorker.RunWorkerCompleted += (sender, e) => this.Host.Shell.StatusBar.Items.RemoveByKey(nameof(SyncServerGroup));
        // Starts the work and returns true without waiting for its result.
        this.syncWorker.RunWorkerAsync();
        return true;
    }

    private bool CancelSyncServerGroup()
    {
        // A no-op before the first sync. Otherwise it only requests a stop, which ExecuteDataSync
        // and its helpers see through CancellationPending at their check points.
        this.syncWorker?.CancelAsync();
        return true;
    }

    /// <summary>
    /// Opens the built script in a new query window on the group's connection.
    /// </summary>
    private bool ShowDataSyncScript(Triple worker)
    {
        // A direct cast, so a State still holding ConnectionSettings throws InvalidCastException.
        ConnectionBuilder builder = (ConnectionBuilder)worker.State;
        this.Host.Ide.OpenNewWindow(builder.ConnectionInfo, builder.Buffer.ToString());
        return true;
    }

    /// <summary>
    /// The group's registered servers here: the chosen databases (DBSaves) of the connection's
    /// server, or all of them when none is chosen.
    /// </summary>
    private IEnumerable<string> GetServerNames(UIConnectionInfo connectionInfo)
    {
        // Only names chosen in the settings that also appear in this list are kept, in saved
        // order. For example, saved x, a against databases a, b gives a, and saved x alone gives
        // all databases.
        IList<string> databases = RunScriptOnMultipleTargetsStartup.GetDatabases(connectionInfo);
        List<string> chosen = RunScriptOnMultipleTargetsSettings.GetInstance().DBSaves.Cast<string>().Where(databases.Contains).ToList();
        return chosen.Count > 0 ? chosen : databases;
    }

    /// <summary>
    /// A server's data: the columns of its tables, in the table-script table.
    /// </summary>
    private DataSet LoadServerData(Triple worker, UIConnectionInfo connectionInfo, string serverName, string displayName, string details, bool includeUnchanged)
    {
        // The data set is named by displayName, or by serverName when displayName is null.
        var data = new DataSet(displayName ?? serverName);
        DataTable columns = this.GetTableScriptTable();
        data.Tables.Add(columns);
        // Status shows this name while the query runs.
        worker.Status = serverName;
        // The connection is made for serverName through OnDatabase, and both the connection and
        // the command are disposed when the block ends.
        using (DbConnection connection = UIConnectionInfoUtil.GetConnection(RunScriptOnMultipleTargetsStartup.OnDatabase(connectionInfo, serverName)))
        using (DbCommand command = connection.CreateCommand())
        {
            connection.Open();
            // A fixed query with no parameters that returns one row per column listed in
            // information_schema.columns on that connection.
            command.CommandText = "SELECT table_catalog, table_schema, table_name, column_name, data_type, ordinal_position FROM information_schema.columns";
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    columns.Rows.Add(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), Convert.ToInt64(reader.GetValue(5)), DateTime.Now);
            }
        }
        return data;
    }

    /// <summary>
    /// The row, as a change, when another server of the group holds no row with its values (its
    /// date aside); else an empty table.
    /// </summary>
    private DataTable GetRowChanges(RegisteredServer server, DataRow row, Triple worker, int processed, int rowCount)
    {
        // Status shows the server and the rows done so far, such as db1 3/40.
        worker.Status = server.ServerName + " " + processed + "/" + rowCount;
        // Clone copies the schema only, so the result starts empty with the same columns.
        DataTable changes = row.Table.Clone();
        // All columns but the last (ChangeDate) are compared, by position. With the seven columns
        // of the table-script table, that means the first six.
        int compared = row.Table.Columns.Count - 1;
        // Servers still without Data are skipped, so a server is compared only with servers loaded
        // before it. In a first pass, the first server meets no other and reports no change. A row
        // counts as changed when some other server's table of the same name has no row with equal
        // leading values, compared cell by cell with Equals.
        bool changed = server.Group.Servers.Where(other => other != server && other.Data != null)
            .Any(other => !other.Data.Tables[row.Table.TableName].Rows.Cast<DataRow>()
                .Any(otherRow => otherRow.ItemArray.Take(compared).SequenceEqual(row.ItemArray.Take(compared))));
        if (changed)
            changes.ImportRow(row);
        return changes;
    }
}

