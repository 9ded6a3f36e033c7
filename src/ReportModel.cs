using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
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
        string result = string.Empty;
        // Only the title is escaped, since it is the only free text; the numbers and the check
        // mark cannot carry markup. The disabled cell gets a non-breaking space so the cell still
        // renders.
        result = $"<p><table class=SubData>" +
                 "<tr>" +
                 $"<td>{SecurityElement.Escape(GetTitle())}</td>" +
                 $"<td>{GetPageSize()}</td>" +
                 $"<td>{GetPageIndex()}</td>" +
                 $"<td>{GetRetryCount()}</td>" +
                 $"<td>{ (GetIsEnabled() ? "&#10003" : "&nbsp;" ) }</td>" +
                 "</tr></table>";
        // Each condition's description is appended as-is after the table, so any markup or
        // escaping in it comes from the condition itself, unlike the title.
        foreach (FolderCondition login in myLogins)
            result += login.GetDescription();
        result += "</p>";
        return result;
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
