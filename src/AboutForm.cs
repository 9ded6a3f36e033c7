using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal sealed class AboutForm : Form
{
	private IContainer components;

	private Panel mainPanel;

	private LinkLabel companyLinkLabel;

	private Button closeButton;

	private Label copyrightLabel;

	private Label titleLabel;

	public AboutForm()
	{
		// Must run first, since it creates the labels that the next three lines write to.
		InitializeComponent();
		// Appends the version to the designer-set title text rather than replacing it.
		titleLabel.Text += GetVersion();
		copyrightLabel.Text = GetCopyright();
		companyLinkLabel.Text = GetCompany();
	}

	public string GetVersion()
	{
		return Assembly.GetExecutingAssembly().GetName().Version.ToString(IntConstants.fm(8));
	}

	public string GetCopyright()
	{
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), IntConstants.fm(0) != 0);
		if (attributes.Length == 0)
		{
			return "";
		}
		return ((AssemblyCopyrightAttribute)attributes[IntConstants.fm(0)]).Copyright;
	}

	public string GetCompany()
	{
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), IntConstants.fm(0) != 0);
		if (attributes.Length == 0)
		{
			return "";
		}
		return ((AssemblyCompanyAttribute)attributes[IntConstants.fm(0)]).Company;
	}

	private void OnCompanyLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Starts whatever text the link shows, which the constructor set from GetCompany.
		Process.Start((sender as Control).Text);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		mainPanel = new Panel();
		titleLabel = new Label();
		companyLinkLabel = new LinkLabel();
		closeButton = new Button();
		copyrightLabel = new Label();
		mainPanel.SuspendLayout();
		SuspendLayout();
		mainPanel.BorderStyle = (BorderStyle)IntConstants.fm(1);
		mainPanel.Controls.Add(titleLabel);
		mainPanel.Controls.Add(companyLinkLabel);
		mainPanel.Controls.Add(closeButton);
		mainPanel.Controls.Add(copyrightLabel);
		mainPanel.Dock = (DockStyle)IntConstants.fm(25);
		mainPanel.Location = new Point(IntConstants.fm(0), IntConstants.fm(0));
		mainPanel.Name = StringLookup.fi(129935);
		mainPanel.Size = new Size(IntConstants.fm(538), IntConstants.fm(381));
		mainPanel.TabIndex = IntConstants.fm(0);
		titleLabel.Anchor = (AnchorStyles)IntConstants.fm(31);
		titleLabel.BackColor = Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		titleLabel.Font = new Font(StringLookup.fi(129920), IntConstants.fo(24), (FontStyle)IntConstants.fm(0), (GraphicsUnit)IntConstants.fm(8), (byte)IntConstants.fm(60));
		titleLabel.ForeColor = Color.White;
		titleLabel.Location = new Point(IntConstants.fm(0), IntConstants.fm(0));
		titleLabel.Margin = new Padding(IntConstants.fm(0));
		titleLabel.Name = StringLookup.fi(129951);
		titleLabel.Padding = new Padding(IntConstants.fm(0), IntConstants.fm(0), IntConstants.fm(0), IntConstants.fm(27));
		titleLabel.Size = new Size(IntConstants.fm(593), IntConstants.fm(364));
		titleLabel.TabIndex = IntConstants.fm(48);
		titleLabel.Text = StringLookup.fi(129642);
		titleLabel.TextAlign = (ContentAlignment)IntConstants.fm(21);
		companyLinkLabel.ActiveLinkColor = Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		companyLinkLabel.Anchor = (AnchorStyles)IntConstants.fm(44);
		companyLinkLabel.AutoSize = IntConstants.fm(1) != 0;
		companyLinkLabel.BackColor = SystemColors.Control;
		companyLinkLabel.DisabledLinkColor = Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		companyLinkLabel.Font = new Font(StringLookup.fi(129656), IntConstants.fo(19), (FontStyle)IntConstants.fm(0), (GraphicsUnit)IntConstants.fm(8), (byte)IntConstants.fm(60));
		companyLinkLabel.ForeColor = Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		companyLinkLabel.LinkColor = Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		companyLinkLabel.Location = new Point(IntConstants.fm(22), IntConstants.fm(333));
		companyLinkLabel.Margin = new Padding(IntConstants.fm(44), IntConstants.fm(0), IntConstants.fm(8), IntConstants.fm(0));
		companyLinkLabel.Name = StringLookup.fi(129603);
		companyLinkLabel.Size = new Size(IntConstants.fm(169), IntConstants.fm(76));
		companyLinkLabel.TabIndex = IntConstants.fm(43);
		companyLinkLabel.TabStop = IntConstants.fm(1) != 0;
		companyLinkLabel.Text = StringLookup.fi(129628);
		companyLinkLabel.TextAlign = (ContentAlignment)IntConstants.fm(30);
		companyLinkLabel.VisitedLinkColor = Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		companyLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(OnCompanyLinkClicked);
		closeButton.Anchor = (AnchorStyles)IntConstants.fm(35);
		closeButton.BackColor = SystemColors.Control;
		closeButton.DialogResult = (DialogResult)IntConstants.fm(4);
		closeButton.FlatAppearance.BorderColor = Color.Black;
		closeButton.Font = new Font(StringLookup.fi(129656), IntConstants.fo(0), (FontStyle)IntConstants.fm(0), (GraphicsUnit)IntConstants.fm(8), (byte)IntConstants.fm(60));
		closeButton.ForeColor = SystemColors.ControlText;
		closeButton.Location = new Point(IntConstants.fm(123), IntConstants.fm(40));
		closeButton.Margin = new Padding(IntConstants.fm(4));
		closeButton.Name = StringLookup.fi(129574);
		closeButton.Size = new Size(IntConstants.fm(58), IntConstants.fm(63));
		closeButton.TabIndex = IntConstants.fm(0);
		closeButton.Text = StringLookup.fi(129592);
		closeButton.UseVisualStyleBackColor = IntConstants.fm(0) != 0;
		copyrightLabel.Anchor = (AnchorStyles)IntConstants.fm(44);
		copyrightLabel.AutoSize = IntConstants.fm(1) != 0;
		copyrightLabel.Font = new Font(StringLookup.fi(129656), IntConstants.fo(19), (FontStyle)IntConstants.fm(0), (GraphicsUnit)IntConstants.fm(8), (byte)IntConstants.fm(60));
		copyrightLabel.Location = new Point(IntConstants.fm(22), IntConstants.fm(170));
		copyrightLabel.Margin = new Padding(IntConstants.fm(44), IntConstants.fm(0), IntConstants.fm(8), IntConstants.fm(0));
		copyrightLabel.Name = StringLookup.fi(129597);
		copyrightLabel.Size = new Size(IntConstants.fm(342), IntConstants.fm(76));
		copyrightLabel.TabIndex = IntConstants.fm(61);
		copyrightLabel.Text = StringLookup.fi(129550);
		copyrightLabel.TextAlign = (ContentAlignment)IntConstants.fm(30);
		AcceptButton = closeButton;
		AutoScaleDimensions = new SizeF(IntConstants.fo(7), IntConstants.fo(8));
		AutoScaleMode = (AutoScaleMode)IntConstants.fm(1);
		BackColor = SystemColors.Control;
		CancelButton = closeButton;
		ClientSize = new Size(IntConstants.fm(538), IntConstants.fm(381));
		Controls.Add(mainPanel);
		FormBorderStyle = (FormBorderStyle)IntConstants.fm(0);
		MaximizeBox = IntConstants.fm(0) != 0;
		MinimizeBox = IntConstants.fm(0) != 0;
		Name = StringLookup.fi(129769);
		ShowIcon = IntConstants.fm(0) != 0;
		ShowInTaskbar = IntConstants.fm(0) != 0;
		StartPosition = (FormStartPosition)IntConstants.fm(1);
		Text = StringLookup.fi(129760);
		mainPanel.ResumeLayout(IntConstants.fm(0) != 0);
		mainPanel.PerformLayout();
		ResumeLayout(IntConstants.fm(0) != 0);
	}
}
