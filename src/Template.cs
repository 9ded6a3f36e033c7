/*
 * Holds a named template with four settings parts (select, insert, update and delete), a creation
 * time and a deletion flag, and round-trips them through XML. ToXml writes the name and creation
 * time as root attributes and nests each part's child elements under a lowercase element; LoadXml
 * reads those same names back and hands each element to that part's own loader.
 */
using System;
using System.Xml.Linq;

public class Template
{
	private string templateName = Guid.NewGuid().ToString();

	private DateTime createdOn = DateTime.Now;

	private SprocSettings select = new SprocSettings();

	private SprocTemplateSettings insert = new SprocTemplateSettings();

	private TemplateOptions update = new TemplateOptions();

	private DeleteSprocSettings delete = new DeleteSprocSettings();

	/// <summary>
	/// Neither ToXml nor LoadXml touches this flag, so it is kept only in memory.
	/// </summary>
	private bool toBeDeleted;

	public string TemplateName
	{
		get
		{
			return this.templateName;
		}
		set
		{
			this.templateName = value;
		}
	}

	public DateTime CreatedOn
	{
		get
		{
			return this.createdOn;
		}
		// Besides construction, only LoadXml sets this.
		private set
		{
			this.createdOn = value;
		}
	}

	public SprocSettings Select
	{
		get
		{
			return this.select;
		}
		set
		{
			this.select = value;
		}
	}

	public SprocTemplateSettings Insert
	{
		get
		{
			return this.insert;
		}
		set
		{
			this.insert = value;
		}
	}

	public TemplateOptions Update
	{
		get
		{
			return this.update;
		}
		set
		{
			this.update = value;
		}
	}

	public DeleteSprocSettings Delete
	{
		get
		{
			return this.delete;
		}
		set
		{
			this.delete = value;
		}
	}

	public bool ToBeDeleted
	{
		get
		{
			return this.toBeDeleted;
		}
		set
		{
			this.toBeDeleted = value;
		}
	}

	public XElement ToXml()
	{
		return new XElement("root",
			new XAttribute("Name", TemplateName),
			new XAttribute("CreatedOn", CreatedOn),
			// Each part's elements go under the part's own name, which LoadXml reads.
			new XElement("select", Select.ToXml().Elements()),
			new XElement("insert", Insert.ToXml().Elements()),
			new XElement("update", Update.ToXml().Elements()),
			new XElement("delete", Delete.ToXml().Elements()));
	}

	public void LoadXml(XElement element)
	{
		XAttribute nameAttribute = element.Attribute("Name");
		string name = nameAttribute == null ? null : nameAttribute.Value;
		// A missing Name attribute gets a fresh GUID name, as a new instance does.
		if (name == null)
		{
			name = Guid.NewGuid().ToString();
		}
		TemplateName = name;

		XAttribute createdOnAttribute = element.Attribute("CreatedOn");
		string createdOnText = createdOnAttribute == null ? null : createdOnAttribute.Value;
		DateTime result;
		// A missing or unparsable attribute gives TryParse null or bad text, so it returns false
		// and the current time is used.
		CreatedOn = DateTime.TryParse(createdOnText, out result) ? result : DateTime.Now;

		// Element returns null when a part's element is absent, and that null is passed on as is.
		Select.FromXml(element.Element("select"));
		Insert.LoadFromXml(element.Element("insert"));
		Update.LoadXml(element.Element("update"));
		Delete.FromXml(element.Element("delete"));
	}
}
