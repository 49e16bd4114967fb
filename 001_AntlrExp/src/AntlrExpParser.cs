/*
 * Parses infix expression text into an AST, with one method per precedence level. expr calls
 * cexpr1, and each level calls the next tighter one: or, and, equality and like, comparison,
 * additive, multiplicative, power, unary prefix, then member access or literals. Each method
 * borrows an ASTPair, builds its subtree with astFactory, and leaves the result in the inherited
 * returnAST field, which the caller reads immediately after the call. On a RecognitionException a
 * method reports it, skips input using its token set, and returns a null subtree.
 * AntlrExpParserTokenTypes repeats the token numbers for code that needs them without the parser.
 */
namespace AntlrExp
{
	using TokenBuffer              = antlr.TokenBuffer;
	using TokenStream              = antlr.TokenStream;
	using RecognitionException     = antlr.RecognitionException;
	using NoViableAltException     = antlr.NoViableAltException;
	using Token                    = antlr.Token;
	using IToken                   = antlr.IToken;
	using CommonToken              = antlr.CommonToken;
	using SemanticException        = antlr.SemanticException;
	using ParserSharedInputState   = antlr.ParserSharedInputState;
	using AST                      = antlr.collections.AST;
	using ASTFactory               = antlr.ASTFactory;
	using ASTPair                  = antlr.ASTPair;
	using BitSet                   = antlr.collections.impl.BitSet;
	using ASTArray                 = antlr.collections.impl.ASTArray;
	
	/// <summary>
	/// The token constants, tokenNames_ and the recovery bit sets all depend on the same type
	/// numbering, so the three must change together.
	/// </summary>
	public	class	AntlrExpParser	: antlr.LLkParser
	{
		/// <summary>
		/// Types 4 through 10 never come from input directly. The other rules put them on tree
		/// nodes through setType. EQ..LIKE (13-16) and LE1..GT1 (17-20) must stay contiguous,
		/// because eexpr and rexpr test them with range comparisons.
		/// </summary>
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
		public const int WS = 38;
		public const int DIGIT = 39;
		public const int ESCAPE = 40;
		
		
		/// <summary>
		/// Every constructor must run this before parsing. It installs the display names used in
		/// error messages and makes sure astFactory exists and is sized for type numbers up to 40.
		/// </summary>
		protected void initialize()
		{
			tokenNames = tokenNames_;
			initializeFactory();
		}
		
		
		/// <summary>
		/// k is the lookahead depth passed to the base parser. The public overloads fix it at 1,
		/// matching the single-token LA(1) decisions made by every rule.
		/// </summary>
		protected AntlrExpParser(TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
		{
			initialize();
		}
		
		/// <summary>
		/// Starts an LL(1) parser over an already buffered token source.
		/// </summary>
		public AntlrExpParser(TokenBuffer tokenBuf) : this(tokenBuf,1)
		{
		}
		
		protected AntlrExpParser(TokenStream lexer, int k) : base(lexer,k)
		{
			initialize();
		}
		
		public AntlrExpParser(TokenStream lexer) : this(lexer,1)
		{
		}
		
		/// <summary>
		/// Continues from input state that other parsers share. Lookahead is fixed at 1 here as
		/// well.
		/// </summary>
		public AntlrExpParser(ParserSharedInputState state) : base(state,1)
		{
			initialize();
		}
		
	/// <summary>
	/// No other method here calls this rule. In order, it matches the seven tree-only types that
	/// sexpr and fexpr otherwise create only through setType. Each match adds a node as a sibling,
	/// so a successful run returns a flat list.
	/// </summary>
	public void imaginaryTokenDefinitions() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST imaginaryTokenDefinitions_AST = null;
		
		try {      // for error handling
			AST tmp1_AST = null;
			tmp1_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp1_AST);
			match(UNARY_MINUS);
			AST tmp2_AST = null;
			tmp2_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp2_AST);
			match(UNARY_PLUS);
			AST tmp3_AST = null;
			tmp3_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp3_AST);
			match(FUNCTION);
			AST tmp4_AST = null;
			tmp4_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp4_AST);
			match(INDEXER);
			AST tmp5_AST = null;
			tmp5_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp5_AST);
			match(METHOD);
			AST tmp6_AST = null;
			tmp6_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp6_AST);
			match(PROPERTY);
			AST tmp7_AST = null;
			tmp7_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp7_AST);
			match(MEMBERNAME);
			imaginaryTokenDefinitions_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_0_);
		}
		returnAST = imaginaryTokenDefinitions_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Entry rule. It parses one full expression and then requires end of input. For "1 2", cexpr1
	/// returns after 1, match(EOF) fails on the INT, the error is reported, and returnAST stays
	/// null.
	/// </summary>
	public void expr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST expr_AST = null;
		
		try {      // for error handling
			cexpr1();
			astFactory.addASTChild(currentAST, returnAST);
			// Without this match, trailing tokens after a valid prefix would be ignored silently.
			match(EOF);
			expr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_0_);
		}
		returnAST = expr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Handles "or", the loosest binary operator. The loop repeats on each COR token.
	/// </summary>
	public void cexpr1() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST cexpr1_AST = null;
		
		try {      // for error handling
			cexpr2();
			astFactory.addASTChild(currentAST, returnAST);
			{    // ( ... )*
				for (;;) {
					if ((LA(1) == COR)) {
						AST tmp8_AST = null;
						tmp8_AST = astFactory.create(LT(1));
						// makeASTRoot puts the operator above everything built so far, which gives
						// left-associative trees. For a or b or c the result is COR(COR(a,b),c).
						astFactory.makeASTRoot(currentAST, tmp8_AST);
						match(COR);
						cexpr2();
						astFactory.addASTChild(currentAST, returnAST);
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			cexpr1_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_1_);
		}
		returnAST = cexpr1_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Same loop shape as cexpr1, but for "and". Because cexpr1 calls this for each operand, and
	/// binds tighter than or: a or b and c becomes COR(a, CAND(b,c)).
	/// </summary>
	public void cexpr2() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST cexpr2_AST = null;
		
		try {      // for error handling
			eexpr();
			astFactory.addASTChild(currentAST, returnAST);
			{    // ( ... )*
				for (;;) {
					if ((LA(1) == CAND)) {
						AST tmp9_AST = null;
						tmp9_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(currentAST, tmp9_AST);
						match(CAND);
						eexpr();
						astFactory.addASTChild(currentAST, returnAST);
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			cexpr2_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_2_);
		}
		returnAST = cexpr2_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Equality and like level. Each operator token becomes the root of a left-nested chain with
	/// rexpr operands.
	/// </summary>
	public void eexpr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST eexpr_AST = null;
		
		try {      // for error handling
			rexpr();
			astFactory.addASTChild(currentAST, returnAST);
			{    // ( ... )*
				for (;;) {
					// This range test relies on EQ, NE1, NE2 and LIKE being numbered 13 through
					// 16. The switch below picks which one to consume.
					if (((LA(1) >= EQ && LA(1) <= LIKE))) {
						{
							switch ( LA(1) )
							{
							case EQ:
								{
									AST tmp10_AST = null;
									tmp10_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp10_AST);
									match(EQ);
									break;
								}
							case NE1:
								{
									AST tmp11_AST = null;
									tmp11_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp11_AST);
									match(NE1);
									break;
								}
							case NE2:
								{
									AST tmp12_AST = null;
									tmp12_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp12_AST);
									match(NE2);
									break;
								}
							case LIKE:
								{
									AST tmp13_AST = null;
									tmp13_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp13_AST);
									match(LIKE);
									break;
								}
							default:
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							 }
						}
						// The right operand is parsed only after the operator node has been made
						// root, so the operand becomes its second child.
						rexpr();
						astFactory.addASTChild(currentAST, returnAST);
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			eexpr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_3_);
		}
		returnAST = eexpr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Relational level. It works the same way as eexpr, over LE1..GT1. Chains such as a &lt; b
	/// &lt; c are accepted and nest to the left: LT1(LT1(a,b),c).
	/// </summary>
	public void rexpr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST rexpr_AST = null;
		
		try {      // for error handling
			aexpr();
			astFactory.addASTChild(currentAST, returnAST);
			{    // ( ... )*
				for (;;) {
					// Depends on LE1, LT1, GE1 and GT1 being the consecutive numbers 17 to 20.
					if (((LA(1) >= LE1 && LA(1) <= GT1))) {
						{
							switch ( LA(1) )
							{
							case LE1:
								{
									AST tmp14_AST = null;
									tmp14_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp14_AST);
									match(LE1);
									break;
								}
							case LT1:
								{
									AST tmp15_AST = null;
									tmp15_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp15_AST);
									match(LT1);
									break;
								}
							case GE1:
								{
									AST tmp16_AST = null;
									tmp16_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp16_AST);
									match(GE1);
									break;
								}
							case GT1:
								{
									AST tmp17_AST = null;
									tmp17_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp17_AST);
									match(GT1);
									break;
								}
							default:
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							 }
						}
						aexpr();
						astFactory.addASTChild(currentAST, returnAST);
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			rexpr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_4_);
		}
		returnAST = rexpr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Additive level. A MINUS seen here is always binary, because unary signs are taken only at
	/// the start of a sexpr operand.
	/// </summary>
	public void aexpr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST aexpr_AST = null;
		
		try {      // for error handling
			mexpr();
			astFactory.addASTChild(currentAST, returnAST);
			{    // ( ... )*
				for (;;) {
					if ((LA(1) == PLUS || LA(1) == MINUS)) {
						{
							switch ( LA(1) )
							{
							case PLUS:
								{
									AST tmp18_AST = null;
									tmp18_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp18_AST);
									match(PLUS);
									break;
								}
							case MINUS:
								{
									AST tmp19_AST = null;
									tmp19_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp19_AST);
									match(MINUS);
									break;
								}
							default:
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							 }
						}
						mexpr();
						astFactory.addASTChild(currentAST, returnAST);
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			aexpr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_5_);
		}
		returnAST = aexpr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Multiplicative level. It sits below additive, so 1+2*3 becomes PLUS(1, STAR(2,3)).
	/// </summary>
	public void mexpr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST mexpr_AST = null;
		
		try {      // for error handling
			pexpr();
			astFactory.addASTChild(currentAST, returnAST);
			{    // ( ... )*
				for (;;) {
					if ((LA(1) == STAR || LA(1) == DIV)) {
						{
							switch ( LA(1) )
							{
							case STAR:
								{
									AST tmp20_AST = null;
									tmp20_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp20_AST);
									match(STAR);
									break;
								}
							case DIV:
								{
									AST tmp21_AST = null;
									tmp21_AST = astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, tmp21_AST);
									match(DIV);
									break;
								}
							default:
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							 }
						}
						pexpr();
						astFactory.addASTChild(currentAST, returnAST);
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			mexpr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_6_);
		}
		returnAST = mexpr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Power level. It uses the same root-making loop, so powers group from the left: 2^3^2 becomes
	/// POW(POW(2,3),2), not 2^(3^2).
	/// </summary>
	public void pexpr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST pexpr_AST = null;
		
		try {      // for error handling
			sexpr();
			astFactory.addASTChild(currentAST, returnAST);
			{    // ( ... )*
				for (;;) {
					// Each POW operand is a full sexpr, so an operand can carry its own unary
					// sign, as in 2^-1.
					if ((LA(1) == POW)) {
						AST tmp22_AST = null;
						tmp22_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(currentAST, tmp22_AST);
						match(POW);
						sexpr();
						astFactory.addASTChild(currentAST, returnAST);
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			pexpr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_7_);
		}
		returnAST = pexpr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Takes at most one prefix operator, then exactly one operand. The prefix is consumed before
	/// the operand switch, so "- - x" fails: the second MINUS reaches the operand switch's default
	/// branch. Since pexpr calls this for each operand, -2^2 becomes POW(UNARY_MINUS(2),2).
	/// </summary>
	public void sexpr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST sexpr_AST = null;
		IToken  um = null;
		AST um_AST = null;
		IToken  up = null;
		AST up_AST = null;
		
		try {      // for error handling
			{
				// Picks an optional prefix. The no-prefix cases must list every token that can
				// start an operand; a token missing from that list raises NoViableAltException
				// before the operand is tried.
				switch ( LA(1) )
				{
				case MINUS:
					{
						um = LT(1);
						um_AST = astFactory.create(um);
						astFactory.makeASTRoot(currentAST, um_AST);
						match(MINUS);
						// The node is retyped after the token is consumed, so later tree code can
						// tell negation from subtraction. Unary plus is handled the same way
						// below, while "not" keeps its CNOT type.
						um_AST.setType(UNARY_MINUS);
						break;
					}
				case PLUS:
					{
						up = LT(1);
						up_AST = astFactory.create(up);
						astFactory.makeASTRoot(currentAST, up_AST);
						match(PLUS);
						up_AST.setType(UNARY_PLUS);
						break;
					}
				case CNOT:
					{
						AST tmp23_AST = null;
						tmp23_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(currentAST, tmp23_AST);
						match(CNOT);
						break;
					}
				case ID:
				case INT:
				case LPAREN:
				case DOUBLE:
				case DATETIME:
				case STRING:
					{
						break;
					}
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				 }
			}
			{
				// ID starts a name, call or member chain. Every other start token is a literal or
				// a parenthesised group handled by atom.
				switch ( LA(1) )
				{
				case ID:
					{
						fexpr();
						astFactory.addASTChild(currentAST, returnAST);
						break;
					}
				case INT:
				case LPAREN:
				case DOUBLE:
				case DATETIME:
				case STRING:
					{
						atom();
						astFactory.addASTChild(currentAST, returnAST);
						break;
					}
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				 }
			}
			sexpr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_8_);
		}
		returnAST = sexpr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Parses an identifier with an optional bracket or argument suffix, then any number of .member
	/// parts. Example a.b(1).c: a is added as a child; the first DOT becomes root as PROPERTY with
	/// b as MEMBERNAME; the arguments make it METHOD(a,b,1); the second DOT then gives
	/// PROPERTY(METHOD(a,b,1),c).
	/// </summary>
	public void fexpr() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST fexpr_AST = null;
		IToken  q = null;
		AST q_AST = null;
		AST ai_AST = null;
		IToken  d = null;
		AST d_AST = null;
		IToken  mn = null;
		AST mn_AST = null;
		
		try {      // for error handling
			// q and q_AST are kept because the LPAREN branch later retypes this identifier node
			// and attaches the arguments to it.
			q = LT(1);
			q_AST = astFactory.create(q);
			astFactory.addASTChild(currentAST, q_AST);
			match(ID);
			{
				switch ( LA(1) )
				{
				// A bracket right after the identifier makes the LBRACKET node the root, with the
				// identifier and the INT or ID index as its children. This node keeps type
				// LBRACKET, unlike the member form below, which is retyped INDEXER.
				case LBRACKET:
					{
						AST tmp24_AST = null;
						tmp24_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(currentAST, tmp24_AST);
						match(LBRACKET);
						{
							switch ( LA(1) )
							{
							case INT:
								{
									AST tmp25_AST = null;
									tmp25_AST = astFactory.create(LT(1));
									astFactory.addASTChild(currentAST, tmp25_AST);
									match(INT);
									break;
								}
							case ID:
								{
									AST tmp26_AST = null;
									tmp26_AST = astFactory.create(LT(1));
									astFactory.addASTChild(currentAST, tmp26_AST);
									match(ID);
									break;
								}
							default:
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							 }
						}
						// The closing bracket is matched but no node is built for it.
						match(RBRACKET);
						break;
					}
				// For f(x,y), parenArgs returns x with y as its next sibling. The identifier stays
				// in place but becomes FUNCTION with those arguments as children. For f(), the
				// returned subtree is null and FUNCTION gets no children.
				case LPAREN:
					{
						parenArgs();
						ai_AST = (AST)returnAST;
						q_AST.setType(FUNCTION);
						// setFirstChild attaches the whole sibling chain that parenArgs returned,
						// so every argument is kept, not only the first.
						q_AST.setFirstChild(ai_AST);
						break;
					}
				// These are the tokens allowed to follow a bare identifier. If a new binary
				// operator is added to the grammar, it must also be listed here and in the member
				// suffix switch below, or it will trigger NoViableAltException.
				case EOF:
				case COR:
				case CAND:
				case EQ:
				case NE1:
				case NE2:
				case LIKE:
				case LE1:
				case LT1:
				case GE1:
				case GT1:
				case PLUS:
				case MINUS:
				case STAR:
				case DIV:
				case POW:
				case DOT:
				case COMMA:
				case RPAREN:
					{
						break;
					}
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				 }
			}
			{    // ( ... )*
				// Each DOT wraps the tree built so far, so a.b.c becomes
				// PROPERTY(PROPERTY(a,b),c).
				for (;;) {
					if ((LA(1) == DOT)) {
						d = LT(1);
						d_AST = astFactory.create(d);
						astFactory.makeASTRoot(currentAST, d_AST);
						match(DOT);
						// Starts as PROPERTY. It is changed to INDEXER or METHOD later if the
						// member name has a suffix.
						d_AST.setType(PROPERTY);
						mn = LT(1);
						mn_AST = astFactory.create(mn);
						astFactory.addASTChild(currentAST, mn_AST);
						match(ID);
						mn_AST.setType(MEMBERNAME);
						{
							switch ( LA(1) )
							{
							// The member bracket form builds nodes for neither bracket. The index
							// is added as a third child of the DOT node: a.b[0] becomes
							// INDEXER(a,b,0).
							case LBRACKET:
								{
									match(LBRACKET);
									{
										switch ( LA(1) )
										{
										case INT:
											{
												AST tmp28_AST = null;
												tmp28_AST = astFactory.create(LT(1));
												astFactory.addASTChild(currentAST, tmp28_AST);
												match(INT);
												break;
											}
										case ID:
											{
												AST tmp29_AST = null;
												tmp29_AST = astFactory.create(LT(1));
												astFactory.addASTChild(currentAST, tmp29_AST);
												match(ID);
												break;
											}
										default:
											{
												throw new NoViableAltException(LT(1), getFilename());
											}
										 }
									}
									match(RBRACKET);
									// The retype happens after RBRACKET is matched. If matching
									// fails, the node remains PROPERTY and the error handler takes
									// over.
									d_AST.setType(INDEXER);
									break;
								}
							case LPAREN:
								{
									parenArgs();
									astFactory.addASTChild(currentAST, returnAST);
									// Method arguments are appended after the member name as
									// siblings. So a.m(1,2) becomes METHOD(a,m,1,2), with no
									// separate argument-list node.
									d_AST.setType(METHOD);
									break;
								}
							case EOF:
							case COR:
							case CAND:
							case EQ:
							case NE1:
							case NE2:
							case LIKE:
							case LE1:
							case LT1:
							case GE1:
							case GT1:
							case PLUS:
							case MINUS:
							case STAR:
							case DIV:
							case POW:
							case DOT:
							case COMMA:
							case RPAREN:
								{
									break;
								}
							default:
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							 }
						}
					}
					else {
						break;
					}
					
				}
			}    // ( ... )*
			fexpr_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_8_);
		}
		returnAST = fexpr_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Leaf operands. Literal tokens become single nodes. A parenthesised group restarts at cexpr1
	/// and yields only the inner tree, because the parentheses build no node: (1+2)*3 becomes
	/// STAR(PLUS(1,2),3).
	/// </summary>
	public void atom() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST atom_AST = null;
		
		try {      // for error handling
			switch ( LA(1) )
			{
			case INT:
				{
					AST tmp32_AST = null;
					tmp32_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp32_AST);
					match(INT);
					atom_AST = (AST)currentAST.root;
					break;
				}
			case DOUBLE:
				{
					AST tmp33_AST = null;
					tmp33_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp33_AST);
					match(DOUBLE);
					atom_AST = (AST)currentAST.root;
					break;
				}
			case DATETIME:
				{
					AST tmp34_AST = null;
					tmp34_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp34_AST);
					match(DATETIME);
					atom_AST = (AST)currentAST.root;
					break;
				}
			case STRING:
				{
					AST tmp35_AST = null;
					tmp35_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp35_AST);
					match(STRING);
					atom_AST = (AST)currentAST.root;
					break;
				}
			// Unlike the other branches, this one recurses to the loosest level. Inside the
			// parentheses, any operator, including or, is accepted.
			case LPAREN:
				{
					match(LPAREN);
					cexpr1();
					astFactory.addASTChild(currentAST, returnAST);
					match(RPAREN);
					atom_AST = (AST)currentAST.root;
					break;
				}
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			 }
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_8_);
		}
		returnAST = atom_AST;
		ASTPair.PutInstance(currentAST);
}
	
	/// <summary>
	/// Parses "(" then zero or more comma-separated cexpr1 arguments, then ")". It returns the
	/// arguments as a sibling chain rooted at the first one, and returns null when the list is
	/// empty. Commas and parentheses produce no nodes.
	/// </summary>
	public void parenArgs() //throws RecognitionException, TokenStreamException
{		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		AST parenArgs_AST = null;
		
		try {      // for error handling
			match(LPAREN);
			{
				// This list of argument start tokens must match the ones accepted by sexpr. If a
				// start token is added there but not here, it is rejected as the first argument.
				switch ( LA(1) )
				{
				case MINUS:
				case INT:
				case CNOT:
				case PLUS:
				case ID:
				case LPAREN:
				case DOUBLE:
				case DATETIME:
				case STRING:
					{
						cexpr1();
						astFactory.addASTChild(currentAST, returnAST);
						{    // ( ... )*
							for (;;) {
								if ((LA(1) == COMMA)) {
									// Because a comma must be followed by an argument, trailing
									// commas such as f(1,) fail inside cexpr1.
									match(COMMA);
									cexpr1();
									astFactory.addASTChild(currentAST, returnAST);
								}
								else {
									break;
								}
								
							}
						}    // ( ... )*
						break;
					}
				// An empty argument list falls straight through to the closing parenthesis.
				case RPAREN:
					{
						break;
					}
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				 }
			}
			match(RPAREN);
			parenArgs_AST = (AST)currentAST.root;
		} catch (RecognitionException ex) {
			reportError(ex);
			recover(ex,tokenSet_9_);
		}
		returnAST = parenArgs_AST;
		ASTPair.PutInstance(currentAST);
}
		
	/// <summary>
	/// Keeps any factory that was already set and only creates one if none exists. The max node
	/// type is applied to the factory in either case.
	/// </summary>
	private void initializeFactory()
	{
		if (astFactory == null) {
			astFactory = new antlr.ASTFactory();
		}
		initializeASTFactory( astFactory );
	}
	static public void initializeASTFactory( ASTFactory factory )
	{
		// 40 is ESCAPE, the highest token number defined. It must be raised if new token types are
		// added.
		factory.setMaxNodeType(40);
	}
	
	/// <summary>
	/// Each tokenSet_N_ is passed to recover in one rule's error handler. After an error, input is
	/// skipped until a token in that set appears. The long values are bit masks over token type
	/// numbers.
	/// </summary>
	static private long[] mk_tokenSet_0_()
	{
		long[] data = { 2L, 0L};
		return data;
	}
	/// <summary>
	/// Used by expr and imaginaryTokenDefinitions, which share one recovery set.
	/// </summary>
	static public readonly BitSet tokenSet_0_ = new BitSet(mk_tokenSet_0_());
	static private long[] mk_tokenSet_1_()
	{
		long[] data = { 25769803778L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_1_ = new BitSet(mk_tokenSet_1_());
	static private long[] mk_tokenSet_2_()
	{
		long[] data = { 25769805826L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_2_ = new BitSet(mk_tokenSet_2_());
	static private long[] mk_tokenSet_3_()
	{
		long[] data = { 25769809922L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_3_ = new BitSet(mk_tokenSet_3_());
	static private long[] mk_tokenSet_4_()
	{
		long[] data = { 25769932802L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_4_ = new BitSet(mk_tokenSet_4_());
	static private long[] mk_tokenSet_5_()
	{
		long[] data = { 25771898882L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_5_ = new BitSet(mk_tokenSet_5_());
	static private long[] mk_tokenSet_6_()
	{
		long[] data = { 25778190338L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_6_ = new BitSet(mk_tokenSet_6_());
	static private long[] mk_tokenSet_7_()
	{
		long[] data = { 25803356162L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_7_ = new BitSet(mk_tokenSet_7_());
	static private long[] mk_tokenSet_8_()
	{
		long[] data = { 25836910594L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_8_ = new BitSet(mk_tokenSet_8_());
	static private long[] mk_tokenSet_9_()
	{
		long[] data = { 27984394242L, 0L};
		return data;
	}
	static public readonly BitSet tokenSet_9_ = new BitSet(mk_tokenSet_9_());
	
	/// <summary>
	/// Display names indexed by token type number, with one entry for each number from 0 to 40. The
	/// or, and, like and not entries hold the keyword text instead of the constant name. Unused
	/// numbers 0 and 2 get placeholder names.
	/// </summary>
	public static readonly string[] tokenNames_ = new string[] {
		@"""<0>""",
		@"""EOF""",
		@"""<2>""",
		@"""NULL_TREE_LOOKAHEAD""",
		@"""UNARY_MINUS""",
		@"""UNARY_PLUS""",
		@"""FUNCTION""",
		@"""INDEXER""",
		@"""METHOD""",
		@"""PROPERTY""",
		@"""MEMBERNAME""",
		@"""or""",
		@"""and""",
		@"""EQ""",
		@"""NE1""",
		@"""NE2""",
		@"""like""",
		@"""LE1""",
		@"""LT1""",
		@"""GE1""",
		@"""GT1""",
		@"""PLUS""",
		@"""MINUS""",
		@"""STAR""",
		@"""DIV""",
		@"""POW""",
		@"""not""",
		@"""ID""",
		@"""LBRACKET""",
		@"""INT""",
		@"""RBRACKET""",
		@"""DOT""",
		@"""LPAREN""",
		@"""COMMA""",
		@"""RPAREN""",
		@"""DOUBLE""",
		@"""DATETIME""",
		@"""STRING""",
		@"""WS""",
		@"""DIGIT""",
		@"""ESCAPE"""
	};
	}
	
	
	/// <summary>
	/// Holds the same numbers as the parser's constants. Any renumbering there must be copied here
	/// so that code using this class agrees with the parser.
	/// </summary>
	public class AntlrExpParserTokenTypes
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
		public const int WS = 38;
		public const int DIGIT = 39;
		public const int ESCAPE = 40;
	}
}
