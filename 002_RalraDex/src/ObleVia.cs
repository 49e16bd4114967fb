/*
 * Turns an expression string into an ANTLR syntax tree and evaluates it by walking the tree with
 * AntlrExpTreeParser, which calls the current IOperator for each operation. Changing Expression
 * clears the parsed flag, and Eval, ShowAstTree and both token-listing methods parse first when
 * that flag is false, so one tree is reused until the text changes. The operator is shared with
 * the tree parser through the Operator setter. Variables, Functions, VariableTag and Reset all
 * delegate to that operator.
 */
using System;
using System.Collections;
using antlr;
using AntlrExp;
using antlr.collections.impl;
using antlr.debug.misc;

namespace RalraDex
{
	/// <summary>
	/// 后缀表达式处理类
	/// </summary>
	/// <remarks>
	/// <para>TelretorExp是一个VM,用来执行一个表达式.这个类参照了EXP解析器的实现方式. 是一种后期语法制导的翻译方案 .</para>
	/// </remarks>
	public class ObleVia
	{
		public IOperator Operator
		{
			get{return _operator;}
			// The tree parser keeps its own reference, so both must be replaced together or
			// evaluation would keep calling the old operator.
			set
			{
				_operator = value;
				//把指定的操作符传递给TreeParser.
				_treeParser.Operator = value;
			}
		}

		public string Expression
		{
			get{return _expression;}
			set
			{
				// Assigning the same text keeps the cached tree; any different text forces a
				// reparse on the next Eval.
				if (_expression != value)
				{
					_expression = value;
					_parsed = false;
				}
			}
		}

		public ObleViaVariableHandler ObleViaVariableHandler
		{
			get{return _obleViaVariableHandler;}
			// Only an ObleViaOperator receives the handler, and assigning Operator later does not
			// pass an earlier handler on to the new operator.
			set
			{
				_obleViaVariableHandler = value;
				//把外部变量处理器传递给默认操作符.
				if (_operator is ObleViaOperator)
					((ObleViaOperator)_operator).ObleViaVariableHandler = value;
			}
		}

		public antlr.collections.AST ExpAst
		{
			get{return _expAst;}
		}

		IOperator _operator = null;
		string _expression = "";

		ObleViaVariableHandler _obleViaVariableHandler = null;

		AntlrExpTreeParser _treeParser = null;
		antlr.collections.AST _expAst = null;
		bool _parsed = false;

		ArrayList _tokenText = new ArrayList (50);

		/// <summary>
		/// Constructor
		/// </summary>
		public ObleVia()
		{
			// The tree parser must exist before Operator is assigned, because the setter writes
			// through to it.
			_treeParser = new AntlrExpTreeParser();
			//默认为默认操作符
			Operator = new ObleViaOperator ();
		}


		/// <summary>
		/// 解析表达式
		/// </summary>
		public void Parse ()
		{
			// Called directly, Parse always reparses; only the callers below skip it when the tree
			// is cached.
			if (_expression.Length == 0)
				throw new Exception ("错误：表达式为空！");

			System.IO.StringReader sr = new System.IO.StringReader (_expression);
			AntlrExpLexer l = new AntlrExpLexer (sr);
			AntlrExpParser p = new AntlrExpParser (l);
			// p.expr builds the tree and getAST returns its root, which Eval later hands to the
			// tree parser.
			p.expr();
			_expAst = p.getAST ();
			_parsed = true;
		}

		/// <summary>
		/// 设置一个字符串表达式并执行
		/// </summary>
		/// <param name="exp"></param>
		/// <returns></returns>
		public object Eval (string exp)
		{
			Expression = exp;
			return Eval ();
		}

		/// <summary>
		/// 执行表达式 . 
		/// </summary>
		/// <returns></returns>
		public object Eval ()
		{
			if (!_parsed)
				Parse ();
			return _treeParser.expr (_expAst);
		}

		/// <summary>
		/// 显示语法树,用于调式
		/// </summary>
		public void ShowAstTree ()
		{
			if (!_parsed)
				Parse ();
			ASTFrame frm = new ASTFrame ("debug" , _expAst);
			frm.Show ();
		}

		/// <summary>
		/// 获取Token列表,包括类型
		/// </summary>
		public string[] GetTokenTextList ()
		{
			if (!_parsed)
				Parse ();
			// Nodes are gathered in preorder, then each is formatted as its text followed by its
			// token type in parentheses.
			ArrayList nodes = new ArrayList (30);
			GetTokenNodes (_expAst , nodes);
			System.Collections.IEnumerator e = nodes.GetEnumerator ();
			System.Collections.ArrayList aryTokenText = new ArrayList (30);
			while (e.MoveNext ())
			{
				antlr.collections.AST t = (antlr.collections.AST)e.Current;
				aryTokenText.Add (t.getText() + "(" + t.Type + ")");
			}

			string[] ret = new string[aryTokenText.Count];
			aryTokenText.CopyTo (ret);
			return ret;
		}

		/// <summary>
		/// 按树形结构 返回 token的名称列表。每一个节点用 "|" 分开.
		/// </summary>
		/// <returns></returns>
		public string[] GetTokenText ()
		{
			if (!_parsed)
				Parse ();
			// _tokenText is a field shared across calls and cleared here, so two calls on one
			// instance must not overlap.
			this._tokenText.Clear ();
			GetTokenTextA (this._expAst);
			string[] ret = new string[_tokenText.Count];
			_tokenText.CopyTo (ret);
			return ret;
		}
		/// <summary>
		/// 递归的按语法树显示每个节点的文本和类型
		/// </summary>
		/// <param name="t"></param>
		private void GetTokenTextA (antlr.collections.AST t)
		{
			// Throws once more than 30 entries are collected, so a larger tree cannot be listed
			// this way.
			if (_tokenText.Count > 30)
				throw new Exception ("不正确地使用了递归！");
			// The starting node itself is never added; only its descendants and following siblings
			// are listed.
			antlr.collections.AST child = t.getFirstChild();
			if (child != null)
			{
				//显示"名称:类型"
				_tokenText.Add (child.getText() + "|" + child.Type);
				GetTokenTextA (child);
			}
			antlr.collections.AST sibling;
			//后面的兄弟节点由递归调用处理,每个节点只列一次
			sibling = t.getNextSibling();
			if (sibling != null)
			{
				_tokenText.Add (sibling.getText() + "|" + sibling.Type);
				GetTokenTextA (sibling);
			}
		}

		/// <summary>
		/// 按先序收集语法树的每个节点
		/// </summary>
		private void GetTokenNodes (antlr.collections.AST t , ArrayList nodes)
		{
			// Siblings are walked in the loop and children by recursion, so recursion depth
			// follows tree depth; a null node adds nothing.
			for (; t != null; t = t.getNextSibling())
			{
				nodes.Add (t);
				GetTokenNodes (t.getFirstChild() , nodes);
			}
		}

		/// <summary>
		/// Clears the operator's tables but leaves the cached tree, so the next Eval runs without
		/// reparsing.
		/// </summary>
		public void Reset () {_operator.Reset ();}

		public Hashtable Variables
		{
			get{return _operator.Variables;}
		}

		public Hashtable Functions
		{
			get{return _operator.Functions;}
		}

		public ArrayList VariableTag
		{
			get{return _operator.VariableTag;}
		}
	}
}
