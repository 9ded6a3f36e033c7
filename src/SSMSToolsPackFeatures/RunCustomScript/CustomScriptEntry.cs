/*
 * Builds one custom-script entry from the settings store, looked up by script name. The
 * constructor finds the name's index in ScriptNames and Load reads the same index from the
 * parallel RunScript, External, ScriptNodes, ScriptSQL and ScriptPosition lists, parsing each text
 * value with a fallback default. Load also adds missing position values to the settings. The
 * getters and setters then work only on the in-memory fields. GetScriptSql returns the SQL with a
 * looked-up separator turned into the platform line break.
 */
namespace SSMSToolsPackFeatures.RunCustomScript
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hidden from COM; an entry is one script's settings held as typed fields.
    /// </summary>
    [ComVisible(false)]
    internal sealed class CustomScriptEntry
    {
        private string scriptName;
        private string scriptSql;
        private bool external;
        private bool runScript;
        /// <summary>
        /// Parsed as a long from stored text; 0 when the text does not parse.
        /// </summary>
        private long scriptNodes;
        private int position;

        public CustomScriptEntry(string itemName)
        {
            // When the name is not in ScriptNames, IndexOf gives -1 and Load changes nothing. The
            // entry then keeps this name, runScript true, external false, empty SQL and position
            // 0.
            this.scriptName = string.Empty;
            this.scriptSql = string.Empty;
            this.runScript = true;
            this.scriptName = itemName;
            this.Load(RunCustomScriptSettings.Instance().ScriptNames.IndexOf(itemName));
        }

        /// <summary>
        /// Loads nothing unless index is valid in all five parallel lists, so a short list leaves
        /// every default in place.
        /// </summary>
        private void Load(int index)
        {
            if ((index >= 0) && ((RunCustomScriptSettings.Instance().ScriptNames.Count > index) && ((RunCustomScriptSettings.Instance().RunScript.Count > index) && ((RunCustomScriptSettings.Instance().External.Count > index) && ((RunCustomScriptSettings.Instance().ScriptNodes.Count > index) && (RunCustomScriptSettings.Instance().ScriptSQL.Count > index))))))
            {
                this.scriptName = RunCustomScriptSettings.Instance().ScriptNames[index];
                // Text that does not parse as a boolean falls back to true, so a bad value still
                // runs the script.
                if (!bool.TryParse(RunCustomScriptSettings.Instance().RunScript[index], out this.runScript))
                {
                    this.runScript = true;
                }
                if (!bool.TryParse(RunCustomScriptSettings.Instance().External[index], out this.external))
                {
                    this.external = false;
                }
                if (!long.TryParse(RunCustomScriptSettings.Instance().ScriptNodes[index], out this.scriptNodes))
                {
                    this.scriptNodes = 0;
                }
                this.scriptSql = RunCustomScriptSettings.Instance().ScriptSQL[index];
                // Only entries whose position list is shorter than the other lists get a new
                // position; the list is filled up to this index, each new position one past the
                // highest.
                while (index >= RunCustomScriptSettings.Instance().ScriptPosition.Count)
                {
                    // Text that does not parse counts as 0. Example: stored positions "2" and "5",
                    // index 3: "6" then "7" are added.
                    IEnumerable<string> storedPositions = RunCustomScriptSettings.Instance().ScriptPosition.OfType<string>();
                    List<int> positions = storedPositions.Select<string, int>(s =>
                    {
                        int parsed;
                        int.TryParse(s, out parsed);
                        return parsed;
                    }).ToList<int>();
                    int highest = 0;
                    if (positions.Count > 0)
                    {
                        highest = positions.Max();
                    }
                    RunCustomScriptSettings.Instance().ScriptPosition.Add((highest + 1).ToString());
                }
                // Falls back to 1 when the stored position is not a number.
                if (!int.TryParse(RunCustomScriptSettings.Instance().ScriptPosition[index], out this.position))
                {
                    this.position = 1;
                }
            }
        }

        public string GetScriptName()
        {
            return this.scriptName;
        }

        public void SetScriptName(string value)
        {
            this.scriptName = value;
        }

        public bool GetExternal()
        {
            return this.external;
        }

        public void SetExternal(bool value)
        {
            this.external = value;
        }

        public bool GetRunScript()
        {
            return this.runScript;
        }

        public void SetRunScript(bool value)
        {
            this.runScript = value;
        }

        public string GetScriptSql()
        {
            // Only the returned text is normalized; the stored SQL is unchanged.
            return this.NormalizeLineBreaks(this.scriptSql);
        }

        public void SetScriptSql(string value)
        {
            this.scriptSql = value;
        }

        public int GetPosition()
        {
            return this.position;
        }

        public void SetPosition(int value)
        {
            this.position = value;
        }

        private string NormalizeLineBreaks(string text)
        {
            // Every occurrence of the string from StringLookup.fi(5550) becomes
            // Environment.NewLine.
            text = text.Replace(StringLookup.fi(5550), Environment.NewLine);
            return text;
        }

        public override string ToString()
        {
            // Anything that formats the entry as text shows its script name.
            return this.scriptName;
        }
    }
}
