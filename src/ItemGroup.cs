using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

sealed class ItemGroup
{
    /// <summary>
    /// Shared instance with empty table names and the flag off.
    /// </summary>
    public static readonly ItemGroup Instance = new ItemGroup("", "", false);

    private BindingList<ReportModel> m_lstMappedColumns;
    private string m_strSourceTableName;
    private bool m_blnAllowMappingOnColumnsWithNullValues;
    private string m_strDestTableName;

    public ItemGroup(string strSourceTableName, string strDestTableName,
        bool blnAllowMappingOnColumnsWithNullValues)
    {
        SetName(strSourceTableName);

        SetTitle(strDestTableName);

        SetFlag(blnAllowMappingOnColumnsWithNullValues);

        m_lstMappedColumns = new BindingList<ReportModel>();
    }

    public string GetName()
    {
        return m_strSourceTableName;
    }

    private void SetName(string value)
    {
        m_strSourceTableName = value;
    }

    public bool GetFlag()
    {
        return m_blnAllowMappingOnColumnsWithNullValues;
    }

    public void SetFlag(bool value)
    {
        m_blnAllowMappingOnColumnsWithNullValues = value;
    }

    public string GetTitle()
    {
        return m_strDestTableName;
    }

    private void SetTitle(string value)
    {
        m_strDestTableName = value;
    }

    public void Update(string strSourceTableName, string strDestTableName)
    {
        SetName(strSourceTableName);
        SetTitle(strDestTableName);
    }

    public void AddItem(ReportModel a_objMappedColumn)
    {
        // Null is ignored, and Contains uses ReportModel's equality, so an equal item is never
        // added twice.
        if (a_objMappedColumn is null == false)
        {
            if (!m_lstMappedColumns.Contains(a_objMappedColumn))
            {
                m_lstMappedColumns.Add(a_objMappedColumn);
            }
        }
    }

    public void SortItems()
    {
        // SortItems replaces the list with a new BindingList, so a list obtained earlier from
        // GetItems no longer sees later changes.
        m_lstMappedColumns = new BindingList<ReportModel>(m_lstMappedColumns.OrderBy(a => a.GetRetryCount()).ToList());
    }

    public ReportModel FindItem(INavigableItem a_intSourceColumn)
    {
        // Returns the first match in list order, so calling SortItems changes which duplicate
        // match wins.
        foreach(ReportModel strMappedColumn in m_lstMappedColumns)
        {
            if (strMappedColumn.HasMatchingItem(a_intSourceColumn) == true)
            {
                return strMappedColumn;
            }
        }

        return null;
    }

    public ReportModel FindByName(string a_strDestColumnName)
    {
        // Returns the first mapping whose description equals the name exactly, or null if none
        // does.
        ReportModel objMappedColumn = m_lstMappedColumns.Where(a => a.GetDescription() == a_strDestColumnName)
            .FirstOrDefault();

        return objMappedColumn;
    }

    public BindingList<ReportModel> GetItems()
    {
        return m_lstMappedColumns;
    }

    public void RemoveItem(ReportModel a_objMappedColumns)
    {
        if (a_objMappedColumns is null == false)
        {
            m_lstMappedColumns.Remove(a_objMappedColumns);
        }
    }

    public string ToXml()
    {
        // Table names are escaped so quotes, ampersands and angle brackets cannot break the
        // attribute; item XML is appended as returned, unescaped.
        string strXmlDocString = string.Format("<datalink source=\"{0}\" dest=\"{1}\" blnAllowMappingOnColumnsWithNullValues=\"{2}\">",
            SecurityElement.Escape(GetName()),
            SecurityElement.Escape(GetTitle()),
            GetFlag());

        foreach (ReportModel item in m_lstMappedColumns) // Loop through List with foreach
        {
            strXmlDocString += item.ToXml();
        }

        strXmlDocString += "</datalink>";

        return strXmlDocString;
    }

    public static ItemGroup FromXml(string a_strXmlDocumentString)
    {
        // Parse the xml document
        XDocument objXDocument = XDocument.Parse(a_strXmlDocumentString);

        // Attribute(...).Value throws if "source" is absent; only a present but blank or
        // whitespace name yields null.
        string strDatalinkSource = objXDocument.Root.Attribute("source").Value;
        if (string.IsNullOrWhiteSpace(strDatalinkSource))
        {
            return null;
        }

        string strDatalinkDest = objXDocument.Root.Attribute("dest").Value;
        if (string.IsNullOrWhiteSpace(strDatalinkDest))
        {
            return null;
        }

        // bool.Parse accepts only "True" or "False" in any case, matching what ToXml writes via
        // bool.ToString; any other text throws FormatException.
        bool blnAllowMappingOnColumnsWithNullValues = bool.Parse(objXDocument.Root.Attribute("blnAllowMappingOnColumnsWithNullValues").Value);

        ItemGroup objDatalinkSQL = new ItemGroup(strDatalinkSource, strDatalinkDest, blnAllowMappingOnColumnsWithNullValues);

        // Parse all mappings in the document
        foreach (XElement objMappingItem in objXDocument.Root.Elements())
        {
            // Child elements with any other name are skipped silently.
            if (objMappingItem.Name == "mapping")
            {
                ReportModel objMappedColumn = ReportModel.ParseMappingXElement(objMappingItem);

                // AddItem drops null results and duplicates already in the list, so the loaded
                // list may be shorter than the mapping elements.
                objDatalinkSQL.AddItem(objMappedColumn);
            }
        }

        return objDatalinkSQL;
    }
}
