/*
 * Holds a named, titled group of ReportModel items in a BindingList and converts it to and from a
 * datalink XML element. Items enter through AddItem, either directly or from FromXml, which parses
 * each mapping child element. ToXml writes the group's attributes and then appends each item's own
 * XML in list order. SortItems replaces the list with a new one ordered by each item's order
 * value, so a list obtained earlier from GetItems does not see the new order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

sealed class ItemGroup
{
    /// <summary>
    /// Shared instance with an empty name and title and the icon flag off.
    /// </summary>
    public static readonly ItemGroup Empty = new ItemGroup("", "", false);

    private BindingList<ReportModel> folders;
    private string name;
    private bool useIcon;
    private string title;

    public ItemGroup(string name, string title,
        bool useIcon)
    {
        SetName(name);

        SetTitle(title);

        SetUseIcon(useIcon);

        folders = new BindingList<ReportModel>();
    }

    public string GetName()
    {
        return name;
    }

    private void SetName(string value)
    {
        name = value;
    }

    public bool GetUseIcon()
    {
        return useIcon;
    }

    public void SetUseIcon(bool value)
    {
        useIcon = value;
    }

    public string GetTitle()
    {
        return title;
    }

    private void SetTitle(string value)
    {
        title = value;
    }

    public void Update(string name, string title)
    {
        SetName(name);
        SetTitle(title);
    }

    public void AddItem(ReportModel folder)
    {
        // Null items are ignored, and Contains uses the list's equality check, so an item already
        // present is not added a second time.
        if (folder is null == false)
        {
            if (!folders.Contains(folder))
            {
                folders.Add(folder);
            }
        }
    }

    public void SortItems()
    {
        // OrderBy is a stable sort, so items with equal order values keep their current relative
        // order; the field then refers to a new list instance.
        folders = new BindingList<ReportModel>(folders.OrderBy(folder => folder.GetOrder()).ToList());
    }

    /// <summary>
    /// Returns the first item in list order whose HasMatchingItem is true, or null when none
    /// matches or the group is empty.
    /// </summary>
    public ReportModel FindItem(INavigableItem item)
    {
        foreach(ReportModel folder in folders)
        {
            if (folder.HasMatchingItem(item) == true)
            {
                return folder;
            }
        }

        return null;
    }

    public ReportModel FindByDescription(string description)
    {
        // Uses ordinal string equality and returns null when no item has this description.
        ReportModel folder = folders.Where(candidate => candidate.GetDescription() == description)
            .FirstOrDefault();

        return folder;
    }

    public BindingList<ReportModel> GetItems()
    {
        return folders;
    }

    public void RemoveItem(ReportModel folder)
    {
        if (folder is null == false)
        {
            folders.Remove(folder);
        }
    }

    /// <summary>
    /// The bool is written as True or False, which bool.Parse in FromXml reads back.
    /// </summary>
    public string ToXml()
    {
        // The name and title are escaped so quotes, ampersands and angle brackets cannot break the
        // attribute; item XML is appended as returned, unescaped.
        string xml = string.Format("<datalink source=\"{0}\" dest=\"{1}\" blnAllowMappingOnColumnsWithNullValues=\"{2}\">",
            SecurityElement.Escape(GetName()),
            SecurityElement.Escape(GetTitle()),
            GetUseIcon());

        foreach (ReportModel item in folders) // Loop through List with foreach
        {
            xml += item.ToXml();
        }

        xml += "</datalink>";

        return xml;
    }

    public static ItemGroup FromXml(string xml)
    {
        // Parse the xml document
        XDocument document = XDocument.Parse(xml);

        // A blank or whitespace-only source or dest makes the method return null instead of a
        // group.
        string name = document.Root.Attribute("source").Value;
        if (string.IsNullOrWhiteSpace(name))
        {
            return null;
        }

        string title = document.Root.Attribute("dest").Value;
        if (string.IsNullOrWhiteSpace(title))
        {
            return null;
        }

        // bool.Parse accepts True or False in any letter case and throws a FormatException for any
        // other value.
        bool useIcon = bool.Parse(document.Root.Attribute("blnAllowMappingOnColumnsWithNullValues").Value);

        ItemGroup group = new ItemGroup(name, title, useIcon);

        // Parse all mappings in the document
        foreach (XElement element in document.Root.Elements())
        {
            // Child elements with any other name are skipped, and AddItem drops a parsed mapping
            // that is null or equal to one already added.
            if (element.Name == "mapping")
            {
                ReportModel folder = ReportModel.ParseMappingXElement(element);

                group.AddItem(folder);
            }
        }

        return group;
    }
}
