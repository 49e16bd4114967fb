// Stands in for ANTLR 2's C# runtime (antlr.runtime.dll), which no registry serves: only the
// members this project calls, written from its callers.
using System;
using antlr.collections;

namespace antlr
{
	/// <summary>
	/// Base of a tree walker. A rule reads the node at hand and leaves in retTree_ the node at which
	/// its caller goes on.
	/// </summary>
	public class TreeParser
	{
		/// <summary>
		/// Stands for a missing tree, so that a rule can read the type of the node at hand without a
		/// null test. Its type is NULL_TREE_LOOKAHEAD; its child and sibling are itself.
		/// </summary>
		protected static readonly AST ASTNULL = makeASTNULL();
		protected string[] tokenNames;
		protected AST retTree_;

		static AST makeASTNULL()
		{
			CommonAST t = new CommonAST(Token.NULL_TREE_LOOKAHEAD, "<ASTNULL>");
			t.setFirstChild(t);
			t.setNextSibling(t);
			return t;
		}

		/// <summary>
		/// Throws unless t is a node of type ttype.
		/// </summary>
		public void match(AST t, int ttype)
		{
			if (t == null || t == ASTNULL || t.Type != ttype)
				throw new RecognitionException("expecting " + tokenNames[ttype] + ", found " + (t == null ? "null" : t.getText()));
		}

		/// <summary>
		/// Prints the error to standard error; the walk goes on.
		/// </summary>
		public virtual void reportError(RecognitionException ex)
		{
			Console.Error.WriteLine(ex.Message);
		}
	}
}
