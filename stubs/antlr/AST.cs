// Stands in for ANTLR 2's C# runtime (antlr.runtime.dll), which no registry serves: only the
// members this project calls, written from its callers.
using System.Collections;
using antlr.collections;

namespace antlr.collections
{
	/// <summary>
	/// A tree node, linked to its first child and to its next sibling.
	/// </summary>
	public interface AST
	{
		int Type { get; }
		void setType(int type);
		string getText();
		AST getFirstChild();
		void setFirstChild(AST c);
		AST getNextSibling();
		void setNextSibling(AST n);
		IEnumerator findAll(AST tree);
	}
}

namespace antlr.collections.impl
{
	/// <summary>
	/// A set of token types, bit n of the words standing for type n.
	/// </summary>
	public class BitSet
	{
		long[] bits;

		public BitSet(long[] bits)
		{
			this.bits = bits;
		}

		public bool member(int el)
		{
			int word = el >> 6;
			return el >= 0 && word < bits.Length && (bits[word] & (1L << (el & 63))) != 0;
		}
	}

	/// <summary>
	/// An array of tree nodes.
	/// </summary>
	public class ASTArray
	{
	}
}

namespace antlr
{
	/// <summary>
	/// The plain tree node: a type, a text and the two links.
	/// </summary>
	public class CommonAST : AST
	{
		int type;
		string text;
		AST down;
		AST right;

		public CommonAST(int type, string text)
		{
			this.type = type;
			this.text = text;
		}

		public int Type
		{
			get { return type; }
		}

		public void setType(int type)
		{
			this.type = type;
		}

		public string getText()
		{
			return text;
		}

		public AST getFirstChild()
		{
			return down;
		}

		public void setFirstChild(AST c)
		{
			down = c;
		}

		public AST getNextSibling()
		{
			return right;
		}

		public void setNextSibling(AST n)
		{
			right = n;
		}

		/// <summary>
		/// Every subtree of this node, its siblings and all below them that equals tree in texts,
		/// types and shape; the siblings of tree itself are not compared.
		/// </summary>
		public IEnumerator findAll(AST tree)
		{
			ArrayList found = new ArrayList();
			findAll(this, tree, found);
			return found.GetEnumerator();
		}

		static void findAll(AST t, AST tree, ArrayList found)
		{
			for (; t != null; t = t.getNextSibling())
			{
				if (equalsTree(t, tree))
					found.Add(t);
				findAll(t.getFirstChild(), tree, found);
			}
		}

		static bool equalsTree(AST a, AST b)
		{
			if (a.Type != b.Type || a.getText() != b.getText())
				return false;
			AST x = a.getFirstChild();
			AST y = b.getFirstChild();
			for (; x != null && y != null; x = x.getNextSibling(), y = y.getNextSibling())
				if (!equalsTree(x, y))
					return false;
			return x == null && y == null;
		}
	}

	/// <summary>
	/// The tree being built by a rule: its root, and the last child added under it.
	/// </summary>
	public class ASTPair
	{
		public AST root;
		public AST child;

		public static ASTPair GetInstance()
		{
			return new ASTPair();
		}

		/// <summary>
		/// Gives a pair back. Nothing is pooled here, so the garbage collector takes it.
		/// </summary>
		public static void PutInstance(ASTPair p)
		{
		}

		internal void advanceChildToEnd()
		{
			if (child != null)
				while (child.getNextSibling() != null)
					child = child.getNextSibling();
		}
	}

	/// <summary>
	/// Makes the nodes of a parser's trees and links them.
	/// </summary>
	public class ASTFactory
	{
		public AST create(IToken tok)
		{
			return new CommonAST(tok.Type, tok.getText());
		}

		/// <summary>
		/// Every node is a CommonAST here, so there is no table of node classes by type to size.
		/// </summary>
		public void setMaxNodeType(int t)
		{
		}

		/// <summary>
		/// Adds child, with its siblings, after the last child of the tree being built; with no tree
		/// yet, child becomes its root.
		/// </summary>
		public void addASTChild(ASTPair currentAST, AST child)
		{
			if (child == null)
				return;
			if (currentAST.root == null)
				currentAST.root = child;
			else if (currentAST.child == null)
				currentAST.root.setFirstChild(child);
			else
				currentAST.child.setNextSibling(child);
			currentAST.child = child;
			currentAST.advanceChildToEnd();
		}

		/// <summary>
		/// Makes root the root of the tree being built, with the tree so far as its first child.
		/// </summary>
		public void makeASTRoot(ASTPair currentAST, AST root)
		{
			if (root == null)
				return;
			root.setFirstChild(currentAST.root);
			currentAST.child = currentAST.root;
			currentAST.advanceChildToEnd();
			currentAST.root = root;
		}
	}
}
