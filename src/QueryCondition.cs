/*
 * Holds a condition type and a text, and tests Object Explorer item names against them with
 * StartsWith, EndsWith, Contains, exact equality or a regular expression, chosen by type. Label
 * shows the type name with the text, while GetDescription stores the type's integer value and the
 * escaped text in an XML element.
 */
using System;
using System.Security;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;

sealed class QueryCondition : FolderCondition
{
    private ConditionTypeEnum conditionType;
    private string text;

    #region Constructors

    public QueryCondition(ConditionTypeEnum conditionType, string text)
    {
        SetText(text);
        SetConditionType(conditionType);
    }
    #endregion

    public ConditionTypeEnum GetConditionType()
    {
        return conditionType;
    }

    private void SetConditionType(ConditionTypeEnum value)
    {
        conditionType = value;
    }

    public string GetText()
    {
        return text;
    }

    private void SetText(string value)
    {
        text = value;
    }

    public override string Label
    {
        get
        {
            return GetConditionType() + "|" + GetText();
        }
    }
    public override string GetDescription()
    {
        // The cast writes the numeric enum value, not the name Label shows, and Escape keeps
        // quotes or brackets in the text from breaking the attribute.
        return string.Format("<Condition Type='Query' ConditionType='{0}' ConditionValue='{1}'/>", (int)GetConditionType(), SecurityElement.Escape(GetText()));
    }

    /// <summary>
    /// Tests the object's name as the condition type says; option makes the test match case.
    /// </summary>
    public override bool Matches(INavigableItem item, bool option)
    {
        string name = item?.Context?.Name;
        // An item with no context or no name never matches.
        if (name == null)
            return false;
        StringComparison comparison = option ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        switch (GetConditionType())
        {
            case ConditionTypeEnum.StartsWith:
                return name.StartsWith(GetText(), comparison);
            case ConditionTypeEnum.EndsWith:
                return name.EndsWith(GetText(), comparison);
            case ConditionTypeEnum.Contains:
                return name.IndexOf(GetText(), comparison) >= 0;
            case ConditionTypeEnum.Equal:
                return string.Equals(name, GetText(), comparison);
            case ConditionTypeEnum.Regex:
                // The text is a raw, unanchored pattern, so "ord" matches anywhere in the name,
                // such as "Orders" when case is ignored.
                return System.Text.RegularExpressions.Regex.IsMatch(name, GetText(), option ? RegexOptions.None : RegexOptions.IgnoreCase);
            default:
                // Type values not listed above never match.
                return false;
        }
    }
}
