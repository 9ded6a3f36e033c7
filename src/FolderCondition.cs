/*
 * Turns XML elements into folder conditions, choosing the subclass by the Type attribute;
 * subclasses override the description and matching defaults.
 */
using System;
using System.IO;
using System.Xml.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;

abstract class FolderCondition
{
    public FolderCondition()
    {
        // Every instance gets a fresh GUID, so reloading the same XML yields new Ids.
        Id = Guid.NewGuid().ToString();
    }

    public virtual string Id { get; private set; }
    public virtual string Label { get; private set; }
    public bool ToBeDeleted { get; set; }

    public static FolderCondition Create(XElement element)
    {
        // A missing attribute here or below returns null from Attribute, so reading .Value throws.
        string type = element.Attribute("Type").Value;

        if (type == "Query")
        {
            // Parsing is case-sensitive; an unknown member name throws ArgumentException.
            ConditionTypeEnum conditionType = (ConditionTypeEnum)Enum.Parse(typeof(ConditionTypeEnum), element.Attribute("ConditionType").Value);
            string conditionValue = element.Attribute("ConditionValue").Value;

            return new QueryCondition(conditionType, conditionValue);
        }

        else
            if (type == "File")
        {
            string folderPath = element.Attribute("FolderPath").Value;
            string iconFilePath = element.Attribute("IconFilePath").Value;

            return new KeyValueEntry(folderPath, iconFilePath);
        }

        // Types other than "Query" or "File" yield null.
        return null; // default
    }
    
    public virtual string GetDescription()
    {
        return "";
    }
    
    /// <summary>
    /// Base conditions never match, whatever the item or option.
    /// </summary>
    public virtual bool Matches(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem item, bool option)
    {
        return false;
    }

    public string GetLabel()
    {
        return Label;
    }
}
