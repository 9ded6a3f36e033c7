/*
 * Edits the custom folders that group the children of one Object Explorer node, and saves them as
 * XML in the settings. The constructor wraps the node and its object children in ItemNode copies
 * and finds or creates the ItemGroup that owns every folder. Selecting a tree node loads a
 * ReportModel into the edit fields, or a fresh empty one when the root is selected. Adding
 * conditions appends to that model's list, which is bound to the grid. A commit writes the fields
 * back, adds the model to the owner and rebuilds the tree through CustomFolderTree, while the save
 * handler merges the owner's XML into the stored document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;
using SSMSToolsPackFeatures.Properties;

public partial class CustomFoldersForm : Form
{
    /// <summary>
    /// Tree root standing for the Object Explorer node; its GetOwner() group holds all folders
    /// edited here and is what the save handler serializes.
    /// </summary>
    private ItemNode _rootNode;
    /// <summary>
    /// Copies of the node's object children, passed to every rebuild so CustomFolderTree can place
    /// them under matching folders.
    /// </summary>
    private List<TreeNode> _objectNodes;
    /// <summary>
    /// Designer width of the value box, captured before any resize and restored when a type other
    /// than DynamicSQL is chosen.
    /// </summary>
    private int _conditionValueWidth;
    /// <summary>
    /// Index returned by Columns.Add for the delete checkbox column; CellClick compares against it
    /// to toggle only that column.
    /// </summary>
    private int _deleteColumnIndex;
    /// <summary>
    /// Folder whose fields are shown; selecting the root puts a new unsaved ReportModel here, so a
    /// commit then adds a new folder.
    /// </summary>
    private ReportModel _selectedFolder;
    private string _searchFilter;

    public string SearchFilter
    {
        get { return _searchFilter; }
        private set { _searchFilter = value; }
    }

    /// <summary>
    /// Must run after InitializeComponent so the designer width and combo height can be read.
    /// AutoSize is turned off so the text boxes can take the combo's height.
    /// </summary>
    private void InitForm()
    {
        _conditionValueWidth = txtConditionValue.Width;
        txtConditionValue.AutoSize = false;
        txtConditionValue.Height = ddlConditionType.Height;
        txtConditionValue.ResetText();
        txtConditionValueExtension.AutoSize = false;
        txtConditionValueExtension.Height = ddlConditionType.Height;
        txtConditionValueExtension.ResetText();
        _deleteColumnIndex = dgVariables.Columns.Add(
            new DataGridViewCheckBoxColumn
                {
                    DataPropertyName = "ToBeDeleted",
                    Name = "colItemManageFolderTargetControl",
                    HeaderText = "",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader
                });
        // With auto generation off, binding GetItems() shows only the delete and Name columns
        // added here.
        dgVariables.AutoGenerateColumns = false;
        dgVariables.Columns.Add(
            new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "Name",
                    HeaderText = "Variable",
                    DefaultCellStyle = dgVariables.DefaultCellStyle,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                });
        // The combo holds every ConditionTypeEnum value; other handlers compare
        // SelectedItem.ToString() with the enum name of DynamicSQL.
        ddlConditionType.DataSource = Enum.GetValues(typeof (ConditionTypeEnum));
    }

    /// <summary>
    /// isNew is true only for the root: Rename is shown for creating a folder, and Select and the
    /// prefix button are shown for editing an existing one. The condition inputs are cleared either
    /// way.
    /// </summary>
    private void SetAddButtonState(bool isNew)
    {
        ddlConditionType.SelectedItem = null;
        ddlConditionType.ResetText();
        btnColSelect.Visible = !isNew;
        btnRename.Visible = isNew;
        btnColPrefix.Visible = !isNew;
        txtConditionValueExtension.ResetText();
        txtConditionValue.ResetText();
        gbNodeData.Text = isNew ? StringLookup.Get(10768) : StringLookup.Get(10765);
    }

    /// <summary>
    /// Keyed images are copied by key, otherwise by index. The selected image is set to the same
    /// one so the icon does not change on selection.
    /// </summary>
    private void CopyNodeImage(TreeNode source, TreeNode target)
    {
        if (string.IsNullOrEmpty(source.ImageKey))
        {
            target.ImageIndex = source.ImageIndex;
            target.SelectedImageIndex = source.ImageIndex;
            return;
        }
        target.ImageKey = source.ImageKey;
        target.SelectedImageKey = source.ImageKey;
    }

    private void chkUseIcon_CheckedChanged(object sender, EventArgs e)
    {
        // The flag lives on the owner group, and the tree is rebuilt because folder layout is
        // drawn from it.
        _rootNode.GetOwner().SetUseIcon((sender as CheckBox).Checked);
        CustomFolderTree.AddFolderNodes(_rootNode, _objectNodes, _rootNode.GetOwner());
    }

    private void dgVariables_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        // A row index of -1 is the header row. The grid is ReadOnly, so the checkbox is toggled
        // here: null becomes true, and after that the value flips.
        if (e.RowIndex >= 0 && e.ColumnIndex == _deleteColumnIndex)
        {
            var checkBoxCell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            if (checkBoxCell != null)
            {
                if (checkBoxCell.Value == null)
                {
                    checkBoxCell.Value = true;
                }
                else
                {
                    checkBoxCell.Value = !((bool) checkBoxCell.Value);
                }
            }
        }
    }

    private void treeNodes_DragOver(object sender, DragEventArgs e)
    {
        var tvNodes = sender as TreeView;
        Point clientPoint = tvNodes.PointToClient(new Point(e.X, e.Y));
        // Hovering over a folder selects it, because DragDrop takes the drop target from
        // SelectedNode rather than from the drop point.
        if (tvNodes.GetNodeAt(clientPoint) is ModelNode)
        {
            tvNodes.SelectedNode = treeNodes.GetNodeAt(clientPoint);
        }
        // Inside a margin at the bottom or top edge, a scroll message is sent with argument 1 near
        // the bottom and 0 near the top. The message number and the margin both come from
        // IntConstants.
        if (clientPoint.Y + IntConstants.Get(22) > tvNodes.Height)
        {
            NativeMethods.SendMessage(tvNodes.Handle, (uint) IntConstants.Get(23), (IntPtr) 1, IntPtr.Zero);
        }
        else if (clientPoint.Y < IntConstants.Get(22))
        {
            NativeMethods.SendMessage(tvNodes.Handle, (uint) IntConstants.Get(23), (IntPtr) 0, IntPtr.Zero);
        }
    }

    private void NodeEditForm_Load(object sender, EventArgs e)
    {
        // The selected-node group box is shown only when cmbOperators has items at load time.
        gbSelectedFolder.Visible = cmbOperators.Items.Count > 0;
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        // Both a type and a non-empty value are required. DynamicSQL builds a KeyValueEntry from
        // both text boxes; any other type parses its enum name into a QueryCondition.
        if (ddlConditionType.SelectedItem == null || txtConditionValue.Text == "")
            return;
        FolderCondition condition = ddlConditionType.SelectedItem.ToString() ==
                                    Enum.GetName(typeof(ConditionTypeEnum), ConditionTypeEnum.DynamicSQL)
                                        ? (FolderCondition)
                                          new KeyValueEntry(txtConditionValue.Text,
                                                            txtConditionValueExtension.Text)
                                        : new QueryCondition(
                                              (ConditionTypeEnum)
                                              Enum.Parse(typeof (ConditionTypeEnum),
                                                         ddlConditionType.SelectedItem.ToString()),
                                              txtConditionValue.Text);
        _selectedFolder.AddItem(condition);
        // The grid is bound to the folder's list, so a refresh shows the new row.
        dgVariables.Refresh();
        ddlConditionType.SelectedItem = null;
        txtConditionValueExtension.ResetText();
        txtConditionValue.ResetText();
    }

    /// <summary>
    /// CommitSelectedFolder validates and commits the edits; the tree is rebuilt only when that
    /// succeeds.
    /// </summary>
    private void btnRename_Click(object sender, EventArgs e)
    {
        if (CommitSelectedFolder() != null)
        {
            CustomFolderTree.AddFolderNodes(_rootNode, _objectNodes, _rootNode.GetOwner());
            // Clearing the selection first makes AfterSelect fire even when the root is already
            // selected, so a fresh empty folder is loaded.
            treeNodes.SelectedNode = null;
            treeNodes.SelectedNode = _rootNode;
        }
    }

    private void btnColSelect_Click(object sender, EventArgs e)
    {
        // After a successful commit the tree is rebuilt and the folder is reselected by its
        // description.
        ReportModel folder = CommitSelectedFolder();
        if (folder != null)
            CustomFolderTree.AddFolderNodesAndSelect(_rootNode, _objectNodes, _rootNode.GetOwner(), folder.GetDescription());
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // The settings hold one XML document. The owner's element is matched on the name
        // attribute; an element without that attribute compares as null and never matches a named
        // owner. The match is replaced, or the owner's element is appended if none exists. This
        // handler is wired to btnMoveDown.
        XDocument doc = XDocument.Parse(OeCustomFoldersSettings.Instance().CustomFolders);
        ItemGroup owner = _rootNode.GetOwner();
        XElement existing = doc.Root.Elements(StringLookup.Get(10952))
                               .Where(f =>
                                          {
                                              XAttribute attribute = f.Attribute(StringLookup.Get(11568));
                                              return (attribute == null ? null : attribute.Value) == owner.GetName();
                                          })
                               .FirstOrDefault();
        XElement updated = XElement.Parse(owner.ToXml());
        if (existing == null)
            doc.Root.Add(updated);
        else
            existing.ReplaceWith(updated);
        OeCustomFoldersSettings.Instance().CustomFolders = doc.ToString();
        OeCustomFoldersSettings.Instance().Save();
        DialogResult = DialogResult.OK;
        Close();
    }

    private void treeNodes_DragEnter(object sender, DragEventArgs e)
    {
        // Accepts whatever effect the drag source allows, which is Move for ItemNode drags.
        e.Effect = e.AllowedEffect;
    }

    private ReportModel CommitSelectedFolder()
    {
        // Returns null when nothing was committed, so callers skip the rebuild.
        if (_selectedFolder == null || _rootNode == null || _rootNode.GetOwner() == null)
            return null;
        // If any other folder has the same title, ignoring case, lblIconStatus is shown and
        // nothing is written. For example, typing "tables" while a folder "Tables" exists is
        // rejected, but an unchanged title on the edited folder passes.
        if (_rootNode.GetOwner().GetItems().Any(IsDuplicateName))
        {
            lblIconStatus.Visible = true;
            return null;
        }
        _selectedFolder.SetTitle(txtConditionVariable.Text);
        // The numeric box holds the folder's order, and the two checkboxes map to expanded (1 or
        // 0) and match case.
        _selectedFolder.SetOrder(Convert.ToInt32(nudIconSize.Value));
        _selectedFolder.SetExpanded(chkUseConnectionPool.Checked ? 1 : 0);
        _selectedFolder.SetMatchCase(chkPoolUnusedConnections.Checked);
        // Icons are cached in the tree's image list under one key per icon number, so each image is
        // only added once.
        string iconName = CustomFolderTree.SettingsKey + _selectedFolder.GetIconNumber().ToString();
        if (!treeNodes.ImageList.Images.ContainsKey(iconName))
        {
            treeNodes.ImageList.Images.Add(iconName,
                                           btnIconBrowse.BackgroundImage ??
                                           Resources.GetBitmap18());
        }
        _rootNode.GetOwner().AddItem(_selectedFolder);

        BindingList<FolderCondition> conditions = _selectedFolder.GetItems();
        // Walking backwards keeps the indices not yet visited valid. For items 0 to 3 with 1 and 3
        // marked, 3 is removed first, then 1.
        for (int index = conditions.Count - 1; index >= 0; index--)
        {
            if (conditions[index].ToBeDeleted)
                conditions.RemoveAt(index);
        }
        // An expanded value of 1 means the pooling box was checked; the selected node is expanded or
        // collapsed to match.
        if (_selectedFolder.GetExpanded() != 0)
            treeNodes.SelectedNode.Expand();
        else
            treeNodes.SelectedNode.Collapse();
        return _selectedFolder;
    }

    private void ddlConditionType_SelectionChangeCommitted(object sender, EventArgs e)
    {
        // A cleared selection hides the extension panel and restores the width.
        var combo = sender as ComboBox;
        if (combo.SelectedItem == null)
        {
            pnFunctionCriteria.Visible = false;
            txtConditionValue.Width = _conditionValueWidth;
            return;
        }
        // For DynamicSQL the value box takes the extension box's width and the extension panel is
        // shown; otherwise the designer width returns.
        bool isDynamicSql = combo.SelectedItem.ToString() ==
                 Enum.GetName(typeof(ConditionTypeEnum), ConditionTypeEnum.DynamicSQL);
        txtConditionValue.Width = isDynamicSql
                                      ? txtConditionValueExtension.Width
                                      : _conditionValueWidth;
        pnFunctionCriteria.Visible = isDynamicSql;
    }

    private void treeNodes_ItemDrag(object sender, ItemDragEventArgs e)
    {
        // Only ItemNode items dragged with the left button start a Move drag.
        if (e.Item is ItemNode && e.Button == MouseButtons.Left)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
    }

    private void treeNodes_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // The edit group is disabled and the grid unbound first; only the two folder branches
        // enable it again.
        lblIconStatus.Visible = false;
        dgVariables.DataSource = null;
        gbNodeData.Enabled = false;
        if (e.Node == _rootNode)
        {
            _selectedFolder = new ReportModel("");
            SetAddButtonState(true);
            FillLeftPanel(_selectedFolder);
            dgVariables.DataSource = _selectedFolder.GetItems();
            gbNodeData.Enabled = true;
            return;
        }
        var node = e.Node as ModelNode;
        if (node != null && node.GetModel() != null)
        {
            _selectedFolder = node.GetModel();
            SetAddButtonState(false);
            FillLeftPanel(_selectedFolder);
            dgVariables.DataSource = _selectedFolder.GetItems();
            gbNodeData.Enabled = true;
            return;
        }
        // For any other node the fields are cleared and the group stays disabled.
        FillLeftPanel(null);
    }

    private void treeNodes_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        // Clicking with any button, right click included, also selects the node.
        treeNodes.SelectedNode = e.Node;
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        // Wired to btnColPrefix. After removing the folder from the owner, the tree is rebuilt and
        // the root reselected, with the same null-first step as Rename.
        if (_selectedFolder != null)
        {
            _rootNode.GetOwner().RemoveItem(_selectedFolder);
            CustomFolderTree.AddFolderNodes(_rootNode, _objectNodes, _rootNode.GetOwner());
            treeNodes.SelectedNode = null;
            treeNodes.SelectedNode = _rootNode;
        }
    }

    private bool IsDuplicateName(ReportModel folder)
    {
        // The folder being edited is excluded so that saving it under its own title is allowed.
        if (folder != _selectedFolder)
            return string.Equals(folder.GetTitle(), txtConditionVariable.Text, StringComparison.OrdinalIgnoreCase);
        return false;
    }

    /// <summary>
    /// Edits the folders of the Object Explorer node: the tree shows the node with its folders and
    /// its objects, sorted as the folders' conditions say.
    /// </summary>
    public CustomFoldersForm(Host host, string title, TreeNode node)
    {
        InitializeComponent();
        InitForm();
        Text = title;
        // A fresh image list, which the commit fills with folder icons keyed by icon number.
        treeNodes.ImageList = new ImageList();
        INavigableItem item = node as INavigableItem;
        string tagId = CustomFolderTree.GetTagId(item);
        // Reuses the stored group for this node's tag id, or starts a new one named after the
        // node.
        ItemGroup owner = CustomFolderTree.FindFolder(tagId) ?? new ItemGroup(tagId, node.Text, false);
        _rootNode = new ItemNode(node.Text, item, owner);
        CopyNodeImage(node, _rootNode);
        _objectNodes = new List<TreeNode>();
        foreach (TreeNode child in CustomFolderTree.GetObjectNodes(node))
        {
            // Each object copy gets the same owner as the root.
            var objectNode = new ItemNode(child.Text, child as INavigableItem, owner);
            CopyNodeImage(child, objectNode);
            _objectNodes.Add(objectNode);
        }
        treeNodes.Nodes.Add(_rootNode);
        chkUseIcon.Checked = owner.GetUseIcon();
        // Folders are built only after the root is in the tree; selecting the root then loads an
        // empty new folder.
        CustomFolderTree.AddFolderNodes(_rootNode, _objectNodes, owner);
        _rootNode.Expand();
        treeNodes.SelectedNode = _rootNode;
    }

    /// <summary>
    /// Shows the folder's name, order, expansion and match-case flag; null clears the fields.
    /// </summary>
    private void FillLeftPanel(ReportModel folder)
    {
        txtConditionVariable.Text = folder == null ? "" : folder.GetTitle();
        // With no folder, the order is 0 and both checkboxes are cleared.
        nudIconSize.Value = folder == null ? 0 : folder.GetOrder();
        chkUseConnectionPool.Checked = folder != null && folder.GetExpanded() != 0;
        chkPoolUnusedConnections.Checked = folder != null && folder.GetMatchCase();
    }

    /// <summary>
    /// An object dropped on a folder gets a condition of its own in that folder.
    /// </summary>
    private void treeNodes_DragDrop(object sender, DragEventArgs e)
    {
        var dropped = e.Data.GetData(typeof(ItemNode)) as ItemNode;
        // The target is the node DragOver selected; drops that are not on a folder, or that carry
        // no navigable item, are ignored.
        var folderNode = treeNodes.SelectedNode as ModelNode;
        if (dropped == null || folderNode == null || dropped.GetNavigableItem() == null)
            return;
        ReportModel folder = folderNode.GetModel();
        // The condition matches the dropped object by its Context.Name using Equal.
        folder.AddItem(new QueryCondition(ConditionTypeEnum.Equal, dropped.GetNavigableItem().Context.Name));
        CustomFolderTree.AddFolderNodesAndSelect(_rootNode, _objectNodes, _rootNode.GetOwner(), folder.GetDescription());
    }

    private void btnChangeNodeName_Click(object sender, EventArgs e)
    {
        // The combo text becomes the title and then goes through the same commit and reselect as
        // the Select button.
        txtConditionVariable.Text = cmbOperators.Text;
        btnColSelect_Click(sender, e);
    }

    /// <summary>
    /// The chosen image becomes the folder's icon, under an icon key of its own.
    /// </summary>
    private void btnIconBrowse_Click(object sender, EventArgs e)
    {
        using (var dialog = new OpenFileDialog { Filter = "Images|*.bmp;*.png;*.gif;*.jpg;*.ico" })
        {
            if (_selectedFolder == null || dialog.ShowDialog(this) != DialogResult.OK)
                return;
            btnIconBrowse.BackgroundImage = Image.FromFile(dialog.FileName);
            // The number is one past the current image count. With 3 images it becomes 4, and the
            // commit then caches the image under SettingsKey followed by "4".
            _selectedFolder.SetIconNumber(treeNodes.ImageList.Images.Count + 1);
        }
    }

    /// <summary>
    /// Container owning the tooltip; Dispose releases it with the form.
    /// </summary>
    private IContainer components;
    private Panel pnToolsInstallButton;
    private TreeView treeNodes;
    private CheckBox chkUseIcon;
    private SplitContainer mainGroupContainer;
    private Label lblSpace;
    private Label oeTitleInfo;
    private Button btnRename;
    private TextBox txtConditionVariable;
    private Label lblIconName;
    private Button btnColPrefix;
    private Label lbScript;
    private DataGridView dgVariables;
    private Button btnMoveDown;
    private Button btnMoveUp;
    private Button btnColSelect;
    private Panel pnConditionCriteria;
    private Panel pnFunctionCriteria;
    private Label lblExtended;
    private TextBox txtConditionValueExtension;
    private ComboBox ddlConditionType;
    private TextBox txtConditionValue;
    private Button btnAdd;
    private Label oeTreeInfo;
    private GroupBox gbNodeData;
    private Button btnChangeNodeName;
    private GroupBox gbSelectedFolder;
    private ComboBox cmbOperators;
    private Label lblLegend;
    private Button btnIconBrowse;
    private Label btnAutoImport;
    private CheckBox chkUseConnectionPool;
    private Label lblGrossRowsAffected;
    private ToolTip toolTip;
    private Label lblIconStatus;
    private NumericUpDown nudIconSize;
    private CheckBox chkPoolUnusedConnections;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout, with sizes and positions read from IntConstants. The wiring matters:
    /// btnColPrefix runs btnRemove_Click, btnMoveDown runs btnSave_Click, and btnMoveUp returns
    /// Cancel as the form's CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        this.pnToolsInstallButton = new System.Windows.Forms.Panel();
        this.treeNodes = new System.Windows.Forms.TreeView();
        this.chkUseIcon = new System.Windows.Forms.CheckBox();
        this.mainGroupContainer = new System.Windows.Forms.SplitContainer();
        this.oeTreeInfo = new System.Windows.Forms.Label();
        this.chkPoolUnusedConnections = new System.Windows.Forms.CheckBox();
        this.lblLegend = new System.Windows.Forms.Label();
        this.gbSelectedFolder = new System.Windows.Forms.GroupBox();
        this.cmbOperators = new System.Windows.Forms.ComboBox();
        this.btnChangeNodeName = new System.Windows.Forms.Button();
        this.gbNodeData = new System.Windows.Forms.GroupBox();
        this.nudIconSize = new System.Windows.Forms.NumericUpDown();
        this.lblIconStatus = new System.Windows.Forms.Label();
        this.lblGrossRowsAffected = new System.Windows.Forms.Label();
        this.chkUseConnectionPool = new System.Windows.Forms.CheckBox();
        this.btnAutoImport = new System.Windows.Forms.Label();
        this.btnIconBrowse = new System.Windows.Forms.Button();
        this.lblIconName = new System.Windows.Forms.Label();
        this.pnConditionCriteria = new System.Windows.Forms.Panel();
        this.txtConditionValue = new System.Windows.Forms.TextBox();
        this.pnFunctionCriteria = new System.Windows.Forms.Panel();
        this.lblExtended = new System.Windows.Forms.Label();
        this.txtConditionValueExtension = new System.Windows.Forms.TextBox();
        this.ddlConditionType = new System.Windows.Forms.ComboBox();
        this.btnAdd = new System.Windows.Forms.Button();
        this.lblSpace = new System.Windows.Forms.Label();
        this.txtConditionVariable = new System.Windows.Forms.TextBox();
        this.dgVariables = new System.Windows.Forms.DataGridView();
        this.lbScript = new System.Windows.Forms.Label();
        this.btnColPrefix = new System.Windows.Forms.Button();
        this.btnColSelect = new System.Windows.Forms.Button();
        this.btnRename = new System.Windows.Forms.Button();
        this.btnMoveUp = new System.Windows.Forms.Button();
        this.btnMoveDown = new System.Windows.Forms.Button();
        this.oeTitleInfo = new System.Windows.Forms.Label();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.mainGroupContainer)).BeginInit();
        this.mainGroupContainer.Panel1.SuspendLayout();
        this.mainGroupContainer.Panel2.SuspendLayout();
        this.mainGroupContainer.SuspendLayout();
        this.gbSelectedFolder.SuspendLayout();
        this.gbNodeData.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudIconSize)).BeginInit();
        this.pnConditionCriteria.SuspendLayout();
        this.pnFunctionCriteria.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgVariables)).BeginInit();
        this.SuspendLayout();
        // 
        // pnToolsInstallButton
        // 
        this.pnToolsInstallButton.BackColor = System.Drawing.Color.FromArgb(0, IntConstants.Get(127), IntConstants.Get(128));
        this.pnToolsInstallButton.Dock = DockStyle.Bottom;
        this.pnToolsInstallButton.Location = new System.Drawing.Point(0, IntConstants.Get(421));
        this.pnToolsInstallButton.Name = "pnToolsInstallButton";
        this.pnToolsInstallButton.Size = new System.Drawing.Size(IntConstants.Get(422), IntConstants.Get(25));
        this.pnToolsInstallButton.TabIndex = IntConstants.Get(7);
        // 
        // treeNodes
        // 
        this.treeNodes.AllowDrop = true;
        this.treeNodes.Dock = DockStyle.Fill;
        this.treeNodes.HideSelection = false;
        this.treeNodes.Location = new System.Drawing.Point(0, IntConstants.Get(113));
        this.treeNodes.Name = "treeNodes";
        this.treeNodes.Size = new System.Drawing.Size(IntConstants.Get(423), IntConstants.Get(424));
        this.treeNodes.TabIndex = 1;
        this.treeNodes.ItemDrag += new ItemDragEventHandler(this.treeNodes_ItemDrag);
        this.treeNodes.AfterSelect += new TreeViewEventHandler(this.treeNodes_AfterSelect);
        this.treeNodes.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeNodes_NodeMouseClick);
        this.treeNodes.DragDrop += new DragEventHandler(this.treeNodes_DragDrop);
        this.treeNodes.DragEnter += new DragEventHandler(this.treeNodes_DragEnter);
        this.treeNodes.DragOver += new DragEventHandler(this.treeNodes_DragOver);
        // 
        // chkUseIcon
        // 
        this.chkUseIcon.AutoSize = true;
        this.chkUseIcon.Location = new System.Drawing.Point(IntConstants.Get(45), IntConstants.Get(25));
        this.chkUseIcon.Name = "chkUseIcon";
        this.chkUseIcon.Size = new System.Drawing.Size(IntConstants.Get(425), IntConstants.Get(76));
        this.chkUseIcon.TabIndex = IntConstants.Get(4);
        this.chkUseIcon.Text = "Use Icon";
        this.chkUseIcon.UseVisualStyleBackColor = true;
        this.chkUseIcon.CheckedChanged += new EventHandler(this.chkUseIcon_CheckedChanged);
        // 
        // mainGroupContainer
        // 
        this.mainGroupContainer.Dock = DockStyle.Fill;
        this.mainGroupContainer.Location = new System.Drawing.Point(0, IntConstants.Get(61));
        this.mainGroupContainer.Name = "mainGroupContainer";
        // 
        // mainGroupContainer.Panel1
        // 
        this.mainGroupContainer.Panel1.Controls.Add(this.treeNodes);
        this.mainGroupContainer.Panel1.Controls.Add(this.oeTreeInfo);
        // 
        // mainGroupContainer.Panel2
        // 
        this.mainGroupContainer.Panel2.Controls.Add(this.lblLegend);
        this.mainGroupContainer.Panel2.Controls.Add(this.gbSelectedFolder);
        this.mainGroupContainer.Panel2.Controls.Add(this.gbNodeData);
        this.mainGroupContainer.Panel2.Controls.Add(this.btnMoveUp);
        this.mainGroupContainer.Panel2.Controls.Add(this.btnMoveDown);
        this.mainGroupContainer.Panel2.Controls.Add(this.chkUseIcon);
        this.mainGroupContainer.Size = new System.Drawing.Size(IntConstants.Get(422), IntConstants.Get(278));
        this.mainGroupContainer.SplitterDistance = IntConstants.Get(423);
        this.mainGroupContainer.TabIndex = 0;
        // 
        // oeTreeInfo
        // 
        this.oeTreeInfo.BackColor = SystemColors.Window;
        this.oeTreeInfo.BorderStyle = BorderStyle.FixedSingle;
        this.oeTreeInfo.Dock = DockStyle.Top;
        this.oeTreeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", IntConstants.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.oeTreeInfo.Location = new System.Drawing.Point(0, 0);
        this.oeTreeInfo.Name = "oeTreeInfo";
        this.oeTreeInfo.Padding = new Padding(IntConstants.Get(35), 0, 0, 0);
        this.oeTreeInfo.Size = new System.Drawing.Size(IntConstants.Get(423), IntConstants.Get(113));
        this.oeTreeInfo.TabIndex = IntConstants.Get(354);
        this.oeTreeInfo.Text = StringLookup.Get(10695);
        this.oeTreeInfo.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // chkPoolUnusedConnections
        // 
        this.chkPoolUnusedConnections.AutoSize = true;
        this.chkPoolUnusedConnections.Location = new System.Drawing.Point(IntConstants.Get(35), IntConstants.Get(79));
        this.chkPoolUnusedConnections.Name = "chkPoolUnusedConnections";
        this.chkPoolUnusedConnections.Size = new System.Drawing.Size(IntConstants.Get(426), IntConstants.Get(76));
        this.chkPoolUnusedConnections.TabIndex = IntConstants.Get(344);
        this.chkPoolUnusedConnections.Text = "Pool unused connections";
        this.chkPoolUnusedConnections.UseVisualStyleBackColor = true;
        // 
        // lblLegend
        // 
        this.lblLegend.Anchor = (AnchorStyles)IntConstants.Get(31);
        this.lblLegend.BackColor = SystemColors.Control;
        this.lblLegend.ForeColor = Color.DarkGreen;
        this.lblLegend.Location = new System.Drawing.Point(IntConstants.Get(45), IntConstants.Get(389));
        this.lblLegend.Name = "lblLegend";
        this.lblLegend.Size = new System.Drawing.Size(IntConstants.Get(400), IntConstants.Get(30));
        this.lblLegend.TabIndex = IntConstants.Get(181);
        this.lblLegend.TextAlign = (ContentAlignment)IntConstants.Get(43);
        // 
        // gbSelectedFolder
        // 
        this.gbSelectedFolder.Anchor = (AnchorStyles)IntConstants.Get(31);
        this.gbSelectedFolder.Controls.Add(this.cmbOperators);
        this.gbSelectedFolder.Controls.Add(this.btnChangeNodeName);
        this.gbSelectedFolder.Location = new System.Drawing.Point(IntConstants.Get(45), IntConstants.Get(405));
        this.gbSelectedFolder.Name = "gbSelectedFolder";
        this.gbSelectedFolder.Size = new System.Drawing.Size(IntConstants.Get(400), IntConstants.Get(294));
        this.gbSelectedFolder.TabIndex = IntConstants.Get(181);
        this.gbSelectedFolder.TabStop = false;
        this.gbSelectedFolder.Text = "  Selected node  ";
        // 
        // cmbOperators
        // 
        this.cmbOperators.Anchor = (AnchorStyles)IntConstants.Get(31);
        this.cmbOperators.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        this.cmbOperators.AutoCompleteSource = (AutoCompleteSource)IntConstants.Get(20);
        this.cmbOperators.DropDownHeight = IntConstants.Get(341);
        this.cmbOperators.FormattingEnabled = true;
        this.cmbOperators.IntegralHeight = false;
        this.cmbOperators.Location = new System.Drawing.Point(IntConstants.Get(52), IntConstants.Get(87));
        this.cmbOperators.Name = "cmbOperators";
        this.cmbOperators.Size = new System.Drawing.Size(IntConstants.Get(427), IntConstants.Get(56));
        this.cmbOperators.TabIndex = IntConstants.Get(57);
        // 
        // btnChangeNodeName
        // 
        this.btnChangeNodeName.Anchor = (AnchorStyles)IntConstants.Get(52);
        this.btnChangeNodeName.Location = new System.Drawing.Point(IntConstants.Get(295), IntConstants.Get(42));
        this.btnChangeNodeName.Name = "btnChangeNodeName";
        this.btnChangeNodeName.Size = new System.Drawing.Size(IntConstants.Get(209), IntConstants.Get(87));
        this.btnChangeNodeName.TabIndex = IntConstants.Get(294);
        this.btnChangeNodeName.Text = "Change node  name";
        this.btnChangeNodeName.UseVisualStyleBackColor = true;
        this.btnChangeNodeName.Click += new EventHandler(this.btnChangeNodeName_Click);
        // 
        // gbNodeData
        // 
        this.gbNodeData.Anchor = (AnchorStyles)IntConstants.Get(31);
        this.gbNodeData.Controls.Add(this.chkPoolUnusedConnections);
        this.gbNodeData.Controls.Add(this.nudIconSize);
        this.gbNodeData.Controls.Add(this.lblIconStatus);
        this.gbNodeData.Controls.Add(this.lblGrossRowsAffected);
        this.gbNodeData.Controls.Add(this.chkUseConnectionPool);
        this.gbNodeData.Controls.Add(this.btnAutoImport);
        this.gbNodeData.Controls.Add(this.btnIconBrowse);
        this.gbNodeData.Controls.Add(this.lblIconName);
        this.gbNodeData.Controls.Add(this.pnConditionCriteria);
        this.gbNodeData.Controls.Add(this.lblSpace);
        this.gbNodeData.Controls.Add(this.txtConditionVariable);
        this.gbNodeData.Controls.Add(this.dgVariables);
        this.gbNodeData.Controls.Add(this.lbScript);
        this.gbNodeData.Controls.Add(this.btnColPrefix);
        this.gbNodeData.Controls.Add(this.btnColSelect);
        this.gbNodeData.Controls.Add(this.btnRename);
        this.gbNodeData.Location = new System.Drawing.Point(IntConstants.Get(45), IntConstants.Get(179));
        this.gbNodeData.Name = "gbNodeData";
        this.gbNodeData.Size = new System.Drawing.Size(IntConstants.Get(400), IntConstants.Get(349));
        this.gbNodeData.TabIndex = IntConstants.Get(8);
        this.gbNodeData.TabStop = false;
        this.gbNodeData.Text = "  Connection Folder  ";
        // 
        // nudIconSize
        // 
        this.nudIconSize.BorderStyle = BorderStyle.FixedSingle;
        this.nudIconSize.Location = new System.Drawing.Point(IntConstants.Get(428), IntConstants.Get(243));
        this.nudIconSize.Maximum = new decimal(new int[] { IntConstants.Get(207), 0, 0, 0 });
        this.nudIconSize.Name = "nudIconSize";
        this.nudIconSize.Size = new System.Drawing.Size(IntConstants.Get(71), IntConstants.Get(22));
        this.nudIconSize.TabIndex = IntConstants.Get(260);
        this.nudIconSize.TextAlign = HorizontalAlignment.Center;
        // 
        // lblIconStatus
        // 
        this.lblIconStatus.Anchor = (AnchorStyles)IntConstants.Get(50);
        this.lblIconStatus.BackColor = Color.White;
        this.lblIconStatus.BorderStyle = BorderStyle.FixedSingle;
        this.lblIconStatus.ForeColor = Color.DarkRed;
        this.lblIconStatus.Location = new System.Drawing.Point(IntConstants.Get(52), IntConstants.Get(429));
        this.lblIconStatus.Name = "lblIconStatus";
        this.lblIconStatus.Size = new System.Drawing.Size(IntConstants.Get(430), IntConstants.Get(56));
        this.lblIconStatus.TabIndex = IntConstants.Get(148);
        this.lblIconStatus.Text = "Tools buttons are missing in Options. Install buttons by clicking here to work pr" +
            "operly.";
        this.lblIconStatus.TextAlign = ContentAlignment.MiddleLeft;
        this.lblIconStatus.Visible = false;
        // 
        // lblGrossRowsAffected
        // 
        this.lblGrossRowsAffected.AutoSize = true;
        this.lblGrossRowsAffected.Location = new System.Drawing.Point(IntConstants.Get(431), IntConstants.Get(190));
        this.lblGrossRowsAffected.Name = "lblGrossRowsAffected";
        this.lblGrossRowsAffected.Size = new System.Drawing.Size(IntConstants.Get(70), IntConstants.Get(31));
        this.lblGrossRowsAffected.TabIndex = IntConstants.Get(243);
        this.lblGrossRowsAffected.Text = "Icon size";
        // 
        // chkUseConnectionPool
        // 
        this.chkUseConnectionPool.AutoSize = true;
        this.chkUseConnectionPool.Location = new System.Drawing.Point(IntConstants.Get(35), IntConstants.Get(344));
        this.chkUseConnectionPool.Name = "chkUseConnectionPool";
        this.chkUseConnectionPool.Size = new System.Drawing.Size(IntConstants.Get(95), IntConstants.Get(76));
        this.chkUseConnectionPool.TabIndex = IntConstants.Get(172);
        this.chkUseConnectionPool.Text = "Use Pooling";
        this.chkUseConnectionPool.UseVisualStyleBackColor = true;
        // 
        // btnAutoImport
        // 
        this.btnAutoImport.Anchor = (AnchorStyles)IntConstants.Get(52);
        this.btnAutoImport.AutoSize = true;
        this.btnAutoImport.Location = new System.Drawing.Point(IntConstants.Get(327), IntConstants.Get(43));
        this.btnAutoImport.Name = "btnAutoImport";
        this.btnAutoImport.Size = new System.Drawing.Size(IntConstants.Get(294), IntConstants.Get(31));
        this.btnAutoImport.TabIndex = IntConstants.Get(294);
        this.btnAutoImport.Text = "Use selected XML data as default";
        // 
        // btnIconBrowse
        // 
        this.btnIconBrowse.Anchor = (AnchorStyles)IntConstants.Get(52);
        this.btnIconBrowse.BackgroundImage = Resources.GetBitmap18();
        this.btnIconBrowse.BackgroundImageLayout = ImageLayout.Center;
        this.btnIconBrowse.FlatStyle = FlatStyle.Flat;
        this.btnIconBrowse.Location = new System.Drawing.Point(IntConstants.Get(405), IntConstants.Get(254));
        this.btnIconBrowse.Name = "btnIconBrowse";
        this.btnIconBrowse.Size = new System.Drawing.Size(IntConstants.Get(113), IntConstants.Get(42));
        this.btnIconBrowse.TabIndex = IntConstants.Get(35);
        this.btnIconBrowse.UseVisualStyleBackColor = true;
        this.btnIconBrowse.Click += new EventHandler(this.btnIconBrowse_Click);
        // 
        // lblIconName
        // 
        this.lblIconName.AutoSize = true;
        this.lblIconName.Location = new System.Drawing.Point(IntConstants.Get(44), IntConstants.Get(43));
        this.lblIconName.Name = "lblIconName";
        this.lblIconName.Size = new System.Drawing.Size(IntConstants.Get(186), IntConstants.Get(31));
        this.lblIconName.TabIndex = IntConstants.Get(54);
        this.lblIconName.Text = "Name of the icon";
        // 
        // pnConditionCriteria
        // 
        this.pnConditionCriteria.Anchor = (AnchorStyles)IntConstants.Get(31);
        this.pnConditionCriteria.BackColor = Color.Transparent;
        this.pnConditionCriteria.Controls.Add(this.txtConditionValue);
        this.pnConditionCriteria.Controls.Add(this.pnFunctionCriteria);
        this.pnConditionCriteria.Controls.Add(this.ddlConditionType);
        this.pnConditionCriteria.Controls.Add(this.btnAdd);
        this.pnConditionCriteria.Location = new System.Drawing.Point(IntConstants.Get(33), IntConstants.Get(323));
        this.pnConditionCriteria.Name = "pnConditionCriteria";
        this.pnConditionCriteria.Size = new System.Drawing.Size(IntConstants.Get(332), IntConstants.Get(146));
        this.pnConditionCriteria.TabIndex = IntConstants.Get(25);
        // 
        // txtConditionValue
        // 
        this.txtConditionValue.Location = new System.Drawing.Point(IntConstants.Get(127), IntConstants.Get(8));
        this.txtConditionValue.Name = "txtConditionValue";
        this.txtConditionValue.Size = new System.Drawing.Size(IntConstants.Get(432), IntConstants.Get(22));
        this.txtConditionValue.TabIndex = IntConstants.Get(45);
        // 
        // pnFunctionCriteria
        // 
        this.pnFunctionCriteria.BackColor = Color.Transparent;
        this.pnFunctionCriteria.Controls.Add(this.lblExtended);
        this.pnFunctionCriteria.Controls.Add(this.txtConditionValueExtension);
        this.pnFunctionCriteria.Location = new System.Drawing.Point(IntConstants.Get(127), IntConstants.Get(8));
        this.pnFunctionCriteria.Name = "pnFunctionCriteria";
        this.pnFunctionCriteria.Size = new System.Drawing.Size(IntConstants.Get(432), IntConstants.Get(42));
        this.pnFunctionCriteria.TabIndex = IntConstants.Get(33);
        this.pnFunctionCriteria.Visible = false;
        // 
        // lblExtended
        // 
        this.lblExtended.AutoSize = true;
        this.lblExtended.Location = new System.Drawing.Point(IntConstants.Get(363), IntConstants.Get(7));
        this.lblExtended.Name = "lblExtended";
        this.lblExtended.Size = new System.Drawing.Size(IntConstants.Get(243), IntConstants.Get(31));
        this.lblExtended.TabIndex = IntConstants.Get(82);
        this.lblExtended.Text = "Use single quotes instead";
        // 
        // txtConditionValueExtension
        // 
        this.txtConditionValueExtension.Anchor = (AnchorStyles)IntConstants.Get(52);
        this.txtConditionValueExtension.Location = new System.Drawing.Point(IntConstants.Get(147), 0);
        this.txtConditionValueExtension.Name = "txtConditionValueExtension";
        this.txtConditionValueExtension.Size = new System.Drawing.Size(IntConstants.Get(66), IntConstants.Get(22));
        this.txtConditionValueExtension.TabIndex = IntConstants.Get(33);
        // 
        // ddlConditionType
        // 
        this.ddlConditionType.DropDownStyle = ComboBoxStyle.DropDownList;
        this.ddlConditionType.DropDownWidth = IntConstants.Get(66);
        this.ddlConditionType.FormattingEnabled = true;
        this.ddlConditionType.Location = new System.Drawing.Point(1, IntConstants.Get(8));
        this.ddlConditionType.Name = "ddlConditionType";
        this.ddlConditionType.Size = new System.Drawing.Size(IntConstants.Get(66), IntConstants.Get(56));
        this.ddlConditionType.TabIndex = IntConstants.Get(44);
        this.ddlConditionType.SelectionChangeCommitted += new EventHandler(this.ddlConditionType_SelectionChangeCommitted);
        // 
        // btnAdd
        // 
        this.btnAdd.Anchor = (AnchorStyles)IntConstants.Get(52);
        this.btnAdd.Location = new System.Drawing.Point(IntConstants.Get(433), IntConstants.Get(4));
        this.btnAdd.Name = "btnAdd";
        this.btnAdd.Size = new System.Drawing.Size(IntConstants.Get(59), IntConstants.Get(87));
        this.btnAdd.TabIndex = IntConstants.Get(52);
        this.btnAdd.Text = "Add";
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
        // 
        // lblSpace
        // 
        this.lblSpace.Anchor = (AnchorStyles)IntConstants.Get(50);
        this.lblSpace.Location = new System.Drawing.Point(IntConstants.Get(52), IntConstants.Get(434));
        this.lblSpace.Name = "lblSpace";
        this.lblSpace.Size = new System.Drawing.Size(IntConstants.Get(435), IntConstants.Get(30));
        this.lblSpace.TabIndex = IntConstants.Get(261);
        this.lblSpace.Text = "You can drag and drop column from the table to this text field to run.....";
        this.lblSpace.TextAlign = (ContentAlignment)IntConstants.Get(43);
        // 
        // txtConditionVariable
        // 
        this.txtConditionVariable.Anchor = (AnchorStyles)IntConstants.Get(31);
        this.txtConditionVariable.Location = new System.Drawing.Point(IntConstants.Get(240), IntConstants.Get(82));
        this.txtConditionVariable.Name = "txtConditionVariable";
        this.txtConditionVariable.Size = new System.Drawing.Size(IntConstants.Get(112), IntConstants.Get(22));
        this.txtConditionVariable.TabIndex = IntConstants.Get(7);
        // 
        // dgVariables
        // 
        this.dgVariables.AllowDrop = true;
        this.dgVariables.AllowUserToAddRows = false;
        this.dgVariables.AllowUserToDeleteRows = false;
        this.dgVariables.AllowUserToResizeRows = false;
        this.dgVariables.Anchor = (AnchorStyles)IntConstants.Get(27);
        this.dgVariables.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
        this.dgVariables.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)IntConstants.Get(45);
        this.dgVariables.BackgroundColor = Color.White;
        this.dgVariables.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", IntConstants.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
        this.dgVariables.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.dgVariables.ColumnHeadersHeight = IntConstants.Get(22);
        this.dgVariables.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", IntConstants.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        this.dgVariables.DefaultCellStyle = dataGridViewCellStyle2;
        this.dgVariables.EnableHeadersVisualStyles = false;
        this.dgVariables.GridColor = System.Drawing.SystemColors.Control;
        this.dgVariables.Location = new System.Drawing.Point(IntConstants.Get(52), IntConstants.Get(285));
        this.dgVariables.MultiSelect = false;
        this.dgVariables.Name = "dgVariables";
        this.dgVariables.ReadOnly = true;
        this.dgVariables.RowHeadersVisible = false;
        this.dgVariables.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgVariables.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.dgVariables.Size = new System.Drawing.Size(IntConstants.Get(436), IntConstants.Get(437));
        this.dgVariables.TabIndex = IntConstants.Get(35);
        this.dgVariables.CellClick += new DataGridViewCellEventHandler(this.dgVariables_CellClick);
        // 
        // lbScript
        // 
        this.lbScript.AutoSize = true;
        this.lbScript.Location = new System.Drawing.Point(IntConstants.Get(44), IntConstants.Get(374));
        this.lbScript.Name = "lbScript";
        this.lbScript.Size = new System.Drawing.Size(IntConstants.Get(438), IntConstants.Get(31));
        this.lbScript.TabIndex = IntConstants.Get(78);
        this.lbScript.Text = "Item name will be added after the condition";
        // 
        // btnColPrefix
        // 
        this.btnColPrefix.Anchor = (AnchorStyles)IntConstants.Get(35);
        this.btnColPrefix.Location = new System.Drawing.Point(IntConstants.Get(154), IntConstants.Get(429));
        this.btnColPrefix.Name = "btnColPrefix";
        this.btnColPrefix.Size = new System.Drawing.Size(IntConstants.Get(209), IntConstants.Get(87));
        this.btnColPrefix.TabIndex = IntConstants.Get(80);
        this.btnColPrefix.Text = "[Table].";
        this.btnColPrefix.UseVisualStyleBackColor = true;
        this.btnColPrefix.Click += new EventHandler(this.btnRemove_Click);
        // 
        // btnColSelect
        // 
        this.btnColSelect.Anchor = (AnchorStyles)IntConstants.Get(35);
        this.btnColSelect.Location = new System.Drawing.Point(IntConstants.Get(295), IntConstants.Get(429));
        this.btnColSelect.Name = "btnColSelect";
        this.btnColSelect.Size = new System.Drawing.Size(IntConstants.Get(209), IntConstants.Get(87));
        this.btnColSelect.TabIndex = IntConstants.Get(47);
        this.btnColSelect.Text = "SELECT";
        this.btnColSelect.UseVisualStyleBackColor = true;
        this.btnColSelect.Click += new EventHandler(this.btnColSelect_Click);
        // 
        // btnRename
        // 
        this.btnRename.Anchor = (AnchorStyles)IntConstants.Get(35);
        this.btnRename.Location = new System.Drawing.Point(IntConstants.Get(439), IntConstants.Get(429));
        this.btnRename.Name = "btnRename";
        this.btnRename.Size = new System.Drawing.Size(IntConstants.Get(209), IntConstants.Get(87));
        this.btnRename.TabIndex = IntConstants.Get(31);
        this.btnRename.Text = "Rename";
        this.btnRename.UseVisualStyleBackColor = true;
        this.btnRename.Click += new EventHandler(this.btnRename_Click);
        // 
        // btnMoveUp
        // 
        this.btnMoveUp.Anchor = (AnchorStyles)IntConstants.Get(35);
        this.btnMoveUp.DialogResult = DialogResult.Cancel;
        this.btnMoveUp.FlatAppearance.BorderColor = Color.Black;
        this.btnMoveUp.Location = new System.Drawing.Point(IntConstants.Get(440), IntConstants.Get(441));
        this.btnMoveUp.Name = "btnMoveUp";
        this.btnMoveUp.Size = new System.Drawing.Size(IntConstants.Get(58), IntConstants.Get(63));
        this.btnMoveUp.TabIndex = IntConstants.Get(27);
        this.btnMoveUp.Text = "^";
        this.btnMoveUp.UseVisualStyleBackColor = false;
        // 
        // btnMoveDown
        // 
        this.btnMoveDown.Anchor = (AnchorStyles)IntConstants.Get(35);
        this.btnMoveDown.Location = new System.Drawing.Point(IntConstants.Get(112), IntConstants.Get(441));
        this.btnMoveDown.Name = "btnMoveDown";
        this.btnMoveDown.Size = new System.Drawing.Size(IntConstants.Get(58), IntConstants.Get(63));
        this.btnMoveDown.TabIndex = IntConstants.Get(50);
        this.btnMoveDown.Text = "v";
        this.btnMoveDown.UseVisualStyleBackColor = false;
        this.btnMoveDown.Click += new EventHandler(this.btnSave_Click);
        // 
        // oeTitleInfo
        // 
        this.oeTitleInfo.BackColor = SystemColors.Control;
        this.oeTitleInfo.Dock = DockStyle.Top;
        this.oeTitleInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", IntConstants.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.oeTitleInfo.Location = new System.Drawing.Point(0, 0);
        this.oeTitleInfo.Name = "oeTitleInfo";
        this.oeTitleInfo.Padding = new Padding(IntConstants.Get(25), 0, 0, 0);
        this.oeTitleInfo.Size = new System.Drawing.Size(IntConstants.Get(422), IntConstants.Get(61));
        this.oeTitleInfo.TabIndex = IntConstants.Get(396);
        this.oeTitleInfo.Text = "Right click on folders in OE to add, remove and change name of the folder. On thi" +
            "s dialog, double click changes folder name in tree view.";
        this.oeTitleInfo.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // EditForm
        // 
        this.toolTip.AutomaticDelay = IntConstants.Get(66);
        this.AutoScaleDimensions = new SizeF(IntConstants.GetFloat(7), IntConstants.GetFloat(8));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnMoveUp;
        this.ClientSize = new Size(IntConstants.Get(422), IntConstants.Get(299));
        this.Controls.Add(this.mainGroupContainer);
        this.Controls.Add(this.oeTitleInfo);
        this.Controls.Add(this.pnToolsInstallButton);
        this.FormBorderStyle = (FormBorderStyle)IntConstants.Get(44);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EditForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "EditForm";
        this.Load += new EventHandler(this.NodeEditForm_Load);
        this.mainGroupContainer.Panel1.ResumeLayout(false);
        this.mainGroupContainer.Panel2.ResumeLayout(false);
        this.mainGroupContainer.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mainGroupContainer)).EndInit();
        this.mainGroupContainer.ResumeLayout(false);
        this.gbSelectedFolder.ResumeLayout(false);
        this.gbNodeData.ResumeLayout(false);
        this.gbNodeData.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudIconSize)).EndInit();
        this.pnConditionCriteria.ResumeLayout(false);
        this.pnConditionCriteria.PerformLayout();
        this.pnFunctionCriteria.ResumeLayout(false);
        this.pnFunctionCriteria.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgVariables)).EndInit();
        this.ResumeLayout(false);
    }
}
