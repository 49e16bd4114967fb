/*
 * Holds the node type numbers as constants. Each value equals the same-named constant in
 * AntlrExpTreeParser and indexes tokenNames_ there, so a change to one must be made in all three
 * places. Values run from 1 to 37, and 0 and 2 are left unnamed.
 */
namespace AntlrExp
{
	public class AntlrExpTreeParserTokenTypes
	 {
		public const int EOF = 1;
		public const int NULL_TREE_LOOKAHEAD = 3;
		public const int UNARY_MINUS = 4;
		public const int UNARY_PLUS = 5;
		public const int FUNCTION = 6;
		public const int INDEXER = 7;
		public const int METHOD = 8;
		public const int PROPERTY = 9;
		public const int MEMBERNAME = 10;
		public const int COR = 11;
		public const int CAND = 12;
		public const int EQ = 13;
		public const int NE1 = 14;
		public const int NE2 = 15;
		public const int LIKE = 16;
		public const int LE1 = 17;
		public const int LT1 = 18;
		public const int GE1 = 19;
		public const int GT1 = 20;
		public const int PLUS = 21;
		public const int MINUS = 22;
		public const int STAR = 23;
		public const int DIV = 24;
		public const int POW = 25;
		public const int CNOT = 26;
		public const int ID = 27;
		public const int LBRACKET = 28;
		public const int INT = 29;
		public const int RBRACKET = 30;
		public const int DOT = 31;
		public const int LPAREN = 32;
		public const int COMMA = 33;
		public const int RPAREN = 34;
		public const int DOUBLE = 35;
		public const int DATETIME = 36;
		public const int STRING = 37;
		public AntlrExpTreeParserTokenTypes() {
		}
	}
}
