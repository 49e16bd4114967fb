using System;
using System.Windows.Forms;
using RalraDex;

namespace Example
{
	/// <summary>
	/// Evaluates the expression given as the last argument and prints its value. With --tree it
	/// also shows the expression's tree, and returns when that window is closed.
	/// </summary>
	class Program
	{
		[STAThread]
		static void Main (string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine ("usage: example [--tree] expression");
				return;
			}
			ObleVia obleVia = new ObleVia ();
			Console.WriteLine (obleVia.Eval (args[args.Length - 1]));
			if (args[0] == "--tree")
			{
				obleVia.ShowAstTree ();
				Application.Run (Application.OpenForms[0]);
			}
		}
	}
}
