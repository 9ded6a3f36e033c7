using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ServerInfoPanel : UserControl
{
	private int colorPanelWidth;

	private ConnectionHolder connectionHolder;

	private IContainer components;

	private Panel colorPanel;

	private Panel buttonPanel;

	private Button newQueryButton;

	private Button defaultActionButton;

	private ToolTip toolTip;

	private ContextMenuStrip contextMenu;

	private Panel textPanel;

	private TextBox serverTextBox;

	private TextBox loginTextBox;

	private TextBox databaseTextBox;

	private Button connectionActionButton;

	private Button deleteButton;

	/// <summary>The tile of a favorite connection.</summary>
	internal ServerInfoPanel(ConnectionHolder connection)
	{
		this.InitializeComponent();
		this.SetColorPanelWidth(this.colorPanel.Width);
		this.ShowConnection(connection);
	}

	/// <summary>The tile's default action: a new query window on its connection.</summary>
	private void RunDefaultAction()
	{
		this.OpenNewQuery();
	}

	private int GetColorPanelWidth()
	{
		return this.colorPanelWidth;
	}

	private void SetColorPanelWidth(int width)
	{
		this.colorPanelWidth = width;
	}

	private void SetConnection(ConnectionHolder connection)
	{
		this.connectionHolder = connection;
	}

	internal ConnectionHolder GetConnection()
	{
		return this.connectionHolder;
	}

	private void ColorPanel_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			try
			{
				this.colorPanel.Width += 5;
				this.DoDragDrop(this, DragDropEffects.Move);
				(this.Parent.Parent as ExplorerContainer).SaveFavorites();
			}
			finally
			{
				this.colorPanel.Width = this.GetColorPanelWidth();
			}
		}
	}

	private void ShowConnection(ConnectionHolder connection)
	{
		this.SetConnection(connection);
		this.serverTextBox.Text = this.GetConnection().Connection.ServerNameNoDot;
		this.databaseTextBox.Text = UIConnectionInfoUtil.GetDatabaseName(this.GetConnection().Connection) ?? "";
		this.loginTextBox.Text = this.GetConnection().Connection.UserName;
		this.colorPanel.BackColor = connection.Color;
		if (connection.Color == Color.Transparent)
		{
			this.colorPanel.BorderStyle = BorderStyle.FixedSingle;
		}
		using (Graphics graphics = this.CreateGraphics())
		{
			int serverWidth = TextRenderer.MeasureText(this.serverTextBox.Text, this.serverTextBox.Font).Width;
			int databaseWidth = TextRenderer.MeasureText(this.databaseTextBox.Text, this.databaseTextBox.Font).Width;
			int loginWidth = TextRenderer.MeasureText(this.loginTextBox.Text, this.loginTextBox.Font).Width;
			int width = Math.Max(serverWidth, Math.Max(databaseWidth, loginWidth)) + 22;
			if (width < this.serverTextBox.Width)
			{
				base.Width -= this.serverTextBox.Width - width;
			}
		}
	}

	private void NewQueryMenuItem_Click(object sender, EventArgs e)
	{
		this.OpenNewQuery();
	}

	private void ConnectionActionMenuItem_Click(object sender, EventArgs e)
	{
		this.RunConnectionAction();
	}

	private void DefaultActionMenuItem_Click(object sender, EventArgs e)
	{
		this.RunDefaultAction();
	}

	private void DeleteMenuItem_Click(object sender, EventArgs e)
	{
		this.DeleteConnection();
	}

	private void DefaultActionButton_Click(object sender, EventArgs e)
	{
		this.RunDefaultAction();
	}

	private void NewQueryButton_Click(object sender, EventArgs e)
	{
		this.OpenNewQuery();
	}

	private void ConnectionActionButton_Click(object sender, EventArgs e)
	{
		this.RunConnectionAction();
	}

	private void DeleteButton_Click(object sender, EventArgs e)
	{
		this.DeleteConnection();
	}

	private void OpenNewQuery()
	{
		if (this.GetConnection().Connection != null)
		{
			ScriptFactory.CreateNewBlankScript(ScriptType.Sql, this.GetConnection().Connection, null);
		}
	}

	private void RunConnectionAction()
	{
		if (this.GetConnection().Connection != null)
		{
			ConnectionActions.ShowInObjectExplorer(this.GetConnection().Connection);
		}
	}

	private void DeleteConnection()
	{
		if (MessageBox.Show("Only selected servers will be shown in the corresponding fields:\n * Server\n * Database\n * Login\n\nProceed with deletion?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			(this.Parent.Parent as ExplorerContainer).RemoveFavorite(this.GetConnection());
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		this.contextMenu = new ContextMenuStrip(this.components);
		this.colorPanel = new Panel();
		this.buttonPanel = new Panel();
		this.deleteButton = new Button();
		this.connectionActionButton = new Button();
		this.newQueryButton = new Button();
		this.defaultActionButton = new Button();
		this.toolTip = new ToolTip(this.components);
		this.textPanel = new Panel();
		this.serverTextBox = new TextBox();
		this.loginTextBox = new TextBox();
		this.databaseTextBox = new TextBox();
		this.buttonPanel.SuspendLayout();
		this.textPanel.SuspendLayout();
		base.SuspendLayout();
		this.contextMenu.Name = "i";
		this.contextMenu.Size = new Size(61, 4);
		this.colorPanel.BackColor = Color.FromArgb(0, 127, 128);
		this.colorPanel.ContextMenuStrip = this.contextMenu;
		this.colorPanel.Dock = DockStyle.Left;
		this.colorPanel.Location = new Point(0, 0);
		this.colorPanel.Name = "c";
		this.colorPanel.Size = new Size(10, 62);
		this.colorPanel.TabIndex = 5;
		this.colorPanel.MouseDown += this.ColorPanel_MouseDown;
		this.buttonPanel.BackColor = SystemColors.Control;
		this.buttonPanel.ContextMenuStrip = this.contextMenu;
		this.buttonPanel.Controls.Add(this.deleteButton);
		this.buttonPanel.Controls.Add(this.connectionActionButton);
		this.buttonPanel.Controls.Add(this.newQueryButton);
		this.buttonPanel.Controls.Add(this.defaultActionButton);
		this.buttonPanel.Dock = DockStyle.Right;
		this.buttonPanel.Location = new Point(268, 0);
		this.buttonPanel.Name = "h";
		this.buttonPanel.Size = new Size(62, 62);
		this.buttonPanel.TabIndex = 7;
		this.deleteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.deleteButton.BackColor = Color.FromArgb(240, 240, 240);
		this.deleteButton.BackgroundImage = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmap3();
		this.deleteButton.BackgroundImageLayout = ImageLayout.Center;
		this.deleteButton.FlatStyle = FlatStyle.Flat;
		this.deleteButton.Location = new Point(33, 33);
		this.deleteButton.Name = "j";
		this.deleteButton.Size = new Size(22, 22);
		this.deleteButton.TabIndex = 6;
		this.deleteButton.UseVisualStyleBackColor = false;
		this.deleteButton.Click += this.DeleteButton_Click;
		this.connectionActionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.connectionActionButton.BackColor = Color.FromArgb(240, 240, 240);
		this.connectionActionButton.BackgroundImage = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmap5();
		this.connectionActionButton.BackgroundImageLayout = ImageLayout.Center;
		this.connectionActionButton.FlatStyle = FlatStyle.Flat;
		this.connectionActionButton.Location = new Point(33, 5);
		this.connectionActionButton.Name = "k";
		this.connectionActionButton.Size = new Size(22, 22);
		this.connectionActionButton.TabIndex = 5;
		this.connectionActionButton.UseVisualStyleBackColor = false;
		this.connectionActionButton.Click += this.ConnectionActionButton_Click;
		this.newQueryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.newQueryButton.BackColor = Color.FromArgb(240, 240, 240);
		this.newQueryButton.BackgroundImage = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmap6();
		this.newQueryButton.BackgroundImageLayout = ImageLayout.Center;
		this.newQueryButton.FlatStyle = FlatStyle.Flat;
		this.newQueryButton.Location = new Point(5, 33);
		this.newQueryButton.Name = "a";
		this.newQueryButton.Size = new Size(22, 22);
		this.newQueryButton.TabIndex = 4;
		this.newQueryButton.UseVisualStyleBackColor = false;
		this.newQueryButton.Click += this.NewQueryButton_Click;
		this.defaultActionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.defaultActionButton.BackColor = Color.FromArgb(240, 240, 240);
		this.defaultActionButton.BackgroundImage = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmap7();
		this.defaultActionButton.BackgroundImageLayout = ImageLayout.Center;
		this.defaultActionButton.FlatStyle = FlatStyle.Flat;
		this.defaultActionButton.Location = new Point(5, 5);
		this.defaultActionButton.Name = "b";
		this.defaultActionButton.Size = new Size(22, 22);
		this.defaultActionButton.TabIndex = 3;
		this.defaultActionButton.UseVisualStyleBackColor = false;
		this.defaultActionButton.Click += this.DefaultActionButton_Click;
		this.textPanel.BackColor = Color.White;
		this.textPanel.ContextMenuStrip = this.contextMenu;
		this.textPanel.Controls.Add(this.serverTextBox);
		this.textPanel.Controls.Add(this.loginTextBox);
		this.textPanel.Controls.Add(this.databaseTextBox);
		this.textPanel.Dock = DockStyle.Fill;
		this.textPanel.Location = new Point(10, 0);
		this.textPanel.Name = "f";
		this.textPanel.Size = new Size(258, 62);
		this.textPanel.TabIndex = 8;
		this.serverTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.serverTextBox.BackColor = Color.White;
		this.serverTextBox.BorderStyle = BorderStyle.None;
		this.serverTextBox.ContextMenuStrip = this.contextMenu;
		this.serverTextBox.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.serverTextBox.Location = new Point(3, 3);
		this.serverTextBox.Name = "e";
		this.serverTextBox.ReadOnly = true;
		this.serverTextBox.Size = new Size(252, 17);
		this.serverTextBox.TabIndex = 20;
		this.serverTextBox.Text = "AS";
		this.loginTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.loginTextBox.BackColor = Color.White;
		this.loginTextBox.BorderStyle = BorderStyle.None;
		this.loginTextBox.ContextMenuStrip = this.contextMenu;
		this.loginTextBox.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.loginTextBox.Location = new Point(22, 41);
		this.loginTextBox.Name = "d";
		this.loginTextBox.ReadOnly = true;
		this.loginTextBox.Size = new Size(233, 17);
		this.loginTextBox.TabIndex = 22;
		this.loginTextBox.Text = "SYSTEM";
		this.databaseTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.databaseTextBox.BackColor = Color.White;
		this.databaseTextBox.BorderStyle = BorderStyle.None;
		this.databaseTextBox.ContextMenuStrip = this.contextMenu;
		this.databaseTextBox.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.databaseTextBox.Location = new Point(22, 22);
		this.databaseTextBox.Name = "g";
		this.databaseTextBox.ReadOnly = true;
		this.databaseTextBox.Size = new Size(233, 17);
		this.databaseTextBox.TabIndex = 23;
		this.databaseTextBox.Text = "LocalServer";
		base.AutoScaleMode = AutoScaleMode.None;
		this.BackColor = Color.White;
		this.BorderStyle = BorderStyle.FixedSingle;
		this.ContextMenuStrip = this.contextMenu;
		base.Controls.Add(this.textPanel);
		base.Controls.Add(this.colorPanel);
		base.Controls.Add(this.buttonPanel);
		this.Margin = new Padding(5);
		base.Name = "p";
		base.Size = new Size(330, 62);
		this.buttonPanel.ResumeLayout(false);
		this.textPanel.ResumeLayout(false);
		this.textPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
