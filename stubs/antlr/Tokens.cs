// Stands in for ANTLR 2's C# runtime (antlr.runtime.dll), which no registry serves: only the
// members this project calls, written from its callers.
using System.Collections;

namespace antlr
{
	/// <summary>
	/// A source of tokens, such as a lexer. Once the input ends it returns EOF for ever.
	/// </summary>
	public interface TokenStream
	{
		IToken nextToken();
	}

	/// <summary>
	/// A token: its type number and its text.
	/// </summary>
	public interface IToken
	{
		int Type { get; }
		string getText();
	}

	/// <summary>
	/// Base of the tokens, with the token types that the runtime itself reserves.
	/// </summary>
	public class Token : IToken
	{
		public const int EOF_TYPE = 1;
		public const int NULL_TREE_LOOKAHEAD = 3;

		protected int type;
		public int Type
		{
			get { return type; }
		}

		public virtual string getText()
		{
			return null;
		}
	}

	/// <summary>
	/// A token that keeps its text.
	/// </summary>
	public class CommonToken : Token
	{
		string text;

		public CommonToken(int type, string text)
		{
			this.type = type;
			this.text = text;
		}

		public override string getText()
		{
			return text;
		}
	}

	/// <summary>
	/// Reads tokens from a stream only as far as the parser looks ahead.
	/// </summary>
	public class TokenBuffer
	{
		TokenStream input;
		ArrayList queue = new ArrayList();

		public TokenBuffer(TokenStream input)
		{
			this.input = input;
		}

		/// <summary>
		/// The i-th token ahead, counting from 1.
		/// </summary>
		public IToken LT(int i)
		{
			while (queue.Count < i)
				queue.Add(input.nextToken());
			return (IToken)queue[i - 1];
		}

		public void consume()
		{
			LT(1);
			queue.RemoveAt(0);
		}
	}
}
