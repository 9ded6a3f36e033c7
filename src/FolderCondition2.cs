using System;
using System.Security;
using SSMSToolsPackFeatures.OeCustomFolders;

/// <summary>
/// Immutable after construction; both setters are private.
/// </summary>
sealed class FolderCondition2 : FolderCondition
{
    private ConditionTypeEnum conditionType;
    private string text;

    #region Constructors

    public FolderCondition2(ConditionTypeEnum conditionType, string text)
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
            // The enum prints by member name here, unlike the numeric form saved in the
            // description.
            return GetConditionType() + "|" + GetText();
        }
    }
    public override string GetDescription()
    {
        // The type is written as its integer value, so renumbering ConditionTypeEnum changes how
        // saved conditions read back; the text is escaped because it lands in a single-quoted
        // attribute.
        return string.Format("<Condition Type='{0}' Name='{1}'/>", (int)GetConditionType(), SecurityElement.Escape(GetText()));
    }
}
