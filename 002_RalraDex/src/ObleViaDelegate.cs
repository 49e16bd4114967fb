using System.Collections;

namespace RalraDex
{
	/// <summary>
	/// 用户为表达式定义的函数
	/// </summary>
	public delegate object ObleViaFunctionHandler (params object[] opnd);

	/// <summary>
	/// 用户为表达式定义的外部变量
	/// </summary>
	public delegate bool ObleViaVariableHandler (string variableName , ArrayList tag , out object variableValue);
}
