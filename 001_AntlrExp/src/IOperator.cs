/*
 * Declares the callbacks the tree walker uses to turn nodes into values: arithmetic, variable and
 * array lookups, and function, method and property calls. Named operators go through Execute,
 * which receives the node text.
 */
using System.Collections;

namespace AntlrExp
{
	public interface IOperator
	{
		Hashtable Variables { get; }
		Hashtable Functions { get; }
		ArrayList VariableTag { get; }

		object GetExternalVariable(string varName);
		object GetArrayItem(object a, object b);
		object Plus(object a, object b);
		object Minus(object a, object b);
		object Mulitply(object a, object b);
		object Div(object a, object b);
		object Pow(object a, object b);
		object UnaryMinus(object a);
		object UnaryPlus(object a);
		object CallFunction(string func, ArrayList operands);
		object CallMethod(ArrayList operands);
		object CallProperty(ArrayList operands);
		object Execute(string opname, ArrayList operands);

		void Reset();
	}
}
