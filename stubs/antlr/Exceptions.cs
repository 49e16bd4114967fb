// Stands in for ANTLR 2's C# runtime (antlr.runtime.dll), which no registry serves: only the
// members this project calls, written from its callers.
using System;
using antlr.collections;

namespace antlr
{
	/// <summary>
	/// A token or tree node that the grammar does not allow where it stands.
	/// </summary>
	public class RecognitionException : Exception
	{
		public RecognitionException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// None of a rule's alternatives starts with the token or node at hand.
	/// </summary>
	public class NoViableAltException : RecognitionException
	{
		public NoViableAltException(IToken token, string fileName)
			: base((fileName == null ? "" : fileName + ": ") + "unexpected token: " + token.getText())
		{
		}

		public NoViableAltException(AST node) : base("unexpected AST node: " + node.getText())
		{
		}
	}

	/// <summary>
	/// A semantic predicate of the grammar failed.
	/// </summary>
	public class SemanticException : RecognitionException
	{
		public SemanticException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// The token stream could not deliver a token, such as a lexer meeting a character it does not
	/// know. Rules do not catch it, so it ends the parse.
	/// </summary>
	public class TokenStreamException : Exception
	{
		public TokenStreamException(string message) : base(message)
		{
		}
	}
}
