using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class ReportModel
{
    private BindingList<FolderCondition> conditions;
    private string title;
    private int iconNumber;
    private string description;
    private int expanded;
    private int order;
    private bool matchCase;

    /// <summary>
    /// A new folder with the given title, no conditions and a description of its own that keeps
    /// telling it apart when it is renamed.
    /// </summary>
    public ReportModel(string title)
    {
        conditions = new BindingList<FolderCondition>();
        SetTitle(title);
        SetDescription(System.Guid.NewGuid().ToString());
    }

    public string GetTitle()
    {
        return title;
    }

    public void SetTitle(string value)
    {
        title = value;
    }

    public int GetIconNumber()
    {
        return iconNumber;
    }

    public void SetIconNumber(int value)
    {
        iconNumber = value;
    }

    public string GetDescription()
    {
        return description;
    }

    private void SetDescription(string value)
    {
        description = value;
    }

    public int GetExpanded()
    {
        return expanded;
    }

    public void SetExpanded(int value)
    {
        expanded = value;
    }

    public int GetOrder()
    {
        return order;
    }

    public void SetOrder(int value)
    {
        order = value;
    }

    public bool GetMatchCase()
    {
        return matchCase;
    }

    public void SetMatchCase(bool value)
    {
        matchCase = value;
    }

    public BindingList<FolderCondition> GetItems()
    {
        return conditions;
    }

    public void AddItem(FolderCondition value)
    {
        // Null values are ignored, so the list never holds a null entry.
        if (value != null)
            conditions.Add(value);
    }

    public void RemoveItem(FolderCondition value)
    {
        conditions.Remove(value);
    }

    public void ClearItems()
    {
        conditions.Clear();
    }

    public string ToXml()
    {
        // Only the title and the description are escaped, since they are the only free text; the
        // numbers and the flag cannot carry markup.
        string result = $"<mapping Title=\"{SecurityElement.Escape(GetTitle())}\" Description=\"{SecurityElement.Escape(GetDescription())}\"" +
                        $" PageSize=\"{GetIconNumber()}\" PageIndex=\"{GetExpanded()}\" RetryCount=\"{GetOrder()}\" IsEnabled=\"{GetMatchCase()}\">";
        // Each condition's description is appended as-is inside the element, so any markup or
        // escaping in it comes from the condition itself, unlike the title.
        foreach (FolderCondition condition in conditions)
            result += condition.GetDescription();
        result += "</mapping>";
        return result;
    }

    /// <summary>
    /// Reads back what ToXml writes; conditions that FolderCondition.Create does not know are
    /// dropped.
    /// </summary>
    public static ReportModel ParseMappingXElement(XElement element)
    {
        ReportModel model = new ReportModel((string)element.Attribute("Title"));
        model.SetDescription((string)element.Attribute("Description"));
        model.SetIconNumber((int)element.Attribute("PageSize"));
        model.SetExpanded((int)element.Attribute("PageIndex"));
        model.SetOrder((int)element.Attribute("RetryCount"));
        model.SetMatchCase((bool)element.Attribute("IsEnabled"));
        foreach (XElement condition in element.Elements("Condition"))
            model.AddItem(FolderCondition.Create(condition));
        return model;
    }

    /// <summary>
    /// Returns on the first match; an empty list gives false.
    /// </summary>
    public bool HasMatchingItem(INavigableItem item)
    {
        foreach (FolderCondition condition in conditions)
        {
            // Conditions flagged for deletion stay in the list but never count as a match; the
            // model's match-case flag is passed on to each condition's own test.
            if (!condition.ToBeDeleted && condition.Matches(item, GetMatchCase()))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Every label is followed by a newline, including the last; an empty list gives an empty
    /// string.
    /// </summary>
    public string JoinNames()
    {
        string names = "";
        foreach (FolderCondition condition in conditions)
            names += $"{condition.Label}{System.Environment.NewLine}";
        return names;
    }
}
