using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;

internal sealed partial class SearchBox : UserControl
{
    private IContainer components;
    private ToolTip toolTip;
    private Panel topBorderPanel;
    private Button optionsButton;
    private Button editButton;
    private Button clearButton;
    private TextBox searchTextBox;
    private FlowLayoutPanel buttonsPanel;
    private Panel bottomBorderPanel;
    private Label hintLabel;
    private Label statusLabel;
    private Label titleLabel;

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
        this.components = new Container();
        this.toolTip = new ToolTip(this.components);
        this.topBorderPanel = new Panel();
        this.searchTextBox = new TextBox();
        this.buttonsPanel = new FlowLayoutPanel();
        this.optionsButton = new Button();
        this.editButton = new Button();
        this.clearButton = new Button();
        this.bottomBorderPanel = new Panel();
        this.hintLabel = new Label();
        this.statusLabel = new Label();
        this.titleLabel = new Label();
        this.buttonsPanel.SuspendLayout();
        this.SuspendLayout();
        this.toolTip.AutoPopDelay = IntConstants.fm(340);
        this.toolTip.InitialDelay = IntConstants.fm(66);
        this.toolTip.ReshowDelay = IntConstants.fm(66);
        this.topBorderPanel.BackColor = Color.Black;
        this.topBorderPanel.Dock = DockStyle.Top;
        this.topBorderPanel.Location = new Point(0, 0);
        this.topBorderPanel.Name = StringLookup.fi(58186);
        this.topBorderPanel.Size = new Size(IntConstants.fm(345), 1);
        this.topBorderPanel.TabIndex = 3;
        this.searchTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
        this.searchTextBox.AutoCompleteSource = AutoCompleteSource.RecentlyUsedList;
        this.searchTextBox.BackColor = Color.Gainsboro;
        this.searchTextBox.BorderStyle = BorderStyle.FixedSingle;
        this.searchTextBox.Font = new Font(StringLookup.fi(58179), IntConstants.fo(13), FontStyle.Bold, GraphicsUnit.Point, (byte)IntConstants.fm(60));
        this.searchTextBox.ForeColor = Color.White;
        this.searchTextBox.Location = new Point(IntConstants.fm(41), IntConstants.fm(25));
        this.searchTextBox.Name = StringLookup.fi(58198);
        this.searchTextBox.Size = new Size(IntConstants.fm(346), IntConstants.fm(264));
        this.searchTextBox.TabIndex = 4;
        this.searchTextBox.TextAlign = HorizontalAlignment.Center;
        this.searchTextBox.KeyUp += this.SearchTextBox_KeyUp;
        this.searchTextBox.Leave += this.SearchTextBox_Leave;
        this.buttonsPanel.Controls.Add(this.optionsButton);
        this.buttonsPanel.Controls.Add(this.editButton);
        this.buttonsPanel.Controls.Add(this.clearButton);
        this.buttonsPanel.Location = new Point(IntConstants.fm(31), 0);
        this.buttonsPanel.Margin = new Padding(0);
        this.buttonsPanel.Name = StringLookup.fi(58170);
        this.buttonsPanel.Size = new Size(IntConstants.fm(97), IntConstants.fm(186));
        this.buttonsPanel.TabIndex = IntConstants.fm(45);
        this.optionsButton.BackColor = Color.White;
        this.optionsButton.Image = Resources.GetBitmap12();
        this.optionsButton.Location = new Point(3, 3);
        this.optionsButton.Margin = new Padding(3, 3, IntConstants.fm(35), 3);
        this.optionsButton.Name = StringLookup.fi(58121);
        this.optionsButton.Size = new Size(IntConstants.fm(61), IntConstants.fm(61));
        this.optionsButton.TabIndex = 1;
        this.optionsButton.UseVisualStyleBackColor = false;
        this.optionsButton.Click += this.OptionsButton_Click;
        this.editButton.BackColor = Color.White;
        this.editButton.Image = Resources.GetBitmap20();
        this.editButton.Location = new Point(IntConstants.fm(219), 3);
        this.editButton.Margin = new Padding(3, 3, IntConstants.fm(35), 3);
        this.editButton.Name = StringLookup.fi(58140);
        this.editButton.Size = new Size(IntConstants.fm(61), IntConstants.fm(61));
        this.editButton.TabIndex = 2;
        this.editButton.UseVisualStyleBackColor = false;
        this.editButton.Click += this.EditButton_Click;
        this.clearButton.BackColor = Color.White;
        this.clearButton.Image = Resources.GetBitmap19();
        this.clearButton.Location = new Point(IntConstants.fm(196), 3);
        this.clearButton.Margin = new Padding(3, 3, IntConstants.fm(35), 3);
        this.clearButton.Name = StringLookup.fi(58346);
        this.clearButton.Size = new Size(IntConstants.fm(61), IntConstants.fm(61));
        this.clearButton.TabIndex = 3;
        this.clearButton.UseVisualStyleBackColor = false;
        this.clearButton.Click += this.ClearButton_Click;
        this.bottomBorderPanel.BackColor = Color.Black;
        this.bottomBorderPanel.Dock = DockStyle.Bottom;
        this.bottomBorderPanel.Location = new Point(0, IntConstants.fm(186));
        this.bottomBorderPanel.Name = StringLookup.fi(58367);
        this.bottomBorderPanel.Size = new Size(IntConstants.fm(345), 1);
        this.bottomBorderPanel.TabIndex = 4;
        this.hintLabel.AutoSize = true;
        this.hintLabel.Font = new Font(StringLookup.fi(58179), IntConstants.fo(6), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fm(60));
        this.hintLabel.Location = new Point(IntConstants.fm(347), IntConstants.fm(47));
        this.hintLabel.Name = StringLookup.fi(58352);
        this.hintLabel.Size = new Size(IntConstants.fm(243), IntConstants.fm(31));
        this.hintLabel.TabIndex = IntConstants.fm(35);
        this.hintLabel.Text = StringLookup.fi(58313);
        this.statusLabel.BackColor = Color.LightYellow;
        this.statusLabel.BorderStyle = BorderStyle.FixedSingle;
        this.statusLabel.FlatStyle = FlatStyle.Flat;
        this.statusLabel.Font = new Font(StringLookup.fi(58310), IntConstants.fo(13), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fm(60));
        this.statusLabel.Location = new Point(IntConstants.fm(24), IntConstants.fm(25));
        this.statusLabel.Name = StringLookup.fi(58322);
        this.statusLabel.Size = new Size(IntConstants.fm(100), IntConstants.fm(264));
        this.statusLabel.TabIndex = IntConstants.fm(80);
        this.statusLabel.Text = StringLookup.fi(58273);
        this.statusLabel.TextAlign = (ContentAlignment)IntConstants.fm(43);
        this.titleLabel.Font = new Font(StringLookup.fi(58179), IntConstants.fo(18), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fm(60));
        this.titleLabel.Location = new Point(IntConstants.fm(237), 2);
        this.titleLabel.Name = StringLookup.fi(58277);
        this.titleLabel.Size = new Size(IntConstants.fm(135), IntConstants.fm(43));
        this.titleLabel.TabIndex = IntConstants.fm(47);
        this.titleLabel.Text = StringLookup.fi(58302);
        this.titleLabel.TextAlign = (ContentAlignment)IntConstants.fm(30);
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.Gainsboro;
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.bottomBorderPanel);
        this.Controls.Add(this.topBorderPanel);
        this.Controls.Add(this.buttonsPanel);
        this.Controls.Add(this.searchTextBox);
        this.Controls.Add(this.titleLabel);
        this.Controls.Add(this.hintLabel);
        this.Name = StringLookup.fi(57982);
        this.Size = new Size(IntConstants.fm(345), IntConstants.fm(107));
        this.buttonsPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
