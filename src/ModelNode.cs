internal sealed class ModelNode : ExplorerNode, IModelNode
{
    private ReportModel model;
    public ModelNode()
    {
    }

    public ModelNode(ReportModel model) : base(model.GetTitle())
    {
        SetModel(model);
        // Both image keys join the settings key with the model's icon number, so equal icon numbers
        // share an image.
        SelectedImageKey = CustomFolderTree.SettingsKey + GetModel().GetIconNumber().ToString();
        ImageKey = CustomFolderTree.SettingsKey + GetModel().GetIconNumber().ToString();
        // The tooltip is the model's joined names.
        ToolTipText = GetModel().JoinNames();
    }

    public ReportModel GetModel()
    {
        return model;
    }
    void SetModel(ReportModel value)
    {
        model = value;
    }
}
