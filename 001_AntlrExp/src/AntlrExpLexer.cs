using System.IO;
using System.Text;
using CommonToken = antlr.CommonToken;
using IToken = antlr.IToken;
using TokenStreamException = antlr.TokenStreamException;
using TokenTypes = AntlrExp.AntlrExpParserTokenTypes;

namespace AntlrExp
{
	/// <summary>
	/// Turns the expression text into the tokens AntlrExpParser reads, numbered as in
	/// AntlrExpParserTokenTypes. White space is skipped, and after the last token EOF comes for
	/// ever. A character that starts no token, or a string or date left open, throws
	/// TokenStreamException.
	/// </summary>
	public class AntlrExpLexer : antlr.TokenStream
	{
		/// <summary>
		/// Longer operators stand before their prefixes, so "&lt;=" is not read as "&lt;" then "=".
		/// </summary>
		static readonly string[] operators = {
			"||", "&&", "!=", "<>", "<=", ">=", "!", "=", "<", ">",
			"+", "-", "*", "/", "^", "[", "]", ".", "(", ",", ")" };
		static readonly int[] operatorTypes = {
			TokenTypes.COR, TokenTypes.CAND, TokenTypes.NE1, TokenTypes.NE2, TokenTypes.LE1, TokenTypes.GE1,
			TokenTypes.CNOT, TokenTypes.EQ, TokenTypes.LT1, TokenTypes.GT1, TokenTypes.PLUS, TokenTypes.MINUS,
			TokenTypes.STAR, TokenTypes.DIV, TokenTypes.POW, TokenTypes.LBRACKET, TokenTypes.RBRACKET,
			TokenTypes.DOT, TokenTypes.LPAREN, TokenTypes.COMMA, TokenTypes.RPAREN };

		string text;
		int pos = 0;

		public AntlrExpLexer(TextReader input)
		{
			text = input.ReadToEnd();
		}

		public IToken nextToken()
		{
			while (pos < text.Length && " \t\r\n".IndexOf(text[pos]) >= 0)
				pos++;
			if (pos == text.Length)
				return new CommonToken(TokenTypes.EOF, "<EOF>");

			int start = pos;
			char c = text[pos++];
			if (char.IsLetter(c) || c == '_')
			{
				while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
					pos++;
				// Keywords keep the text as written; the evaluator lower-cases it.
				string word = text.Substring(start, pos - start);
				switch (word.ToLowerInvariant())
				{
					case "or":
						return new CommonToken(TokenTypes.COR, word);
					case "and":
						return new CommonToken(TokenTypes.CAND, word);
					case "not":
						return new CommonToken(TokenTypes.CNOT, word);
					case "like":
						return new CommonToken(TokenTypes.LIKE, word);
					default:
						return new CommonToken(TokenTypes.ID, word);
				}
			}
			if (isDigit(pos - 1))
			{
				skipDigits();
				int type = TokenTypes.INT;
				if (pos + 1 < text.Length && text[pos] == '.' && isDigit(pos + 1))
				{
					pos++;
					skipDigits();
					type = TokenTypes.DOUBLE;
				}
				return new CommonToken(type, text.Substring(start, pos - start));
			}
			if (c == '\'')
				return quoted('\'', TokenTypes.STRING, start);
			if (c == '#')
				return quoted('#', TokenTypes.DATETIME, start);

			for (int i = 0; i < operators.Length; i++)
			{
				if (string.CompareOrdinal(text, start, operators[i], 0, operators[i].Length) == 0)
				{
					pos = start + operators[i].Length;
					return new CommonToken(operatorTypes[i], operators[i]);
				}
			}
			throw new TokenStreamException("unexpected char '" + c + "' at position " + (start + 1));
		}

		bool isDigit(int i)
		{
			return text[i] >= '0' && text[i] <= '9';
		}

		void skipDigits()
		{
			while (pos < text.Length && isDigit(pos))
				pos++;
		}

		/// <summary>
		/// Reads up to the closing quote; the quotes are not part of the text. In a string a
		/// backslash takes the next character as it is, but \n, \r and \t stand for newline, return
		/// and tab.
		/// </summary>
		IToken quoted(char quote, int type, int start)
		{
			StringBuilder value = new StringBuilder();
			for (;;)
			{
				if (pos == text.Length)
					throw new TokenStreamException("unclosed " + quote + " opened at position " + (start + 1));
				char c = text[pos++];
				if (c == quote)
					return new CommonToken(type, value.ToString());
				if (c == '\\' && type == TokenTypes.STRING && pos < text.Length)
				{
					c = text[pos++];
					int escape = "nrt".IndexOf(c);
					if (escape >= 0)
						c = "\n\r\t"[escape];
				}
				value.Append(c);
			}
		}
	}
}
