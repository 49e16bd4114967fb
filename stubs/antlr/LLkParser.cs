// Stands in for ANTLR 2's C# runtime (antlr.runtime.dll), which no registry serves: only the
// members this project calls, written from its callers.
using System;
using antlr.collections;
using antlr.collections.impl;

namespace antlr
{
	/// <summary>
	/// What a parser reads: its token buffer and the name of the file the tokens came from.
	/// </summary>
	public class ParserSharedInputState
	{
		public TokenBuffer input;
		public string filename;
	}

	/// <summary>
	/// Base of a recursive-descent parser. Its rules build trees through astFactory and hand them up
	/// in returnAST; a rule that meets an error reports it and skips to a token that may follow it.
	/// </summary>
	public class LLkParser
	{
		protected string[] tokenNames;
		protected ASTFactory astFactory;
		protected AST returnAST;
		ParserSharedInputState inputState;

		public LLkParser(ParserSharedInputState state, int k)
		{
			inputState = state;
		}

		public LLkParser(TokenBuffer tokenBuf, int k) : this(new ParserSharedInputState(), k)
		{
			inputState.input = tokenBuf;
		}

		public LLkParser(TokenStream lexer, int k) : this(new TokenBuffer(lexer), k)
		{
		}

		/// <summary>
		/// The type of the i-th token ahead, counting from 1.
		/// </summary>
		public int LA(int i)
		{
			return LT(i).Type;
		}

		public IToken LT(int i)
		{
			return inputState.input.LT(i);
		}

		/// <summary>
		/// Consumes the next token if it has type t, else throws.
		/// </summary>
		public void match(int t)
		{
			if (LA(1) != t)
				throw new RecognitionException("expecting " + tokenNames[t] + ", found '" + LT(1).getText() + "'");
			inputState.input.consume();
		}

		/// <summary>
		/// Prints the error to standard error; parsing goes on.
		/// </summary>
		public virtual void reportError(RecognitionException ex)
		{
			Console.Error.WriteLine(ex.Message);
		}

		/// <summary>
		/// Skips the token in error, then every token up to one in tokenSet, or EOF.
		/// </summary>
		public void recover(RecognitionException ex, BitSet tokenSet)
		{
			inputState.input.consume();
			while (LA(1) != Token.EOF_TYPE && !tokenSet.member(LA(1)))
				inputState.input.consume();
		}

		public string getFilename()
		{
			return inputState.filename;
		}

		/// <summary>
		/// The tree that the last rule built.
		/// </summary>
		public AST getAST()
		{
			return returnAST;
		}
	}
}
