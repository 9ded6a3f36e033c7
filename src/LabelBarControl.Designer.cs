partial class LabelBarControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.captionLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.captionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.captionLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.captionLabel.Location = new System.Drawing.Point(31, -1);
        this.captionLabel.Margin = new System.Windows.Forms.Padding(0);
        this.captionLabel.Name = "label1";
        this.captionLabel.Size = new System.Drawing.Size(32, 33);
        this.captionLabel.TabIndex = 0;
        // 
        // LabelBarControl
        // 
        this.Controls.Add(this.captionLabel);
        this.DoubleBuffered = true;
        this.Name = "LabelBarControl";
        this.Size = new System.Drawing.Size(200, 33);
        this.ResumeLayout(false);
        this.SizeChanged += new System.EventHandler(this.label_Resize);

    }

    #endregion


    private System.Windows.Forms.Label captionLabel;
}
