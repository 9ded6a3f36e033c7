internal sealed class ModelNode : ExplorerNode, IModelNode
{
    private ReportModel model;
    public ModelNode()
    {
    }

    public ModelNode(ReportModel a) : base(a.GetTitle())
    {
        SetModel(a);
        // Both image keys join the settings key with the model's page size, so equal page sizes
        // share an image.
        SelectedImageKey = CustomFolderTree.SettingsKey + RefreshText().GetPageSize().ToString();
        ImageKey = CustomFolderTree.SettingsKey + RefreshText().GetPageSize().ToString();
        // The tooltip is the model's joined names.
        ToolTipText = RefreshText().JoinNames();
    }

    public new ReportModel RefreshText()
    {
        return model;
    }
    void SetModel(ReportModel a)
    {
        model = a;
    }
}
