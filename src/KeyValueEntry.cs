/*
 * Wraps a LIKE-style pattern and a second string as a folder condition; Matches turns the pattern
 * into an anchored regular expression and tests an Object Explorer item's name against it.
 */
using System.Security;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

sealed class KeyValueEntry : FolderCondition
{
    #region Constructors
    public KeyValueEntry(string matchString, string name)
    {
        this.matchString = matchString;
        this.name = name;
    }
    #endregion

    #region Properties

    private string matchString;

    private string name;

    public override string Label
    {
        get
        {
            return "OnlyWhen \"" + matchString + "\" in value = \"" + name + "\"";
        }
    }
    public override string GetDescription()
    {
        // Escape turns quotes, ampersands and angle brackets into entities so both strings fit
        // inside the single-quoted attributes.
        return "<Condition Type='File' FolderPath='" + SecurityElement.Escape(matchString) + "' IconFilePath='" + SecurityElement.Escape(name) + "'/>";
    }

    /// <summary>
    /// The match string is a LIKE pattern on the object's name (% any text, _ one character);
    /// option makes it match case.
    /// </summary>
    public override bool Matches(INavigableItem item, bool option)
    {
        string value = item?.Context?.Name;
        if (value == null)
            return false;
        // Regex.Escape leaves % and _ untouched, so they can be swapped afterwards; "Cust%"
        // becomes "^Cust.*$", matching "Customers" but not "OldCustomers".
        string pattern = "^" + Regex.Escape(matchString).Replace("%", ".*").Replace("_", ".") + "$";
        return Regex.IsMatch(value, pattern, option ? RegexOptions.Singleline : RegexOptions.Singleline | RegexOptions.IgnoreCase);
    }
    #endregion
}
