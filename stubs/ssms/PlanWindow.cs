// A plan window of the SSMS stand-in: a showplan file's operators as a tree, where SSMS draws the
// plan's graph.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Ssms
{
    public sealed class PlanWindow : TabPage
    {
        public PlanWindow(string fileName, string showPlanXml)
        {
            Text = Path.GetFileName(fileName);
            ShowPlanXml = showPlanXml;
            var tree = new TreeView { Dock = DockStyle.Fill };
            foreach (XElement op in Operators(XDocument.Parse(showPlanXml).Root))
                tree.Nodes.Add(Node(op));
            tree.ExpandAll();
            Controls.Add(tree);
        }

        public string ShowPlanXml { get; }

        /// <summary>The operators right under an element: those with no other operator between.</summary>
        private static IEnumerable<XElement> Operators(XElement element) =>
            element.Descendants().Where(e => e.Name.LocalName == "RelOp"
                && e.Ancestors().FirstOrDefault(a => a.Name.LocalName == "RelOp" || a == element) == element);

        private static TreeNode Node(XElement op)
        {
            var node = new TreeNode((string)op.Attribute("PhysicalOp") + " (" + (string)op.Attribute("NodeId") + ")");
            foreach (XElement child in Operators(op))
                node.Nodes.Add(Node(child));
            return node;
        }
    }
}
