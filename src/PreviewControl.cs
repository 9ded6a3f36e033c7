using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Thumbnail tile. Clicks on the tile, the image or the warning label all raise the same click
/// listeners, and double-clicks the same double-click listeners, always with this control as
/// sender.
/// </summary>
internal sealed class PreviewControl : UserControl
{
   private event EventHandler onSrvListClicked;
   private event EventHandler onCbBoxClicked;
   private int iUnhidedServersFlag;
   private string strNeededDbName;
   private System.ComponentModel.IContainer components;
   private Label lbMessage;
   private Panel pnlContent;
   private PictureBox pbArrow;
   private Panel pnlHideUnhide;
   /// <summary>
   /// The number is stored once here and has no setter, so GetPageNumber returns the same value for
   /// the life of the tile.
   /// </summary>
   public PreviewControl(int iSrvCntFlag)
   {
   InitializeComponent();
   setSrvCntFlag(iSrvCntFlag);
   }

   public void AddClicked(EventHandler srvListClicked)
     {
     onSrvListClicked += srvListClicked;
     }

   public void RemoveClicked(EventHandler srvListClicked)
     {
     onSrvListClicked -= srvListClicked;
     }

   public void AddDoubleClicked(EventHandler cbBoxClicked)
     {
     onCbBoxClicked += cbBoxClicked;
     }

   public void RemoveDoubleClicked(EventHandler cbBoxClicked)
     {
     onCbBoxClicked -= cbBoxClicked;
     }

   public int GetPageNumber()
     {
     return iUnhidedServersFlag;
     }

   private void setSrvCntFlag(int iSrvCntFlag)
     {
     this.iUnhidedServersFlag = iSrvCntFlag;
     }

   public void SetImage(Bitmap bitmapArrow)
     {
     // A null image only reveals the warning label. A previously set image stays in place, and a
     // later non-null image does not hide the label again.
     if (bitmapArrow != null)
       {
       pbArrow.BackgroundImageLayout = ImageLayout.Zoom;
       pbArrow.BackgroundImage = bitmapArrow;
       }
     else
       {
       lbMessage.Visible = true;
       }
     }

   public bool IsOverlayVisible()
     {
     return pnlContent.Visible;
     }

   /// <summary>
   /// Toggles the small strip at the top right, which starts hidden.
   /// </summary>
   public void SetOverlayVisible(bool pnlHideUnhideVisible)
     {
     pnlContent.Visible = pnlHideUnhideVisible;
     }

   public string GetCaption()
     {
     return strNeededDbName;
     }

   public void SetCaption(string strNeededDbName)
     {
     this.strNeededDbName = strNeededDbName;
     }

   /// <summary>
   /// The footer panel is docked left and starts hidden.
   /// </summary>
   public void HideFooter()
     {
     pnlHideUnhide.Visible = false;
     }

   public void ShowFooter()
     {
     pnlHideUnhide.Visible = true;
     }

   public bool IsFooterVisible()
     {
     return pnlHideUnhide.Visible;
     }

   private void pbArrowClick(object sender, System.EventArgs e)
     {
     // The null check skips the call when no listener is attached; invoking an empty event would
     // throw.
     if (onSrvListClicked != null)
       {
       onSrvListClicked.Invoke(this, e);
       }
     }

   private void controlClick(object sender, System.EventArgs e)
     {
     if (onSrvListClicked != null)
       {
       onSrvListClicked.Invoke(this, e);
       }
     }

   private void pbArrowDoubleClick(object sender, System.EventArgs e)
     {
     if (onCbBoxClicked != null)
       {
       onCbBoxClicked.Invoke(this, e);
       }
     }

   private void lbMessageDoubleClick(object sender, System.EventArgs e)
     {
     if (onCbBoxClicked != null)
       {
       onCbBoxClicked.Invoke(this, e);
       }
     }

   private void lbMessageClick(object sender, System.EventArgs e)
     {
     if (onSrvListClicked != null)
       {
       onSrvListClicked.Invoke(this, e);
       }
     }

   private void controlDoubleClick(object sender, System.EventArgs e)
     {
     if (onCbBoxClicked != null)
       {
       onCbBoxClicked.Invoke(this, e);
       }
     }

   private void InitializeComponent()
     {
     lbMessage = new Label();
     pnlContent = new Panel();
     pbArrow = new PictureBox();
     pnlHideUnhide = new Panel();
     ((System.ComponentModel.ISupportInitialize)pbArrow).BeginInit();
     SuspendLayout();
     lbMessage.BackColor = System.Drawing.Color.White;
     lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
     lbMessage.Location = new System.Drawing.Point(52, 52);
     lbMessage.Name = "lbMessage";
     lbMessage.Size = new System.Drawing.Size(105, 105);
     lbMessage.TabIndex = 44;
     lbMessage.Text = "SR";
     lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
     lbMessage.ForeColor = System.Drawing.Color.DarkRed;
     lbMessage.Visible = false;
     lbMessage.Click += new System.EventHandler(this.lbMessageClick);
     lbMessage.DoubleClick += new System.EventHandler(this.lbMessageDoubleClick);
     pnlContent.BackColor = System.Drawing.Color.DarkRed;
     pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
     pnlContent.Location = new System.Drawing.Point(178, 33);
     pnlContent.Name = "pnlContent";
     pnlContent.Size = new System.Drawing.Size(45, 22);
     pnlContent.TabIndex = 47;
     pnlContent.Visible = false;
     pbArrow.Anchor = (System.Windows.Forms.AnchorStyles)7;
     pbArrow.BackColor = System.Drawing.SystemColors.Window;
     pbArrow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
     pbArrow.Location = new System.Drawing.Point(33, 33);
     pbArrow.Name = "pbArrow";
     pbArrow.Size = new System.Drawing.Size(77, 77);
     pbArrow.TabIndex = 46;
     pbArrow.TabStop = false;
     pbArrow.Click += new System.EventHandler(this.pbArrowClick);
     pbArrow.DoubleClick += new System.EventHandler(this.pbArrowDoubleClick);
     pnlHideUnhide.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
     pnlHideUnhide.Dock = System.Windows.Forms.DockStyle.Left;
     pnlHideUnhide.Location = new System.Drawing.Point(0, 101);
     pnlHideUnhide.Name = "pnlHideUnhide";
     pnlHideUnhide.Size = new System.Drawing.Size(66, 44);
     pnlHideUnhide.TabIndex = 8;
     pnlHideUnhide.Visible = false;
     AutoScaleDimensions = new System.Drawing.SizeF((float)6, (float)13);
     AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
     BackColor = System.Drawing.Color.WhiteSmoke;
     Controls.Add(lbMessage);
     Controls.Add(pnlContent);
     Controls.Add(pnlHideUnhide);
     Controls.Add(pbArrow);
     Name = "PreviewControl";
     Size = new System.Drawing.Size(66, 66);
     Click += new System.EventHandler(this.controlClick);
     DoubleClick += new System.EventHandler(this.controlDoubleClick);
     ((System.ComponentModel.ISupportInitialize)pbArrow).EndInit();
     ResumeLayout(false);
     }

   /// <summary>
   /// Only the designer container is disposed here; child controls are released by the base class.
   /// </summary>
   protected override void Dispose(bool disposing)
     {
     if (disposing)
       {
       if (components != null)
         {
         components.Dispose();
         }
       }
     base.Dispose(disposing);
     }
}
