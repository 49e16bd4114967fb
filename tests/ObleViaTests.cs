using System;
using System.IO;
using System.Windows.Forms;
using antlr;
using Xunit;

namespace RalraDex.Tests
{
	/// <summary>
	/// The evaluator's jobs, through ObleVia as a caller uses it.
	/// </summary>
	public class ObleViaTests
	{
		ObleVia obleVia = new ObleVia ();

		[Fact]
		public void Arithmetic ()
		{
			Assert.Equal (7.0, obleVia.Eval ("1 + 2 * 3"));
			Assert.Equal (9.0, obleVia.Eval ("(1 +\t2)\r\n* 3"));
			Assert.Equal (64.0, obleVia.Eval ("2 ^ 3 ^ 2"));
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
			Assert.Equal (true, obleVia.Eval ("1 < 2 or 1 > 2 and 2 < 1"));
			Assert.Equal (false, obleVia.Eval ("not (1 < 2)"));
			Assert.Equal (true, obleVia.Eval ("'abc' like 'a.c'"));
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
			Assert.Throws<TokenStreamException> (() => obleVia.Eval ("1 $ 2"));
		}

		[Fact]
		public void ShowAstTreeOpensTreeView ()
		{
			obleVia.Expression = "1 + 2 * 3";
			obleVia.ShowAstTree ();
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
			Assert.Equal (6.0, obleVia.Eval ("价格_2 * 2"));
		}

		[Fact]
		public void LexerStringEscapes ()
		{
			Assert.Equal ("it's\n\t\\x", obleVia.Eval (@"'it\'s\n\t\\\x'"));
		}

		[Fact]
		public void LexerThrowsOnStringOrDateLeftOpen ()
		{
			Assert.Throws<TokenStreamException> (() => obleVia.Eval ("'abc"));
			Assert.Throws<TokenStreamException> (() => obleVia.Eval ("#2024-01-01"));
		}
	}
}
