using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class ReportModel
{
    private BindingList<FolderCondition> myLogins;
    private string privilegeDifferencesFormatted;
    private int problemLogins;
    private string subPrivilegeDifferences;
    private int farPrivilegeDifferences;
    private int totalLogins;
    private bool isEnabled;

    /// <summary>
    /// A new folder with the given title, no conditions and a description of its own that keeps
    /// telling it apart when it is renamed.
    /// </summary>
    public ReportModel(string title)
    {
        myLogins = new BindingList<FolderCondition>();
        SetTitle(title);
        SetDescription(System.Guid.NewGuid().ToString());
    }

    public string GetTitle()
    {
        return privilegeDifferencesFormatted;
    }

    public void SetTitle(string value)
    {
        privilegeDifferencesFormatted = value;
    }

    public int GetPageSize()
    {
        return problemLogins;
    }

    public void SetPageSize(int value)
    {
        problemLogins = value;
    }

    public string GetDescription()
    {
        return subPrivilegeDifferences;
    }

    private void SetDescription(string value)
    {
        subPrivilegeDifferences = value;
    }

    public int GetPageIndex()
    {
        return farPrivilegeDifferences;
    }

    public void SetPageIndex(int value)
    {
        farPrivilegeDifferences = value;
    }

    public int GetRetryCount()
    {
        return totalLogins;
    }

    public void SetRetryCount(int value)
    {
        totalLogins = value;
    }

    public bool GetIsEnabled()
    {
        return isEnabled;
    }

    public void SetIsEnabled(bool value)
    {
        isEnabled = value;
    }

    public BindingList<FolderCondition> GetItems()
    {
        return myLogins;
    }

    public void AddItem(FolderCondition value)
    {
        // Null values are ignored, so the list never holds a null entry.
        if (value != null)
            myLogins.Add(value);
    }

    public void RemoveItem(FolderCondition value)
    {
        myLogins.Remove(value);
    }

    public void ClearItems()
    {
        myLogins.Clear();
    }

    public string ToXml()
    {
        // Only the title and the description are escaped, since they are the only free text; the
        // numbers and the flag cannot carry markup.
        string result = $"<mapping Title=\"{SecurityElement.Escape(GetTitle())}\" Description=\"{SecurityElement.Escape(GetDescription())}\"" +
                        $" PageSize=\"{GetPageSize()}\" PageIndex=\"{GetPageIndex()}\" RetryCount=\"{GetRetryCount()}\" IsEnabled=\"{GetIsEnabled()}\">";
        // Each condition's description is appended as-is inside the element, so any markup or
        // escaping in it comes from the condition itself, unlike the title.
        foreach (FolderCondition login in myLogins)
            result += login.GetDescription();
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
        model.SetPageSize((int)element.Attribute("PageSize"));
        model.SetPageIndex((int)element.Attribute("PageIndex"));
        model.SetRetryCount((int)element.Attribute("RetryCount"));
        model.SetIsEnabled((bool)element.Attribute("IsEnabled"));
        foreach (XElement condition in element.Elements("Condition"))
            model.AddItem(FolderCondition.Create(condition));
        return model;
    }

    /// <summary>
    /// Returns on the first match; an empty list gives false.
    /// </summary>
    public bool HasMatchingItem(INavigableItem Item)
    {
        foreach (FolderCondition QualLogin in myLogins)
        {
            // Conditions flagged for deletion stay in the list but never count as a match; the
            // model's enabled flag is passed on to each condition's own test.
            if (!QualLogin.ToBeDeleted && QualLogin.Matches(Item, GetIsEnabled()))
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
        string detailListing = "";
        foreach (FolderCondition QualLogin in myLogins)
            detailListing += $"{QualLogin.Label}{System.Environment.NewLine}";
        return detailListing;
    }
}
