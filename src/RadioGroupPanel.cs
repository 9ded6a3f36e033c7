/*
 * Shows a popup panel with one radio button per catalog entry, stacked from the top-left, and
 * pre-checks the button whose index matches the configured default. When a button becomes checked
 * and a handler is subscribed, its text is stored, the selection event is raised with that text,
 * and the panel hides. Clicking the close image or the panel background also hides it. The expand
 * button switches the height between the designed height and a height that fits every button, and
 * rotates its arrow image each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class RadioGroupPanel : UserControl
{
	private bool isCollapsed;

	/// <summary>
	/// Where the next radio button goes; once the buttons are built it sits just below the last
	/// one, and ExpandButton_Click sizes the expanded panel from it.
	/// </summary>
	private Point nextButtonLocation;

	private int collapsedHeight;

	private EventHandler<PageEventArgs> selectionChanged;

	private string selectedText;

	private IContainer components;

	private Button expandButton;

	private ToolTip toolTip;

	private PictureBox closePictureBox;

	internal RadioGroupPanel()
	{
		InitializeComponent();
		// Must be set before CreateRadioButtons, which places each button here and then moves it
		// down.
		nextButtonLocation = new Point(3, 3);
		isCollapsed = true;
		CreateRadioButtons();
		closePictureBox.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmap4();
		// Captured after the buttons are added, so it holds the designer height of 268 that
		// collapsing returns to.
		collapsedHeight = Height;
	}

	internal void AddSelectionChanged(EventHandler<PageEventArgs> handler)
	{
		EventHandler<PageEventArgs> current = selectionChanged;
		EventHandler<PageEventArgs> expected;
		EventHandler<PageEventArgs> updated;
		// Compare-and-swap loop: if another thread replaced the delegate between the read and the
		// swap, it retries with the newer value, so no handler is lost.
		do
		{
			expected = current;
			updated = (EventHandler<PageEventArgs>)Delegate.Combine(expected, handler);
			current = Interlocked.CompareExchange(ref selectionChanged, updated, expected);
		}
		while (current != expected);
	}

	internal void RemoveSelectionChanged(EventHandler<PageEventArgs> handler)
	{
		EventHandler<PageEventArgs> current = selectionChanged;
		EventHandler<PageEventArgs> expected;
		EventHandler<PageEventArgs> updated;
		do
		{
			expected = current;
			updated = (EventHandler<PageEventArgs>)Delegate.Remove(expected, handler);
			current = Interlocked.CompareExchange(ref selectionChanged, updated, expected);
		}
		while (current != expected);
	}

	internal string GetSelectedText()
	{
		return selectedText;
	}

	private void SetSelectedText(string text)
	{
		selectedText = text;
	}

	private void ExpandButton_Click(object sender, EventArgs e)
	{
		if (isCollapsed)
		{
			// The new height is nextButtonLocation.Y + 50, leaving room for the 50-pixel expand
			// button; with 10 entries Y is 3 + 10 × 23 = 233, so the height becomes 283.
			Height += nextButtonLocation.Y + 50 - collapsedHeight;
		}
		else
		{
			Height = collapsedHeight;
		}
		isCollapsed = !isCollapsed;
		expandButton.Image = RotateImage(expandButton.Image as Bitmap);
	}

	private Bitmap RotateImage(Bitmap source)
	{
		Bitmap bitmap = new Bitmap(source.Width, source.Height);
		Graphics graphics = Graphics.FromImage(bitmap);
		graphics.TranslateTransform(source.Width / 2f, source.Height / 2f);
		// A half turn flips the arrow, so each click shows the other state.
		graphics.RotateTransform(180f);
		graphics.TranslateTransform(-source.Width / 2f, -source.Height / 2f);
		graphics.DrawImage(source, new Point(0, 0));
		graphics.Dispose();
		return bitmap;
	}

	private void ClosePictureBox_MouseEnter(object sender, EventArgs e)
	{
		closePictureBox.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmap3();
	}

	private void ClosePictureBox_MouseLeave(object sender, EventArgs e)
	{
		closePictureBox.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmap4();
	}

	private void ClosePictureBox_Click(object sender, EventArgs e)
	{
		Hide();
	}

	private void RadioButton_CheckedChanged(object sender, EventArgs e)
	{
		RadioButton radioButton = sender as RadioButton;
		// Unchecking the previous button also raises CheckedChanged, so only the newly checked
		// button is handled; with no subscriber, nothing is stored and the panel stays open.
		if (selectionChanged != null && radioButton.Checked)
		{
			SetSelectedText(radioButton.Text);
			selectionChanged(this, new PageEventArgs(GetSelectedText(), 1));
			Hide();
		}
	}

	private void CreateRadioButtons()
	{
		for (int i = 0; i < OptionCatalog.Entries.Count; i++)
		{
			OptionEntry entry = OptionCatalog.Entries[i];
			RadioButton radioButton = new RadioButton();
			Controls.Add(radioButton);
			radioButton.Name = "QTPromptRadioChoice" + i;
			radioButton.Text = entry.GetValue();
			toolTip.SetToolTip(radioButton, entry.GetDescription());
			// If the default index matches no entry, no button starts checked and the selected
			// text stays null.
			if (i == SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Default().DefaultOperatorComparisonPropertyIndex)
			{
				radioButton.Checked = true;
				SetSelectedText(radioButton.Text);
			}
			radioButton.Location = nextButtonLocation;
			radioButton.AutoSize = true;
			// Each button is 23 pixels below the one before.
			nextButtonLocation.Y += 23;
			// Keeps the close image and the expand button drawn above the radio buttons.
			radioButton.SendToBack();
			radioButton.CheckedChanged += RadioButton_CheckedChanged;
			radioButton.MouseEnter += RadioButton_MouseEnter;
			radioButton.MouseLeave += RadioButton_MouseLeave;
		}
	}

	private void RadioButton_MouseLeave(object sender, EventArgs e)
	{
		(sender as RadioButton).BackColor = Color.White;
	}

	private void RadioButton_MouseEnter(object sender, EventArgs e)
	{
		(sender as RadioButton).BackColor = Color.Wheat;
	}

	private void RadioGroupPanel_MouseClick(object sender, MouseEventArgs e)
	{
		Hide();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The expand button sits at y 194 with height 50 inside the 268-pixel-high panel.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		toolTip = new ToolTip(components);
		closePictureBox = new PictureBox();
		expandButton = new Button();
		((ISupportInitialize)closePictureBox).BeginInit();
		SuspendLayout();
		toolTip.AutoPopDelay = 5000;
		toolTip.InitialDelay = 1000;
		toolTip.ReshowDelay = 500;
		closePictureBox.Location = new Point(296, 1);
		closePictureBox.Name = "_bkp";
		closePictureBox.Size = new Size(33, 33);
		closePictureBox.TabIndex = 1;
		closePictureBox.TabStop = false;
		closePictureBox.Click += ClosePictureBox_Click;
		closePictureBox.MouseEnter += ClosePictureBox_MouseEnter;
		closePictureBox.MouseLeave += ClosePictureBox_MouseLeave;
		expandButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
		expandButton.BackColor = Color.White;
		expandButton.FlatAppearance.BorderSize = 0;
		expandButton.FlatStyle = FlatStyle.Flat;
		expandButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmap27();
		expandButton.Location = new Point(-1, 194);
		expandButton.Name = "_ddmb";
		expandButton.Size = new Size(329, 50);
		expandButton.TabIndex = 0;
		expandButton.TabStop = false;
		expandButton.TextAlign = ContentAlignment.MiddleCenter;
		expandButton.UseVisualStyleBackColor = false;
		expandButton.Click += ExpandButton_Click;
		AutoScaleMode = AutoScaleMode.None;
		BackColor = Color.White;
		BorderStyle = BorderStyle.FixedSingle;
		Controls.Add(expandButton);
		Controls.Add(closePictureBox);
		DoubleBuffered = true;
		Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		Name = "_osr";
		Size = new Size(330, 268);
		MouseClick += RadioGroupPanel_MouseClick;
		((ISupportInitialize)closePictureBox).EndInit();
		ResumeLayout(false);
	}
}
