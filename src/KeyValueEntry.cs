using System.Security;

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
            // The closing quote after the name is not added.
            return "OnlyWhen \"" + matchString + "\" in value = \"" + name;
        }
    }
    public override string GetDescription()
    {
        // Both values are escaped since either may contain quotes or angle brackets.
        return "<Condition MatchString='" + SecurityElement.Escape(matchString) + "' Name='" + SecurityElement.Escape(name) + "'/>";
    }
    #endregion
}
