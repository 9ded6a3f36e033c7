using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;
using SSMSToolsPackFeatures.Properties;

public partial class CustomFoldersForm : Form
{
    /// <summary>
    /// Tree root; its owner holds the folder definitions that are edited, rebuilt into the tree and
    /// saved.
    /// </summary>
    private ExplorerNode2 _rootNode;
    private List<TreeNode> _deleted;
    private int _conditionValueWidth;
    private int _deleteColumnIndex;
    private ReportModel _selectedFolder;
    private string _searchFilter;

    public string SearchFilter
    {
        get { return _searchFilter; }
        private set { _searchFilter = value; }
    }

    /// <summary>
    /// Runs once after the designer setup, before any folder is bound to the grid.
    /// </summary>
    private void InitForm()
    {
        // Remembers the designer width so the value box can be restored when the condition type is
        // no longer dynamic SQL.
        _conditionValueWidth = txtConditionValue.Width;
        txtConditionValue.AutoSize = false;
        // AutoSize is turned off first because a single-line TextBox keeps its own height while
        // AutoSize is on.
        txtConditionValue.Height = ddlConditionType.Height;
        txtConditionValue.ResetText();
        txtConditionValueExtension.AutoSize = false;
        txtConditionValueExtension.Height = ddlConditionType.Height;
        txtConditionValueExtension.ResetText();
        // The delete checkbox column is added first, so its index is recorded for the click
        // handler to match.
        _deleteColumnIndex = dgVariables.Columns.Add(
            new DataGridViewCheckBoxColumn
                {
                    DataPropertyName = "ToBeDeleted",
                    Name = "colItemManageFolderTargetControl",
                    HeaderText = "",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader
                });
        // With auto generation off, only the two columns added here appear when the condition list
        // is bound.
        dgVariables.AutoGenerateColumns = false;
        dgVariables.Columns.Add(
            new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "Name",
                    HeaderText = "Variable",
                    DefaultCellStyle = dgVariables.DefaultCellStyle,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                });
        ddlConditionType.DataSource = Enum.GetValues(typeof (ConditionTypeEnum));
    }

    /// <summary>
    /// isNew is true for the root node, where a new folder is being built, and false for an
    /// existing folder.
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
        // Changing the flag alters how folder nodes are built, so the tree is rebuilt right after.
        _rootNode.GetOwner().SetFlag((sender as CheckBox).Checked);
        CustomFolderTree.AddFolderNodes(_rootNode, _deleted, _rootNode.GetOwner());
    }

    private void dgVariables_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        // Header clicks come with RowIndex -1 and are ignored.
        if (e.RowIndex >= 0 && e.ColumnIndex == _deleteColumnIndex)
        {
            var checkBoxCell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            if (checkBoxCell != null)
            {
                // A checkbox cell starts with a null Value, so the first click sets it to true
                // rather than negating.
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

    private void dlgFolderItemTargetControl_DragOver(object sender, DragEventArgs e)
    {
        var tvNodes = sender as TreeView;
        Point clientPoint = tvNodes.PointToClient(new Point(e.X, e.Y));
        // Only folder nodes become the drop target; hovering over other nodes keeps the current
        // selection.
        if (tvNodes.GetNodeAt(clientPoint) is ModelNode)
        {
            tvNodes.SelectedNode = treeNodes.GetNodeAt(clientPoint);
        }
        // Near the top or bottom edge the tree is sent a message to scroll one step, so a drag can
        // reach nodes out of view.
        if (clientPoint.Y + IntConstants.Get(22) > tvNodes.Height)
        {
            Match2.SendMessage(tvNodes.Handle, (uint) IntConstants.Get(23), (IntPtr) 1, IntPtr.Zero);
        }
        else if (clientPoint.Y < IntConstants.Get(22))
        {
            Match2.SendMessage(tvNodes.Handle, (uint) IntConstants.Get(23), (IntPtr) 0, IntPtr.Zero);
        }
    }

    private void NodeEditForm_Load(object sender, EventArgs e)
    {
        // The selected-node group is only shown when the operator list has entries.
        gbSelectedFolder.Visible = cmbOperators.Items.Count > 0;
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        // An empty value or no chosen type adds nothing.
        if (ddlConditionType.SelectedItem == null || txtConditionValue.Text == "")
            return;
        // Dynamic SQL conditions take the value and its extension; every other type is parsed back
        // from the combo text into the enum.
        FolderCondition condition = ddlConditionType.SelectedItem.ToString() ==
                                    Enum.GetName(typeof(ConditionTypeEnum), ConditionTypeEnum.DynamicSQL)
                                        ? (FolderCondition)
                                          new KeyValueEntry(txtConditionValue.Text,
                                                            txtConditionValueExtension.Text)
                                        : new FolderCondition2(
                                              (ConditionTypeEnum)
                                              Enum.Parse(typeof (ConditionTypeEnum),
                                                         ddlConditionType.SelectedItem.ToString()),
                                              txtConditionValue.Text);
        _selectedFolder.AddItem(condition);
        // Refresh repaints the grid after the new condition is added to the list it is bound to.
        dgVariables.Refresh();
        ddlConditionType.SelectedItem = null;
        txtConditionValueExtension.ResetText();
        txtConditionValue.ResetText();
    }

    /// <summary>
    /// GetSelectedNode validates and commits the edits; the tree is rebuilt only when that
    /// succeeds.
    /// </summary>
    private void btnRename_Click(object sender, EventArgs e)
    {
        if (GetSelectedNode() != null)
        {
            CustomFolderTree.AddFolderNodes(_rootNode, _deleted, _rootNode.GetOwner());
            // Clearing first makes reselecting the root raise AfterSelect even if it was already
            // selected.
            treeNodes.SelectedNode = null;
            treeNodes.SelectedNode = _rootNode;
        }
    }

    private void btnColSelect_Click(object sender, EventArgs e)
    {
        ReportModel folder = GetSelectedNode();
        if (folder != null)
            CustomFolderTree.AddFolderNodesAndSelect(_rootNode, _deleted, _rootNode.GetOwner(), folder.GetDescription());
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // Only the element for this owner's name is replaced; the definitions of other owners in
        // the settings XML stay as they were.
        XDocument doc = XDocument.Parse(OeCustomFoldersSettings.Instance().CustomFolders);
        ItemGroup owner = _rootNode.GetOwner();
        XElement existing = doc.Root.Elements(StringLookup.Get(10952))
                               .Where(f =>
                                          {
                                              XAttribute attribute = f.Attribute(StringLookup.Get(11568));
                                              // Elements without the name attribute compare as
                                              // null and are never matched.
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
        e.Effect = e.AllowedEffect;
    }

    /// <summary>
    /// Copies the form fields into the selected folder and adds it to the owner; returns null with
    /// no change when nothing is selected or the name clashes.
    /// </summary>
    private ReportModel GetSelectedNode()
    {
        if (_selectedFolder == null || _rootNode == null || _rootNode.GetOwner() == null)
            return null;
        // Names are compared ignoring case, and the folder being edited is skipped so keeping its
        // own name is allowed.
        if (_rootNode.GetOwner().GetItems().Any(IsDuplicateName))
        {
            lblIconStatus.Visible = true;
            return null;
        }
        _selectedFolder.SetTitle(txtConditionVariable.Text);
        _selectedFolder.SetRetryCount(Convert.ToInt32(nudIconSize.Value));
        _selectedFolder.SetPageIndex(chkUseConnectionPool.Checked ? 1 : 0);
        _selectedFolder.SetIsEnabled(chkPoolUnusedConnections.Checked);
        // Icons are cached in the tree's image list under one key per page size, so each image is
        // only added once.
        string iconName = CustomFolderTree.SettingsKey + _selectedFolder.GetPageSize().ToString();
        if (!treeNodes.ImageList.Images.ContainsKey(iconName))
        {
            treeNodes.ImageList.Images.Add(iconName,
                                           btnIconBrowse.BackgroundImage ??
                                           Resources.GetBitmap18());
        }
        // Called for new and for existing folders alike, so the effect of adding an item that is
        // already present rests on AddItem.
        _rootNode.GetOwner().AddItem(_selectedFolder);

        BindingList<FolderCondition> conditions = _selectedFolder.GetItems();
        // Walks backward so RemoveAt does not shift the entries still to be checked.
        for (int index = conditions.Count - 1; index >= 0; index--)
        {
            if (conditions[index].ToBeDeleted)
                conditions.RemoveAt(index);
        }
        // A page index of 1 means the pooling box was checked; the selected node is expanded or
        // collapsed to match.
        if (_selectedFolder.GetPageIndex() != 0)
            treeNodes.SelectedNode.Expand();
        else
            treeNodes.SelectedNode.Collapse();
        return _selectedFolder;
    }

    private void UpdateAddButtonState(object sender, EventArgs e)
    {
        // The same handler serves the condition type combo; a cleared selection hides the
        // extension panel and restores the width.
        var dlg = sender as ComboBox;
        if (dlg.SelectedItem == null)
        {
            pnFunctionCriteria.Visible = false;
            txtConditionValue.Width = _conditionValueWidth;
            return;
        }
        bool b = dlg.SelectedItem.ToString() ==
                 Enum.GetName(typeof(ConditionTypeEnum), ConditionTypeEnum.DynamicSQL);
        txtConditionValue.Width = b
                                      ? txtConditionValueExtension.Width
                                      : _conditionValueWidth;
        pnFunctionCriteria.Visible = b;
    }

    private void treeNodes_ItemDrag(object sender, ItemDragEventArgs e)
    {
        if (e.Item is ExplorerNode2 && e.Button == MouseButtons.Left)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
    }

    private void treeNodes_AfterSelect(object sender, TreeViewEventArgs e)
    {
        lblIconStatus.Visible = false;
        // The grid is unbound before the new folder's conditions are bound, so rows from the
        // previous folder never remain.
        dgVariables.DataSource = null;
        gbNodeData.Enabled = false;
        if (e.Node == _rootNode)
        {
            // Selecting the root starts a new, untitled folder that is only added to the owner
            // when it is committed.
            _selectedFolder = new ReportModel("");
            SetAddButtonState(true);
            FillLeftPanel(_selectedFolder);
            dgVariables.DataSource = _selectedFolder.GetItems();
            gbNodeData.Enabled = true;
            return;
        }
        var node = e.Node as ModelNode;
        // Nodes without a folder leave the edit group disabled.
        if (node != null && node.RefreshText() != null)
        {
            _selectedFolder = node.RefreshText();
            SetAddButtonState(false);
            FillLeftPanel(_selectedFolder);
            dgVariables.DataSource = _selectedFolder.GetItems();
            gbNodeData.Enabled = true;
            return;
        }
        FillLeftPanel(null);
    }

    /// <summary>
    /// A right click does not select a node by itself, so every click selects it explicitly.
    /// </summary>
    private void treeNodes_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        treeNodes.SelectedNode = e.Node;
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        // After removal the tree is rebuilt and the root is reselected, which starts a fresh
        // new-folder edit.
        if (_selectedFolder != null)
        {
            _rootNode.GetOwner().RemoveItem(_selectedFolder);
            CustomFolderTree.AddFolderNodes(_rootNode, _deleted, _rootNode.GetOwner());
            treeNodes.SelectedNode = null;
            treeNodes.SelectedNode = _rootNode;
        }
    }

    /// <summary>
    /// The folder currently being edited never counts as its own duplicate.
    /// </summary>
    private bool IsDuplicateName(ReportModel folder)
    {
        if (folder != _selectedFolder)
            return string.Equals(folder.GetTitle(), txtConditionVariable.Text, StringComparison.OrdinalIgnoreCase);
        return false;
    }
}
