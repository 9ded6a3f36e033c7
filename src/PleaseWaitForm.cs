/// <summary>
/// Shows a message in a small form and runs a supplied callback once the form appears. The Shown
/// handler invokes the callback with the stored message and flag, then closes the form.
/// </summary>
internal sealed class PleaseWaitForm : System.Windows.Forms.Form
{
	private PleaseWait.Work work;
	private string message;
	private bool option;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Panel containerPanel;
	private System.Windows.Forms.Panel accentPanel;
	private System.Windows.Forms.Label infoLabel;
	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.Label messageLabel;

	public PleaseWaitForm(PleaseWait.Work action, string text, bool flag)
	{
		message = text;
		work = action;
		option = flag;
		InitializeComponent();
		// Must follow InitializeComponent, which creates the label.
		messageLabel.Text = message;
	}

	private void PleaseWaitForm_Shown(object sender, System.EventArgs e)
	{
		// Lets the form paint before the callback blocks the UI thread.
		System.Windows.Forms.Application.DoEvents();
		work.Invoke(message, option);
		System.Windows.Forms.Application.DoEvents();
		Close();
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
		containerPanel = new System.Windows.Forms.Panel();
		infoLabel = new System.Windows.Forms.Label();
		messageLabel = new System.Windows.Forms.Label();
		titleLabel = new System.Windows.Forms.Label();
		accentPanel = new System.Windows.Forms.Panel();
		containerPanel.SuspendLayout();
		SuspendLayout();
		containerPanel.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.fm(1);
		containerPanel.Controls.Add(infoLabel);
		containerPanel.Controls.Add(messageLabel);
		containerPanel.Controls.Add(titleLabel);
		containerPanel.Controls.Add(accentPanel);
		containerPanel.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
		containerPanel.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(0));
		containerPanel.Name = StringLookup.fi(107504);
		containerPanel.Size = new System.Drawing.Size(IntConstants.fm(288), IntConstants.fm(91));
		containerPanel.TabIndex = IntConstants.fm(41);
		infoLabel.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(25);
		infoLabel.Font = new System.Drawing.Font(StringLookup.fi(107501), IntConstants.fo(22), (System.Drawing.FontStyle)IntConstants.fm(1), (System.Drawing.GraphicsUnit)IntConstants.fm(8), (byte)IntConstants.fm(60));
		infoLabel.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(230));
		infoLabel.Name = StringLookup.fi(107411);
		infoLabel.Size = new System.Drawing.Size(IntConstants.fm(556), IntConstants.fm(153));
		infoLabel.TabIndex = IntConstants.fm(142);
		infoLabel.Text = StringLookup.fi(107412);
		infoLabel.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fm(43);
		messageLabel.AutoEllipsis = IntConstants.fm(1) != 0;
		messageLabel.BackColor = System.Drawing.SystemColors.Control;
		messageLabel.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(4);
		messageLabel.Font = new System.Drawing.Font(StringLookup.fi(107501), IntConstants.fo(9), (System.Drawing.FontStyle)IntConstants.fm(0), (System.Drawing.GraphicsUnit)IntConstants.fm(8), (byte)IntConstants.fm(60));
		messageLabel.ForeColor = System.Drawing.SystemColors.ControlText;
		messageLabel.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(374));
		messageLabel.Name = StringLookup.fi(107402);
		messageLabel.Size = new System.Drawing.Size(IntConstants.fm(556), IntConstants.fm(186));
		messageLabel.TabIndex = IntConstants.fm(147);
		messageLabel.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fm(43);
		titleLabel.BackColor = System.Drawing.Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		titleLabel.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(1);
		titleLabel.Font = new System.Drawing.Font(StringLookup.fi(107501), IntConstants.fo(13), (System.Drawing.FontStyle)IntConstants.fm(0), (System.Drawing.GraphicsUnit)IntConstants.fm(8), (byte)IntConstants.fm(60));
		titleLabel.ForeColor = System.Drawing.Color.White;
		titleLabel.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(0));
		titleLabel.Name = StringLookup.fi(107398);
		titleLabel.Size = new System.Drawing.Size(IntConstants.fm(556), IntConstants.fm(230));
		titleLabel.TabIndex = IntConstants.fm(144);
		titleLabel.Text = StringLookup.fi(107465);
		titleLabel.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fm(43);
		accentPanel.BackColor = System.Drawing.Color.FromArgb(IntConstants.fm(0), IntConstants.fm(127), IntConstants.fm(128));
		accentPanel.Dock = (System.Windows.Forms.DockStyle)IntConstants.fm(4);
		accentPanel.Location = new System.Drawing.Point(IntConstants.fm(0), IntConstants.fm(97));
		accentPanel.Margin = new System.Windows.Forms.Padding(IntConstants.fm(4));
		accentPanel.Name = StringLookup.fi(107441);
		accentPanel.Size = new System.Drawing.Size(IntConstants.fm(556), IntConstants.fm(25));
		accentPanel.TabIndex = IntConstants.fm(41);
		AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.fo(7), IntConstants.fo(8));
		AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.fm(1);
		ClientSize = new System.Drawing.Size(IntConstants.fm(288), IntConstants.fm(91));
		Controls.Add(containerPanel);
		FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.fm(0);
		Name = StringLookup.fi(107264);
		ShowIcon = IntConstants.fm(0) != 0;
		ShowInTaskbar = IntConstants.fm(0) != 0;
		StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.fm(1);
		Text = StringLookup.fi(107109);
		Shown += new System.EventHandler(PleaseWaitForm_Shown);
		containerPanel.ResumeLayout(IntConstants.fm(0) != 0);
		ResumeLayout(IntConstants.fm(0) != 0);
	}
}
