/*
 * Tests run expression text through ObleVia from end to end, from the lexer and parser to the tree
 * and its value, and compare what comes out. They cover precedence, literals, variables, the
 * caller's variable handler, functions and operator, object members, the token listings and the
 * error paths. xUnit makes a new instance of the class for each test, so each test starts with its
 * own ObleVia and nothing it sets reaches another test.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using antlr;
using AntlrExp;
using Xunit;

namespace RalraDex.Tests
{
	/// <summary>
	/// The evaluator's jobs, through ObleVia as a caller uses it.
	/// </summary>
	public class ObleViaTests
	{
		ObleVia obleVia = new ObleVia ();

		/// <summary>
		/// The members give p.Name, p.Field, p.Add, p.Items and p.Child something to reach by
		/// reflection-style member access in ObjectMembers.
		/// </summary>
		public class Person
		{
			public string Field = "f";
			public int[] Items = { 10, 20, 30 };
			public Person Child;
			public string Name
			{
				get{return "n";}
			}
			public int Add (int a , int b)
			{
				return a + b;
			}
		}

		/// <summary>
		/// PlusAsText lists IOperator again, so C# maps the interface's Plus to this hiding method
		/// rather than the base one, and calls through IOperator reach it.
		/// </summary>
		class PlusAsText : ObleViaOperator, IOperator
		{
			public new object Plus (object a , object b)
			{
				return a + "+" + b;
			}
		}

		[Fact]
		public void Arithmetic ()
		{
			// Whole-number input still yields doubles, so the expected values are written as 7.0
			// and so on.
			Assert.Equal (7.0, obleVia.Eval ("1 + 2 * 3"));
			Assert.Equal (9.0, obleVia.Eval ("(1 +\t2)\r\n* 3"));
			// The result is 64 because ^ groups to the left: (2^3)^2 = 8^2 = 64. Grouping to the
			// right would give 2^9 = 512.
			Assert.Equal (64.0, obleVia.Eval ("2 ^ 3 ^ 2"));
			// The lexer has no negative numbers, so "-" is a separate token. The result 4 shows
			// that unary minus binds tighter than ^: (-2)^2.
			Assert.Equal (4.0, obleVia.Eval ("-2 ^ 2"));
			Assert.Equal (1.0, obleVia.Eval ("10 - 6 - 3"));
			Assert.Equal (2.5, obleVia.Eval ("+10 / 2 / 2"));
			Assert.Equal (3.0, obleVia.Eval ("1.5 * 2"));
		}

		[Fact]
		public void ComparisonAndLogic ()
		{
			Assert.Equal (true, obleVia.Eval ("1 < 2.5 and 2 <= 2 and 3 > 2 and 3 >= 3"));
			Assert.Equal (true, obleVia.Eval ("1 = 1.0 and 1 != 2 and 1 <> 2"));
			// The result is true only if "and" binds tighter: true or (false and false). Grouping
			// "or" first would give (true or false) and false = false.
			Assert.Equal (true, obleVia.Eval ("1 < 2 or 1 > 2 and 2 < 1"));
			Assert.Equal (false, obleVia.Eval ("not (1 < 2)"));
			obleVia.Variables["n"] = 5L;
			obleVia.Variables["price"] = 6.5m;
			Assert.Equal (true, obleVia.Eval ("n > 3 and price > 5.5 and price < n + 2"));
			Assert.Equal (true, obleVia.Eval ("'abc' like 'a.c'"));
			// The pattern must match from the first character, and "." stands for any one
			// character.
			Assert.Equal (false, obleVia.Eval ("'xabc' like 'a.c'"));
		}

		[Fact]
		public void StringAndDateLiterals ()
		{
			Assert.Equal ("abcd", obleVia.Eval ("'ab' + 'cd'"));
			Assert.Equal (true, obleVia.Eval ("#2024-01-31# > #2023-12-31#"));
		}

		[Fact]
		public void SyntaxErrorIsReportedAndUnknownCharacterThrows ()
		{
			// Parse errors go to Console.Error, so the test captures it and restores the old
			// writer in finally even if the assertion fails.
			TextWriter error = Console.Error;
			StringWriter report = new StringWriter ();
			Console.SetError (report);
			try
			{
				Assert.Null (obleVia.Eval ("a b"));
			}
			finally
			{
				Console.SetError (error);
			}
			Assert.Contains ("unexpected token: b", report.ToString ());
			// '$' starts no token. Rules do not catch the lexer's exception, so it escapes Eval
			// instead of being reported.
			Assert.Throws<TokenStreamException> (() => obleVia.Eval ("1 $ 2"));
		}

		[Fact]
		public void ShowAstTreeOpensTreeView ()
		{
			obleVia.Expression = "1 + 2 * 3";
			obleVia.ShowAstTree ();
			// The newest open form is taken to be the window ShowAstTree just opened. Its only
			// control is the TreeView.
			Form frame = Application.OpenForms[Application.OpenForms.Count - 1];
			try
			{
				TreeNode root = ((TreeView)frame.Controls[0]).Nodes[0];
				Assert.Equal ("+", root.Text);
				Assert.Equal ("1", root.Nodes[0].Text);
				Assert.Equal ("*", root.Nodes[1].Text);
				Assert.Equal ("3", root.Nodes[1].Nodes[1].Text);
			}
			finally
			{
				frame.Close ();
			}
		}

		[Fact]
		public void LexerKeywordsInAnyCaseBesideSymbols ()
		{
			Assert.Equal (true, obleVia.Eval ("Not (1 > 2) AND 'ab' LiKe 'a.' oR 1 > 2"));
			Assert.Equal (true, obleVia.Eval ("!(1 > 2) && 'ab' like 'a.' || 1 > 2"));
			obleVia.Variables["价格_2"] = 3;
			// char.IsLetter accepts these letters, and digits and '_' may follow the first
			// character.
			Assert.Equal (6.0, obleVia.Eval ("价格_2 * 2"));
		}

		[Fact]
		public void LexerStringEscapes ()
		{
			// The source string is verbatim. \' yields ', \n and \t yield newline and tab, \\
			// yields one backslash, and \x yields x.
			Assert.Equal ("it's\n\t\\x", obleVia.Eval (@"'it\'s\n\t\\\x'"));
		}

		[Fact]
		public void LexerThrowsOnStringOrDateLeftOpen ()
		{
			Assert.Throws<TokenStreamException> (() => obleVia.Eval ("'abc"));
			Assert.Throws<TokenStreamException> (() => obleVia.Eval ("#2024-01-01"));
		}

		[Fact]
		public void Variables ()
		{
			obleVia.Variables["x"] = 5;
			Assert.Equal (10.0, obleVia.Eval ("x * 2"));
			Assert.Null (obleVia.Eval ("null"));
		}

		[Fact]
		public void ExternalVariableHandler ()
		{
			obleVia.VariableTag[0] = "row";
			ArrayList received = null;
			// The handler gets the name and VariableTag. Returning true means it supplied value;
			// here only "price" is known.
			obleVia.ObleViaVariableHandler = delegate (string name , ArrayList tag , out object value)
			{
				received = tag;
				value = 4;
				return name == "price";
			};
			Assert.Equal (8.0, obleVia.Eval ("price * 2"));
			Assert.Equal ("row", received[0]);
		}

		[Fact]
		public void BuiltInFunctions ()
		{
			Assert.Equal (3, obleVia.Eval ("strlen('abc')"));
			Assert.Equal ("12", obleVia.Eval ("str(12)"));
			Assert.Equal ("12", obleVia.Eval ("string(12)"));
			Assert.Equal ("b", obleVia.Eval ("isnull(null, 'b')"));
			Assert.Equal ("a", obleVia.Eval ("isnull('a', 'b')"));
			// 3.6 gives 4, so int() rounds rather than truncates.
			Assert.Equal (4, obleVia.Eval ("int(3.6)"));
			Assert.Equal (2.0, obleVia.Eval ("double(2)"));
		}

		[Fact]
		public void CallersFunction ()
		{
			object[] received = null;
			obleVia.Functions["f"] = new ObleViaFunctionHandler (delegate (object[] opnd)
			{
				received = opnd;
				return 7;
			});
			Assert.Equal (7, obleVia.Eval ("f(3, 4)"));
			// VariableTag is passed as one extra argument after the expression's own arguments.
			Assert.Equal (new object[] { 3, 4, obleVia.VariableTag }, received);
		}

		[Fact]
		public void ObjectMembers ()
		{
			Person p = new Person ();
			p.Child = new Person ();
			p.Child.Field = "child";
			obleVia.Variables["p"] = p;
			obleVia.Variables["i"] = 2;
			obleVia.Variables["arr"] = new int[] { 5, 6 };
			Assert.Equal ("n", obleVia.Eval ("p.Name"));
			Assert.Equal ("f", obleVia.Eval ("p.Field"));
			Assert.Equal (3, obleVia.Eval ("p.Add(1, 2)"));
			Assert.Equal (20, obleVia.Eval ("p.Items[1]"));
			Assert.Equal (30, obleVia.Eval ("p.Items[i]"));
			Assert.Equal (6, obleVia.Eval ("arr[1]"));
			Assert.Equal ("child", obleVia.Eval ("p.Child.Field"));
		}

		[Fact]
		public void ParseOnceEvaluateOften ()
		{
			// Parse keeps the tree, and Eval() without text reuses it, so later changes to
			// Variables show up without parsing again.
			obleVia.Expression = "x + 1";
			obleVia.Parse ();
			Assert.Equal ("+", obleVia.ExpAst.getText ());
			obleVia.Variables["x"] = 1;
			Assert.Equal (2.0, obleVia.Eval ());
			obleVia.Variables["x"] = 5;
			Assert.Equal (6.0, obleVia.Eval ());
		}

		[Fact]
		public void TokenListings ()
		{
			obleVia.Expression = "f(1, 2, 3)";
			// GetTokenText lists only the argument tokens, while GetTokenTextList also lists the
			// function name.
			Assert.Equal (new string[] { "1|29", "2|29", "3|29" }, obleVia.GetTokenText ());
			Assert.Equal (new string[] { "f(6)", "1(29)", "2(29)", "3(29)" }, obleVia.GetTokenTextList ());
		}

		[Fact]
		public void Reset ()
		{
			obleVia.Variables["x"] = 1;
			obleVia.Functions["f"] = null;
			obleVia.VariableTag[0] = "row";
			obleVia.Reset ();
			Assert.False (obleVia.Variables.Contains ("x"));
			Assert.Empty (obleVia.Functions);
			// Reset leaves VariableTag with ten null entries rather than emptying it.
			Assert.Equal (new object[10], obleVia.VariableTag.ToArray ());
			Assert.Null (obleVia.Eval ("null"));
		}

		[Fact]
		public void CallersOperator ()
		{
			obleVia.Operator = new PlusAsText ();
			Assert.Equal ("1+2", obleVia.Eval ("1 + 2"));
		}

		[Fact]
		public void TypeUtilities ()
		{
			Assert.Equal (TelretorDataTypeEnum.Integer, TelretorUtility.TelretorTypeof (5));
			Assert.Equal (TelretorDataTypeEnum.Double, TelretorUtility.TelretorTypeof (typeof (decimal)));
			Assert.Equal (TelretorDataTypeEnum.Unknown, TelretorUtility.TelretorTypeof ((object)null));
			Assert.Equal ("2", TelretorUtility.CastTo (2, TelretorDataTypeEnum.String));
			Assert.Equal (2.5, TelretorUtility.CastTo ("2.5", TelretorDataTypeEnum.Double));
			// Assert.Throws needs this exact type, so CastTo must throw a plain Exception, not a
			// subclass.
			Assert.Throws<Exception> (() => TelretorUtility.CastTo (2, TelretorDataTypeEnum.Unknown));
			Assert.True (TelretorUtility.IsNumber (1.5));
			Assert.False (TelretorUtility.IsNumber ("1"));
			Assert.True (TelretorUtility.IsDigitString ("123"));
			Assert.False (TelretorUtility.IsDigitString ("12a"));
		}

		[Fact]
		public void ErrorPaths ()
		{
			// The messages are compared character for character, so any change to their wording
			// breaks these asserts.
			Assert.Equal ("表达式找不到变量:y", Assert.Throws<Exception> (() => obleVia.Eval ("y")).Message);
			Assert.Equal ("不支持的函数:g", Assert.Throws<Exception> (() => obleVia.Eval ("g(1)")).Message);
			Assert.Equal ("错误：表达式为空！", Assert.Throws<Exception> (() => obleVia.Eval ("")).Message);
			// A string cannot be compared with a number, and "like" needs a string on its left.
			Assert.Throws<Exception> (() => obleVia.Eval ("'1' < 1"));
			Assert.Throws<Exception> (() => obleVia.Eval ("1 like '1'"));
		}
	}
}
