/*
 * A Windows Forms control that shows an icon beside a small bordered panel. Its level picks the
 * panel colour, its tooltip text goes to the icon, the panel and the control, and a flag picks one
 * of two bitmaps. The constructor must build the child controls first, since every setter uses
 * them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;

internal sealed partial class StatusIndicator : UserControl
{
  private string toolTipText;
  private double level;
  private IContainer components;
  private PictureBox picIcon;
  private Panel levelPanel;
  private ToolTip toolTip;

  internal StatusIndicator()
  {
    this.InitializeComponent();
  }

  internal double GetLevel()
  {
    return this.level;
  }

  private void SetLevelValue(double value)
  {
    this.level = value;
  }

  internal void SetLevel(double value)
  {
    // Store first, because the colour update reads the field.
    this.SetLevelValue(value);
    this.UpdateLevelDisplay();
  }

  internal string GetToolTipText()
  {
    return this.toolTipText;
  }

  internal void SetToolTipText(string text)
  {
    this.toolTipText = text;
    // Registering all three gives the same text wherever the pointer rests.
    this.toolTip.SetToolTip(this.picIcon, this.toolTipText);
    this.toolTip.SetToolTip(this.levelPanel, this.toolTipText);
    this.toolTip.SetToolTip(this, this.toolTipText);
  }

  internal void SetIconState(bool hasFindings)
  {
    if (hasFindings)
      this.picIcon.Image = Resources.GetBitmap16();
    else
      this.picIcon.Image = Resources.GetBitmap17();
  }

  /// <summary>
  /// Shows the level as the panel's colour: up to 33 green, up to 66 orange, above that red.
  /// </summary>
  private void UpdateLevelDisplay()
  {
    // Exactly 33 stays green and 33.5 turns orange; NaN fails both tests and shows red.
    this.levelPanel.BackColor = this.level <= 33.0 ? Color.DarkGreen : this.level <= 66.0 ? Color.DarkOrange : Color.DarkRed;
  }

  protected override void Dispose(bool disposing)
  {
    // The container owns the tooltip, so this disposes it too.
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.components = new Container();
    this.picIcon = new PictureBox();
    this.levelPanel = new Panel();
    this.toolTip = new ToolTip(this.components);
    ((ISupportInitialize) this.picIcon).BeginInit();
    this.SuspendLayout();
    this.picIcon.Anchor = AnchorStyles.Bottom;
    this.picIcon.BackColor = Color.White;
    this.picIcon.Location = new Point(8, 8);
    this.picIcon.Name = "PicIcon";
    this.picIcon.Size = new Size(22, 22);
    this.picIcon.SizeMode = PictureBoxSizeMode.StretchImage;
    this.picIcon.TabIndex = 1;
    this.picIcon.TabStop = false;
    this.levelPanel.Anchor = AnchorStyles.Bottom;
    this.levelPanel.BackColor = Color.White;
    this.levelPanel.BorderStyle = BorderStyle.FixedSingle;
    this.levelPanel.Location = new Point(113, 8);
    this.levelPanel.Name = "Panel1";
    this.levelPanel.Size = new Size(33, 22);
    this.levelPanel.TabIndex = 8;
    this.AutoScaleMode = AutoScaleMode.None;
    this.BackColor = Color.White;
    this.CausesValidation = false;
    this.Controls.Add(this.levelPanel);
    this.Controls.Add(this.picIcon);
    this.DoubleBuffered = true;
    this.Name = "LicenseStatus";
    this.Size = new Size(107, 264);
    ((ISupportInitialize) this.picIcon).EndInit();
    this.ResumeLayout(false);
  }
}
