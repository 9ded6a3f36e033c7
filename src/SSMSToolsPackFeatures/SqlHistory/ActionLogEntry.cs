using System;
using System.Drawing;

namespace SSMSToolsPackFeatures.SqlHistory
{
    /// <summary>One executed query, as the history keeps it.</summary>
    internal sealed class ActionLogEntry
    {
        /// <summary>Who ran the query: the user's name.</summary>
        public string ActionLoggerIdentity;

        /// <summary>The caption of the query's window.</summary>
        public string Caption;

        public string ActionQuery;

        /// <summary>The machine, server and database the query ran on.</summary>
        public string ServerName;

        public string DatabaseName = "";

        public string ErrorDescription = "";

        public DateTime ExecutingTime;

        public DateTime ExecutedTime;

        /// <summary>True for a record of the execution's times only.</summary>
        public bool IsExecuting;

        /// <summary>The colour of the query window's strip.</summary>
        public Color TabColor;

        /// <summary>The query window's handle.</summary>
        public IntPtr WindowHandle;
    }
}
