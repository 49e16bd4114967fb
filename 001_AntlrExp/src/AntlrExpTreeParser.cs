/*
 * Evaluates an expression tree by walking it recursively and turning each node into a value
 * through a pluggable IOperator, which must be set through Operator before expr is called. expr
 * reads the node under the cursor and evaluates its children left to right by calling itself. It
 * then hands the results to the matching IOperator method, while literal leaves are converted
 * directly. After each call the inherited field retTree_ holds the node just after the consumed
 * subtree, and the caller reads it to move on to the next operand. The node type constants and
 * tokenNames_ must agree with AntlrExpTreeParserTokenTypes.
 */
using System;
using System.Collections;
using AST = antlr.collections.AST;

namespace AntlrExp
{

public class AntlrExpTreeParser : antlr.TreeParser
{
	/// <summary>
	/// Node type numbers: each must equal the same-named constant in AntlrExpTreeParserTokenTypes
	/// and the index of its name in tokenNames_.
	/// </summary>
	public const int EOF=1;
	public const int NULL_TREE_LOOKAHEAD=3;
	public const int UNARY_MINUS=4;
	public const int UNARY_PLUS=5;
	public const int FUNCTION=6;
	public const int INDEXER=7;
	public const int METHOD=8;
	public const int PROPERTY=9;
	public const int MEMBERNAME=10;
	public const int COR=11;
	public const int CAND=12;
	public const int EQ=13;
	public const int NE1=14;
	public const int NE2=15;
	public const int LIKE=16;
	public const int LE1=17;
	public const int LT1=18;
	public const int GE1=19;
	public const int GT1=20;
	public const int PLUS=21;
	public const int MINUS=22;
	public const int STAR=23;
	public const int DIV=24;
	public const int POW=25;
	public const int CNOT=26;
	public const int ID=27;
	public const int LBRACKET=28;
	public const int INT=29;
	public const int RBRACKET=30;
	public const int DOT=31;
	public const int LPAREN=32;
	public const int COMMA=33;
	public const int RPAREN=34;
	public const int DOUBLE=35;
	public const int DATETIME=36;
	public const int STRING=37;


	/// <summary>
	/// Gives the base walker the display names for node types, which it can use when reporting
	/// errors.
	/// </summary>
	public AntlrExpTreeParser() {
		tokenNames = tokenNames_;
	}

	/// <summary>
	/// Receives every computed operation; if it is left null, expr throws before evaluating
	/// anything.
	/// </summary>
	IOperator _operator = null;
	public IOperator Operator {	get { return _operator; }	set { _operator = value; }	}

	/// <summary>
	/// Evaluates the subtree rooted at _t and returns its value, leaving retTree_ at _t's next
	/// sibling. Example: for PLUS with children INT "2" and INT "3", the case descends to the first
	/// child. The first recursive call returns 2 and sets retTree_ to the "3" node. The second
	/// returns 3 and sets retTree_ to null. The cursor then returns to PLUS and steps to its
	/// sibling, and the result is Operator.Plus(2, 3).
	/// </summary>
	public object  expr(AST _t) {
		object retval = null;

		AST expr_AST_in = (AST)_t;
		AST s=null;
		AST z=null;
		AST id = null;
		AST mem = null;
		AST lt1 = null;
		AST le1 = null;
		AST gt1 = null;
		AST ge1 = null;
		AST eq = null;
		AST ne1 = null;
		AST ne2 = null;
		AST cand = null;
		AST cor = null;
		AST like = null;
		AST integer = null;
		AST dou = null;
		AST datetime = null;
		AST str = null;

		// Checked on every call, including recursive ones, so a missing operator fails at the root
		// before any node is matched.
		if ( _operator == null ) throw new System.Exception("IOperator has not been implemented!");
		object o1, o2;
		// Operands for the n-ary cases, created fresh per call so nested calls never mix their
		// operands; the binary and unary cases don't use it.
		ArrayList ops = new ArrayList(10);
		
		try {      // for error handling
			// A null cursor is swapped for ASTNULL so that Type can be read without a null
			// dereference.
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type ) {
			case PLUS:
			{
				// Saves the operator node so the cursor can come back to it after the children;
				// without this, retTree_ would end up pointing inside the subtree.
				AST __t3 = _t;
				AST tmp1_AST_in = (AST)_t;
				AST tmp1_AST = null;
				match(_t,PLUS);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				o2=expr(_t);
				_t = retTree_;
				// Back to the operator node, then past it; this sibling is what the caller finds
				// in retTree_ at the end.
				_t = __t3;
				_t = _t.getNextSibling();
				// The operator is applied only after both operands are evaluated, left child
				// first.
				retval = _operator.Plus(o1, o2);
				break;
			}
			case MINUS:
			{
				AST __t4 = _t;
				AST tmp2_AST_in = (AST)_t;
				AST tmp2_AST = null;
				match(_t,MINUS);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				o2=expr(_t);
				_t = retTree_;
				_t = __t4;
				_t = _t.getNextSibling();
				retval = _operator.Minus(o1, o2);
				break;
			}
			case STAR:
			{
				AST __t5 = _t;
				AST tmp3_AST_in = (AST)_t;
				AST tmp3_AST = null;
				match(_t,STAR);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				o2=expr(_t);
				_t = retTree_;
				_t = __t5;
				_t = _t.getNextSibling();
				retval = _operator.Mulitply(o1, o2);
				break;
			}
			case DIV:
			{
				AST __t6 = _t;
				AST tmp4_AST_in = (AST)_t;
				AST tmp4_AST = null;
				match(_t,DIV);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				o2=expr(_t);
				_t = retTree_;
				_t = __t6;
				_t = _t.getNextSibling();
				retval = _operator.Div(o1, o2);
				break;
			}
			case POW:
			{
				AST __t7 = _t;
				AST tmp5_AST_in = (AST)_t;
				AST tmp5_AST = null;
				match(_t,POW);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				o2=expr(_t);
				_t = retTree_;
				_t = __t7;
				_t = _t.getNextSibling();
				retval = _operator.Pow(o1, o2);
				break;
			}
			case UNARY_MINUS:
			{
				// Unary cases evaluate exactly one child; any further children are never visited,
				// because the cursor jumps back to the operator node.
				AST __t8 = _t;
				AST tmp6_AST_in = (AST)_t;
				AST tmp6_AST = null;
				match(_t,UNARY_MINUS);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				_t = __t8;
				_t = _t.getNextSibling();
				retval = _operator.UnaryMinus(o1);
				break;
			}
			case UNARY_PLUS:
			{
				AST __t9 = _t;
				AST tmp7_AST_in = (AST)_t;
				AST tmp7_AST = null;
				match(_t,UNARY_PLUS);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				_t = __t9;
				_t = _t.getNextSibling();
				retval = _operator.UnaryPlus(o1);
				break;
			}
			case FUNCTION:
			{
				AST __t10 = _t;
				// The FUNCTION node's own text becomes the function name passed to CallFunction.
				z = _t==ASTNULL ? null : (AST)_t;
				match(_t,FUNCTION);
				_t = _t.getFirstChild();
			{ // ( ... )*
				// Evaluates children in order while the current child's type is in tokenSet_0_,
				// adding each value to ops so ops[0] is the first child's value; the loop stops at
				// the first child whose type is not in the set.
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t10;
				_t = _t.getNextSibling();
				// Called only after the cursor has already moved past the whole FUNCTION subtree.
				retval = _operator.CallFunction(z.getText(), ops);
				break;
			}
			case METHOD:
			{
				// Unlike FUNCTION, no name is taken from this node: everything CallMethod receives
				// comes from the evaluated children in ops.
				AST __t13 = _t;
				AST tmp11_AST_in = (AST)_t;
				match(_t,METHOD);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t13;
				_t = _t.getNextSibling();
				retval = _operator.CallMethod(ops);
				break;
			}
			case PROPERTY:
			{
				AST __t16 = _t;
				AST tmp8_AST_in = (AST)_t;
				AST tmp8_AST = null;
				match(_t,PROPERTY);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t16;
				_t = _t.getNextSibling();
				retval = _operator.CallProperty(ops);
				break;
			}
			// Collects children exactly like PROPERTY and passes them to the same CallProperty
			// method.
			case INDEXER:
			{
				AST __t19 = _t;
				AST tmp9_AST_in = (AST)_t;
				AST tmp9_AST = null;
				match(_t,INDEXER);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t19;
				_t = _t.getNextSibling();
				retval = _operator.CallProperty(ops);
				break;
			}
			// Takes exactly two children; the first child's value goes to GetArrayItem as a and
			// the second's as b.
			case LBRACKET:
			{
				AST __t22 = _t;
				AST tmp10_AST_in = (AST)_t;
				AST tmp10_AST = null;
				match(_t,LBRACKET);
				_t = _t.getFirstChild();
				o1=expr(_t);
				_t = retTree_;
				o2=expr(_t);
				_t = retTree_;
				_t = __t22;
				_t = _t.getNextSibling();
				retval = _operator.GetArrayItem(o1, o2);
				break;
			}
			case CNOT:
			{
				AST __t23 = _t;
				// The node's text, not its type, becomes the operator name given to Execute. The
				// comparison, logical and LIKE cases below do the same, so Execute must recognise
				// each such text.
				s = _t==ASTNULL ? null : (AST)_t;
				match(_t,CNOT);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t23;
				_t = _t.getNextSibling();
				retval = _operator.Execute(s.getText(), ops);
				break;
			}
			case LT1:
			{
				AST __t26 = _t;
				lt1 = _t==ASTNULL ? null : (AST)_t;
				match(_t,LT1);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t26;
				_t = _t.getNextSibling();
				retval = _operator.Execute(lt1.getText(), ops);
				break;
			}
			case LE1:
			{
				AST __t29 = _t;
				le1 = _t==ASTNULL ? null : (AST)_t;
				match(_t,LE1);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t29;
				_t = _t.getNextSibling();
				retval = _operator.Execute(le1.getText(), ops);
				break;
			}
			case GT1:
			{
				AST __t32 = _t;
				gt1 = _t==ASTNULL ? null : (AST)_t;
				match(_t,GT1);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t32;
				_t = _t.getNextSibling();
				retval = _operator.Execute(gt1.getText(), ops);
				break;
			}
			case GE1:
			{
				AST __t35 = _t;
				ge1 = _t==ASTNULL ? null : (AST)_t;
				match(_t,GE1);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t35;
				_t = _t.getNextSibling();
				retval = _operator.Execute(ge1.getText(), ops);
				break;
			}
			case EQ:
			{
				AST __t38 = _t;
				eq = _t==ASTNULL ? null : (AST)_t;
				match(_t,EQ);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t38;
				_t = _t.getNextSibling();
				retval = _operator.Execute(eq.getText(), ops);
				break;
			}
			case NE1:
			{
				AST __t41 = _t;
				ne1 = _t==ASTNULL ? null : (AST)_t;
				match(_t,NE1);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t41;
				_t = _t.getNextSibling();
				retval = _operator.Execute(ne1.getText(), ops);
				break;
			}
			case NE2:
			{
				AST __t44 = _t;
				ne2 = _t==ASTNULL ? null : (AST)_t;
				match(_t,NE2);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t44;
				_t = _t.getNextSibling();
				retval = _operator.Execute(ne2.getText(), ops);
				break;
			}
			case CAND:
			{
				AST __t47 = _t;
				cand = _t==ASTNULL ? null : (AST)_t;
				match(_t,CAND);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t47;
				_t = _t.getNextSibling();
				retval = _operator.Execute(cand.getText(), ops);
				break;
			}
			case COR:
			{
				AST __t50 = _t;
				cor = _t==ASTNULL ? null : (AST)_t;
				match(_t,COR);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t50;
				_t = _t.getNextSibling();
				retval = _operator.Execute(cor.getText(), ops);
				break;
			}
			case LIKE:
			{
				AST __t53 = _t;
				like = _t==ASTNULL ? null : (AST)_t;
				match(_t,LIKE);
				_t = _t.getFirstChild();
			{ // ( ... )*
				for (;;)
				{
					if (_t==null) _t=ASTNULL;
					if ((tokenSet_0_.member(_t.Type))) {
						o1=expr(_t);
						_t = retTree_;
						ops.Add(o1);
					}
					else {
						break;
					}
				}
			}    // ( ... )*
				_t = __t53;
				_t = _t.getNextSibling();
				retval = _operator.Execute(like.getText(), ops);
				break;
			}
			// Leaf: no children are visited. Convert.ToInt32 throws FormatException or
			// OverflowException on bad or out-of-range text, and these escape expr because only
			// RecognitionException is caught.
			case INT:
			{
				integer = _t;
				match(_t,INT);
				_t = _t.getNextSibling();
				retval = Convert.ToInt32(integer.getText());
				break;
			}
			// Parsed with the current culture's number format, so the accepted decimal separator
			// depends on the machine's culture settings.
			case DOUBLE:
			{
				dou = _t;
				match(_t,DOUBLE);
				_t = _t.getNextSibling();
				retval = Convert.ToDouble(dou.getText());
				break;
			}
			// Also read with the current culture's date and time format.
			case DATETIME:
			{
				datetime = _t;
				match(_t,DATETIME);
				_t = _t.getNextSibling();
				retval = Convert.ToDateTime(datetime.getText());
				break;
			}
			// The node text is returned as it is, with no conversion.
			case STRING:
			{
				str = _t;
				match(_t,STRING);
				_t = _t.getNextSibling();
				retval = str.getText();
				break;
			}
			// The name is resolved through the operator rather than returned as text, unlike
			// MEMBERNAME below.
			case ID:
			{
				id = _t;
				match(_t,ID);
				_t = _t.getNextSibling();
				retval = _operator.GetExternalVariable(id.getText());
				break;
			}
			case MEMBERNAME:
			{
				// The name itself becomes the value, left for IOperator to interpret among the
				// operands it receives.
				mem = _t;
				match(_t,MEMBERNAME);
				_t = _t.getNextSibling();
				retval = mem.getText();
				break;
			}
			default:
			{
				// Any node type not listed above ends here; the exception is caught just below
				// like any other recognition error.
				throw new antlr.NoViableAltException(_t);
			}
			 }
		}
		catch (antlr.RecognitionException ex) {
			// Recovery: the error is reported, the cursor skips to the next sibling, and expr
			// returns null because no case sets retval before its last step.
			reportError(ex);
			if (_t!=null) {_t = _t.getNextSibling();}
		}
		// Publishes where the caller should continue; every recursive call site reads this right
		// after the call returns.
		retTree_ = _t;
		return retval;
	}
		
	
	/// <summary>
	/// Indexed by node type: tokenNames_[21] names PLUS, which is 21. The entries at 0 and 2 fill
	/// type numbers that have no constant, keeping the indexes aligned.
	/// </summary>
	public static readonly string[] tokenNames_ = new string[] {
		"\"<0>\"",
		"\"EOF\"",
		"\"<2>\"",
		"\"NULL_TREE_LOOKAHEAD\"",
		"\"UNARY_MINUS\"",
		"\"UNARY_PLUS\"",
		"\"FUNCTION\"",
		"\"INDEXER\"",
		"\"METHOD\"",
		"\"PROPERTY\"",
		"\"MEMBERNAME\"",
		"\"COR\"",
		"\"CAND\"",
		"\"EQ\"",
		"\"NE1\"",
		"\"NE2\"",
		"\"LIKE\"",
		"\"LE1\"",
		"\"LT1\"",
		"\"GE1\"",
		"\"GT1\"",
		"\"PLUS\"",
		"\"MINUS\"",
		"\"STAR\"",
		"\"DIV\"",
		"\"POW\"",
		"\"CNOT\"",
		"\"ID\"",
		"\"LBRACKET\"",
		"\"INT\"",
		"\"RBRACKET\"",
		"\"DOT\"",
		"\"LPAREN\"",
		"\"COMMA\"",
		"\"RPAREN\"",
		"\"DOUBLE\"",
		"\"DATETIME\"",
		"\"STRING\""
	};
	
	/// <summary>
	/// Builds the bit words for tokenSet_0_, where a set bit n marks node type n as a member.
	/// </summary>
	private static long[] mk_tokenSet_0_() {
		long[] data = { 241591910384L, 0L};
		return data;
	}
	/// <summary>
	/// Tested once per child in every n-ary case; a child type outside it ends that node's operand
	/// list.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_0_ = new antlr.collections.impl.BitSet(mk_tokenSet_0_());
	
}
}
