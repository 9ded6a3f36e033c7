/*
 * A WinForms tile that shows one page image, with a warning label, an overlay panel and a footer
 * panel. Clicks and double-clicks on the tile, its image box or its warning label are passed on to
 * subscribers. Each one is raised again with this control as the sender, so handlers see the tile
 * and not the child control. The constructor builds the child controls before it stores the page
 * number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class PreviewControl : UserControl
{
   /// <summary>
   /// Raised for a click on the control, the image box or the warning label; callers subscribe
   /// through AddClicked and RemoveClicked.
   /// </summary>
   private event EventHandler clicked;
   private event EventHandler doubleClicked;
   private int pageNumber;
   /// <summary>
   /// Held only for callers through GetCaption and SetCaption; none of the child controls shows it.
   /// </summary>
   private string caption;
   private System.ComponentModel.IContainer components;
   private Label warningLabel;
   private Panel overlayPanel;
   private PictureBox imageBox;
   private Panel footerPanel;
   public PreviewControl(int pageNumber)
   {
   InitializeComponent();
   SetPageNumber(pageNumber);
   }

   public void AddClicked(EventHandler handler)
     {
     clicked += handler;
     }

   public void RemoveClicked(EventHandler handler)
     {
     clicked -= handler;
     }

   public void AddDoubleClicked(EventHandler handler)
     {
     doubleClicked += handler;
     }

   public void RemoveDoubleClicked(EventHandler handler)
     {
     doubleClicked -= handler;
     }

   public int GetPageNumber()
     {
     return pageNumber;
     }

   private void SetPageNumber(int pageNumber)
     {
     this.pageNumber = pageNumber;
     }

   /// <summary>
   /// A null image keeps any earlier background and only shows the warning label. A non-null image
   /// does not hide that label again.
   /// </summary>
   public void SetImage(Bitmap image)
     {
     if (image != null)
       {
       imageBox.BackgroundImageLayout = ImageLayout.Zoom;
       imageBox.BackgroundImage = image;
       }
     else
       {
       warningLabel.Visible = true;
       }
     }

   public bool IsOverlayVisible()
     {
     return overlayPanel.Visible;
     }

   public void SetOverlayVisible(bool visible)
     {
     overlayPanel.Visible = visible;
     }

   public string GetCaption()
     {
     return caption;
     }

   public void SetCaption(string caption)
     {
     this.caption = caption;
     }

   public void HideFooter()
     {
     footerPanel.Visible = false;
     }

   public void ShowFooter()
     {
     footerPanel.Visible = true;
     }

   public bool IsFooterVisible()
     {
     return footerPanel.Visible;
     }

   /// <summary>
   /// Passes this as the sender instead of the image box.
   /// </summary>
   private void imageBoxClick(object sender, System.EventArgs e)
     {
     if (clicked != null)
       {
       clicked.Invoke(this, e);
       }
     }

   private void controlClick(object sender, System.EventArgs e)
     {
     if (clicked != null)
       {
       clicked.Invoke(this, e);
       }
     }

   private void imageBoxDoubleClick(object sender, System.EventArgs e)
     {
     if (doubleClicked != null)
       {
       doubleClicked.Invoke(this, e);
       }
     }

   private void warningLabelDoubleClick(object sender, System.EventArgs e)
     {
     if (doubleClicked != null)
       {
       doubleClicked.Invoke(this, e);
       }
     }

   private void warningLabelClick(object sender, System.EventArgs e)
     {
     if (clicked != null)
       {
       clicked.Invoke(this, e);
       }
     }

   private void controlDoubleClick(object sender, System.EventArgs e)
     {
     if (doubleClicked != null)
       {
       doubleClicked.Invoke(this, e);
       }
     }

   /// <summary>
   /// Creates the four children with all but the image box hidden. Layout stays suspended until
   /// every child is added, and ResumeLayout(false) skips an immediate layout pass.
   /// </summary>
   private void InitializeComponent()
     {
     warningLabel = new Label();
     overlayPanel = new Panel();
     imageBox = new PictureBox();
     footerPanel = new Panel();
     ((System.ComponentModel.ISupportInitialize)imageBox).BeginInit();
     SuspendLayout();
     warningLabel.BackColor = System.Drawing.Color.White;
     warningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
     warningLabel.Location = new System.Drawing.Point(52, 52);
     warningLabel.Name = "lbMessage";
     warningLabel.Size = new System.Drawing.Size(105, 105);
     warningLabel.TabIndex = 44;
     warningLabel.Text = "SR";
     warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
     warningLabel.ForeColor = System.Drawing.Color.DarkRed;
     warningLabel.Visible = false;
     warningLabel.Click += new System.EventHandler(this.warningLabelClick);
     warningLabel.DoubleClick += new System.EventHandler(this.warningLabelDoubleClick);
     overlayPanel.BackColor = System.Drawing.Color.DarkRed;
     overlayPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
     overlayPanel.Location = new System.Drawing.Point(178, 33);
     overlayPanel.Name = "pnlContent";
     overlayPanel.Size = new System.Drawing.Size(45, 22);
     overlayPanel.TabIndex = 47;
     overlayPanel.Visible = false;
     imageBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
     imageBox.BackColor = System.Drawing.SystemColors.Window;
     imageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
     imageBox.Location = new System.Drawing.Point(33, 33);
     imageBox.Name = "pbArrow";
     imageBox.Size = new System.Drawing.Size(77, 77);
     imageBox.TabIndex = 46;
     imageBox.TabStop = false;
     imageBox.Click += new System.EventHandler(this.imageBoxClick);
     imageBox.DoubleClick += new System.EventHandler(this.imageBoxDoubleClick);
     footerPanel.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
     footerPanel.Dock = System.Windows.Forms.DockStyle.Left;
     footerPanel.Location = new System.Drawing.Point(0, 101);
     footerPanel.Name = "pnlHideUnhide";
     footerPanel.Size = new System.Drawing.Size(66, 44);
     footerPanel.TabIndex = 8;
     footerPanel.Visible = false;
     AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
     AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
     BackColor = System.Drawing.Color.WhiteSmoke;
     Controls.Add(warningLabel);
     Controls.Add(overlayPanel);
     Controls.Add(footerPanel);
     Controls.Add(imageBox);
     Name = "PreviewControl";
     Size = new System.Drawing.Size(66, 66);
     Click += new System.EventHandler(this.controlClick);
     DoubleClick += new System.EventHandler(this.controlDoubleClick);
     ((System.ComponentModel.ISupportInitialize)imageBox).EndInit();
     ResumeLayout(false);
     }

   /// <summary>
   /// Disposes the component container only when called from code, then always calls the base
   /// class.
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
