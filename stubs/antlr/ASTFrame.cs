// Stands in for ANTLR 2's C# runtime (antlr.runtime.dll), which no registry serves: only the
// members this project calls, written from its callers.
using System.Windows.Forms;
using antlr.collections;

namespace antlr.debug.misc
{
	/// <summary>
	/// A window with a tree view of a tree: each node's text, its children below it.
	/// </summary>
	public class ASTFrame : Form
	{
		public ASTFrame(string title, AST tree)
		{
			Text = title;
			TreeView view = new TreeView();
			view.Dock = DockStyle.Fill;
			addNodes(view.Nodes, tree);
			view.ExpandAll();
			Controls.Add(view);
		}

		static void addNodes(TreeNodeCollection nodes, AST t)
		{
			for (; t != null; t = t.getNextSibling())
				addNodes(nodes.Add(t.getText()).Nodes, t.getFirstChild());
		}
	}
}
