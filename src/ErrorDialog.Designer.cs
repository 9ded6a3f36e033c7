using System;
using System.Windows.Forms;

sealed partial class ErrorDialog : Form
{
    private global::System.ComponentModel.IContainer _components = null;
    private Label _i_labelMessage;
    private Label _i_labelMessageHigh;
    private Button _buttonResetNewQuery;
    private Button _buttonCancel;
    private Panel _panelAll;
    private Label _LabelCreateNewQuery;
    private Label _labelAlwaysopeHint;

    public ErrorDialog()
    {
        InitializeComponent();
    }

    public ErrorDialog(int value, int msgId, int msgIdHigh, LicenseCheck parent)
    {
        this._parent = parent;

        InitializeComponent();
        _i_labelMessage.Text = string.Format(_i_labelMessage.Text, msgId, msgIdHigh);
        _LabelCreateNewQuery.Text = string.Format(_LabelCreateNewQuery.Text, value);
    }

    private void _buttonCancel_Click(object sender, EventArgs e)
    {
        try
        {
            DialogResult = DialogResult.OK;
            this._parent.GetFirst();
        }
        catch
        {
            DialogResult = DialogResult.Retry;
            MessageBox.Show(
                ""
                + Environment.NewLine + ""
                , ""
                , MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        Close();
    }

    private void _buttonResetNewQuery_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void _panelAll_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            NativeMethods.ReleaseCapture();
            NativeMethods.SendMessage(Handle, IntConstants.fm(144), IntConstants.fm(4), 0);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (_components != null))
        {
            _components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
        this._i_labelMessage = new System.Windows.Forms.Label();
        this._i_labelMessageHigh = new System.Windows.Forms.Label();
        this._buttonResetNewQuery = new System.Windows.Forms.Button();
        this._buttonCancel = new System.Windows.Forms.Button();
        this._panelAll = new System.Windows.Forms.Panel();
        this._labelAlwaysopeHint = new System.Windows.Forms.Label();
        this._LabelCreateNewQuery = new System.Windows.Forms.Label();
        this._panelAll.SuspendLayout();
        this.SuspendLayout();
        // 
        // _i_labelMessage
        // 
        this._i_labelMessage.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this._i_labelMessage.BackColor = System.Drawing.Color.White;
        this._i_labelMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this._i_labelMessage.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._i_labelMessage.ForeColor = System.Drawing.Color.DarkRed;
        this._i_labelMessage.Location = new System.Drawing.Point(274, 97);
        this._i_labelMessage.Name = "labelMessage";
        this._i_labelMessage.Size = new System.Drawing.Size(312, 245);
        this._i_labelMessage.TabIndex = 0;
        this._i_labelMessage.Text = resources.GetString("_i_labelMessage.Text");
        this._i_labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this._i_labelMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this._panelAll_MouseDown);
        // 
        // _i_labelMessageHigh
        // 
        this._i_labelMessageHigh.Font = new System.Drawing.Font("Segoe UI", 15.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._i_labelMessageHigh.ForeColor = System.Drawing.SystemColors.ControlText;
        this._i_labelMessageHigh.Location = new System.Drawing.Point(52, 372);
        this._i_labelMessageHigh.Margin = new System.Windows.Forms.Padding(0);
        this._i_labelMessageHigh.Name = "labelMessage";
        this._i_labelMessageHigh.Size = new System.Drawing.Size(452, 68);
        this._i_labelMessageHigh.TabIndex = 4;
        this._i_labelMessageHigh.Text = resources.GetString("_i_labelMessageHigh.Text");
        this._i_labelMessageHigh.MouseDown += new System.Windows.Forms.MouseEventHandler(this._panelAll_MouseDown);
        // 
        // _buttonResetNewQuery
        // 
        this._buttonResetNewQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this._buttonResetNewQuery.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._buttonResetNewQuery.Location = new System.Drawing.Point(453, 413);
        this._buttonResetNewQuery.Name = "_buttonResetNewQuery";
        this._buttonResetNewQuery.Size = new System.Drawing.Size(58, 63);
        this._buttonResetNewQuery.TabIndex = 0;
        this._buttonResetNewQuery.Text = "Ok";
        this._buttonResetNewQuery.UseVisualStyleBackColor = true;
        this._buttonResetNewQuery.Click += new System.EventHandler(this._buttonCancel_Click);
        // 
        // _buttonCancel
        // 
        this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this._buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(128)))));
        this._buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this._buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this._buttonCancel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._buttonCancel.ForeColor = System.Drawing.Color.White;
        this._buttonCancel.Location = new System.Drawing.Point(47, 335);
        this._buttonCancel.Margin = new System.Windows.Forms.Padding(4);
        this._buttonCancel.Name = "_buttonCancel";
        this._buttonCancel.Size = new System.Drawing.Size(339, 66);
        this._buttonCancel.TabIndex = 1;
        this._buttonCancel.Text = "Cancel";
        this._buttonCancel.UseVisualStyleBackColor = false;
        this._buttonCancel.Click += new System.EventHandler(this._buttonResetNewQuery_Click);
        // 
        // _panelAll
        // 
        this._panelAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this._panelAll.Controls.Add(this._labelAlwaysopeHint);
        this._panelAll.Controls.Add(this._LabelCreateNewQuery);
        this._panelAll.Controls.Add(this._buttonResetNewQuery);
        this._panelAll.Controls.Add(this._i_labelMessageHigh);
        this._panelAll.Controls.Add(this._buttonCancel);
        this._panelAll.Controls.Add(this._i_labelMessage);
        this._panelAll.Dock = System.Windows.Forms.DockStyle.Left;
        this._panelAll.Location = new System.Drawing.Point(0, 0);
        this._panelAll.Name = "_panelAll";
        this._panelAll.Size = new System.Drawing.Size(155, 454);
        this._panelAll.TabIndex = 80;
        this._panelAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this._panelAll_MouseDown);
        // 
        // _labelAlwaysopeHint
        // 
        this._labelAlwaysopeHint.AutoSize = true;
        this._labelAlwaysopeHint.Location = new System.Drawing.Point(52, 455);
        this._labelAlwaysopeHint.Name = "_labelAlwaysopeHint";
        this._labelAlwaysopeHint.Size = new System.Drawing.Size(327, 31);
        this._labelAlwaysopeHint.TabIndex = 50;
        this._labelAlwaysopeHint.Text = "you can change behavior using options *>SSMSToolsPack>NewQueryTemplate>settings";
        this._labelAlwaysopeHint.MouseDown += new System.Windows.Forms.MouseEventHandler(this._panelAll_MouseDown);
        // 
        // _LabelCreateNewQuery
        // 
        this._LabelCreateNewQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(128)))));
        this._LabelCreateNewQuery.Dock = System.Windows.Forms.DockStyle.Top;
        this._LabelCreateNewQuery.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._LabelCreateNewQuery.ForeColor = System.Drawing.Color.White;
        this._LabelCreateNewQuery.Location = new System.Drawing.Point(0, 0);
        this._LabelCreateNewQuery.Margin = new System.Windows.Forms.Padding(0);
        this._LabelCreateNewQuery.Name = "labelMessage";
        this._LabelCreateNewQuery.Size = new System.Drawing.Size(456, 57);
        this._LabelCreateNewQuery.TabIndex = 31;
        this._LabelCreateNewQuery.Text = "New Query for data from {0}";
        this._LabelCreateNewQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this._LabelCreateNewQuery.MouseDown += new System.Windows.Forms.MouseEventHandler(this._panelAll_MouseDown);
        // 
        // ErrorDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.CancelButton = this._buttonCancel;
        this.ClientSize = new System.Drawing.Size(155, 454);
        this.Controls.Add(this._panelAll);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "_labelMessage";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "_labelMessage";
        this.TopMost = true;
        this._panelAll.ResumeLayout(false);
        this._panelAll.PerformLayout();
        this.ResumeLayout(false);

    }
}
