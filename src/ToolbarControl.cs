using System.Windows.Forms;

/// <summary>The window coloring's toolbar, which the handler repaints with its strips.</summary>
internal sealed class ToolbarControl : ToolStrip
{
}
