/*
 * Default IOperator that the tree parser calls for each node. Arithmetic converts operands to
 * double, and + also concatenates when the left operand is a string. Comparisons go through
 * MyComparer, and named operators are dispatched through a static table built on first use.
 * Variable lookups check the instance's own table before an optional ObleViaVariableHandler.
 * Function calls try a few built-in names before the Functions table, whose entries receive
 * VariableTag as an extra last argument. Host-object methods, properties and fields are reached by
 * reflection, and Reset restores the state the constructor builds.
 */
using System;
using System.Collections;
using antlr;
using AntlrExp;

namespace RalraDex
{
	/// <summary>
	/// 解析表达式时执行的默认操作符。 目前只支持double
	/// </summary>
	public class ObleViaOperator : IOperator
	{
		public ObleViaOperator()
		{
			// Starts with the name "null" mapped to null and VariableTag holding ten null slots,
			// the same state Reset rebuilds.
			_variables.Add ("null" , null);

			for (int i=0;i<10;i++)
				_variableTag.Add (null);
		}

		Hashtable _variables = new Hashtable (10);
		Hashtable _functions = new Hashtable (10);
		ArrayList _variableTag = new ArrayList (10);

		ObleViaVariableHandler _obleViaVariableHandler = null;

		public Hashtable Variables
		{
			get{return _variables;}
		}

		public Hashtable Functions
		{
			get{return _functions;}
		}

		public ArrayList VariableTag
		{
			get{return _variableTag;}
		}

		public ObleViaVariableHandler ObleViaVariableHandler
		{
			get{return _obleViaVariableHandler;}
			set{_obleViaVariableHandler = value;}
		}

		public object GetExternalVariable (string varName)
		{
			bool find = false;
			object val = null;

			// Contains is used rather than a null check because a name may map to null, as "null"
			// does; a local entry hides any handler value of the same name.
			if (_variables.Contains (varName))
				return _variables[varName];
			else
			{
				if (_obleViaVariableHandler != null)
					find = _obleViaVariableHandler (varName , _variableTag , out val);
				if (find)
					return val;
				else
					throw new Exception ("表达式找不到变量:" + varName);
			}
		}

		public object GetArrayItem (object a , object b)
		{
			// The index is converted before the array check, so a non-numeric index throws even
			// when a is not an array. A non-array, or an index at or past the length, yields null.
			Int32 i = Convert.ToInt32 (b);
			System.Array xA = a as Array;
			if (xA == null)
				return null;
			else
			{
				if (xA.Length <= i)
					return null;
				else
					return xA.GetValue (i);
			}
		}


		/// <summary>
		/// 实现加法,这个函数必须被重载
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public object Plus (object a , object b)
		{
			// Only the left operand decides the branch. 1 + "2" converts the right side and gives
			// 3.0, while "a" + 1 gives "a1".
			if (TelretorUtility.IsNumber (a))
			{
				double a1 = Convert.ToDouble (a);
				double b1 = Convert.ToDouble (b);
				return (object)(a1 + b1);
			}
			else if (a is string)
			{
				string a1 = Convert.ToString (a);
				string b1 = Convert.ToString (b);
				return (object)(a1 + b1);
			}
			else
				throw new Exception ("加法操作符不支持类型:" + (a == null ? "null" : a.GetType().ToString()));
		}
		/// <summary>
		/// 实现减法,这个函数必须被重载
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public object Minus (object a , object b)
		{
			// Both sides become double, so 7 - 2 yields 5.0 as a Double even for integer inputs.
			double a1 = Convert.ToDouble (a);
			double b1 = Convert.ToDouble (b);
			return (object)(a1 - b1);
		}
		/// <summary>
		/// 实现乘法,这个函数必须被重载
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public object Mulitply (object a , object b)
		{
			double a1 = Convert.ToDouble (a);
			double b1 = Convert.ToDouble (b);
			return (object)(a1 * b1);
		}
		/// <summary>
		/// 实现除法,这个函数必须被重载
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public object Div (object a , object b)
		{
			// This is double division, so 1 / 0 gives positive infinity rather than throwing.
			double a1 = Convert.ToDouble (a);
			double b1 = Convert.ToDouble (b);
			return (object)(a1 / b1);
		}
		/// <summary>
		/// 指数运算
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public object Pow (object a , object b)
		{
			double a1 = Convert.ToDouble (a);
			double b1 = Convert.ToDouble (b);
			return global::System.Math.Pow (a1 , b1);
		}

		/// <summary>
		/// 实现负号运算,这个函数必须被重载
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		public object UnaryMinus (object a)
		{
			// The result is always a boxed double, whatever numeric type came in.
			double a1 = Convert.ToDouble (a);
			return - a1;
		}
		/// <summary>
		/// 实现正号运算,这个函数必须被重载
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		public object UnaryPlus (object a)
		{
			double a1 = Convert.ToDouble (a);
			return a1;
		}

		/// <summary>
		/// 调用指定的函数 , 在函数的最后加上当前堆栈上Variable的标记
		/// </summary>
		/// <param name="operands">函数的参数</param>
		/// <returns></returns>
		public object CallFunction (string func , ArrayList operands)
		{
			object ret = null;
			// The count is taken before any call so the user-function array can append VariableTag
			// after the real arguments.
			int paramCount = operands.Count;
			bool builtIn = true;

			#region 内置支持的函数
			// Only built-in names are matched case-insensitively; the Functions table below is
			// searched with the original spelling.
			switch (func.ToLower())
			{
				case "strlen": //StrLen
				{
					// StrLen accepts only a string, so a null argument throws here rather than
					// giving 0.
					if (!(operands[0] is string))
						throw new Exception ("函数StrLen的参数必需是字符串");
					string str = (string)operands[0];
					ret = str.Length;
					break;
				}
				case "string":
				case "str":
				{
					//GetType() might return DBNull
					ret = Convert.ToString(operands[0]);
					break;
				}
				case "isnull":
				{
					object opnd0 = operands[0];
					// isnull(a, b) returns b when a is null or DBNull, otherwise a. operands[1] is
					// read only in the first case, so one argument suffices when a has a value.
					if (opnd0 == DBNull.Value || opnd0 == null)
						ret = operands[1];
					else
						ret = operands[0];
					break;
				}
				case "int":
				{
					// Convert.ToInt32 rounds to even, so int(2.5) gives 2 and int(3.5) gives 4.
					ret = Convert.ToInt32(operands[0]);
					break;
				}
				case "double":
				{
					ret = Convert.ToDouble(operands[0]);
					break;
				}
				default:
					builtIn = false;
					break;
			}
			#endregion

			#region 按用户注册的函数来查找
			if (!builtIn)
			{
				if (_functions == null || !_functions.Contains (func))
					throw new Exception ("不支持的函数:" + func);

				//4 手工结尾
				object[] opnds = new object[paramCount + 1];
				if (paramCount > 0)
					operands.CopyTo (opnds);

				//5 手工参数
				opnds[paramCount] = _variableTag;
				// The stored value must be an ObleViaFunctionHandler, or the cast throws.
				ret = ((ObleViaFunctionHandler)_functions[func]).Invoke (opnds);
			}
			#endregion

			return ret;
		}

		//a.Test(b,c , ,d) form : X Y [opnd1...opndn]
		//operands[0] -> X, operands[1] -> Y, operands[i] -> opnd(i-2), i >= 2
		public object CallMethod (ArrayList operands)
		{
			object ret = null;
			object[] methodParams = null;
			// Example: a.Test(b, c) arrives as [a, "Test", b, c], giving paramCount 2. With no
			// arguments methodParams stays null, as Invoke expects for a parameterless method.
			int paramCount = operands.Count -2;

			object srcObj = operands[0];
			string methodName = (string)operands[1];

			if (paramCount > 0)
			{
				methodParams = new object[paramCount];
				for (int i = 0 ; i < paramCount ; i++)
					methodParams[i] = operands[i+2];
			}

			// GetMethod by name alone finds only public methods and throws AmbiguousMatchException
			// when the name is overloaded.
			System.Reflection.MethodInfo method = srcObj.GetType().GetMethod (methodName);
			if (method == null)
				throw new Exception ("对象" + srcObj.GetType().Name + "中找不到方法:" + methodName);
			ret = method.Invoke (srcObj , methodParams);
			return ret;
		}

		//a.b.c.d form : X Y [opnd1...opndn]
		public object CallProperty (ArrayList operands)
		{
			object ret = null;
			int paramCount = operands.Count;
			object args = null;

			object srcObj = operands[0];
			string propName = (string)operands[1];
			// A third operand, when present and non-null, is applied as an array index to the
			// member value found below.
			if (paramCount > 2)
				args = operands[2];

			bool find = false ;

			//先检查是否有属性
			System.Reflection.PropertyInfo[] propInfo = srcObj.GetType().GetProperties();

			foreach (System.Reflection.PropertyInfo info in propInfo)
			{
				if (info.Name == propName)
				{
					ret = info.GetValue (srcObj , null);
					find = true;
					break;
				}
			}

			//再检查是否有字段
			if (!find)
			{
				System.Reflection.FieldInfo[] fieldInfo = srcObj.GetType().GetFields();
				foreach (System.Reflection.FieldInfo info in fieldInfo)
				{
					if (info.Name == propName)
					{
						ret = info.GetValue (srcObj);
						find = true;
						break;
					}
				}
			}

			if (!find)
				throw new Exception ("对象" + srcObj.GetType().Name + "中找不到名称:" + propName);
			if (args != null)
				ret = GetArrayItem (ret , args);
			return ret;
		}

		#region 骨架程序

		//处理一元运算符和两个操作数的运算符。
		private static Hashtable opshash;

		/// <summary>
		/// 执行比较运算符和逻辑运算符。
		/// 不支持的运算符返回null。
		/// </summary>
		/// <param name="opname">操作符，主要包括：!，&lt;，=，like，and，or等符号。</param>
		/// <param name="operands">操作数列表。</param>
		/// <returns>返回计算的结果。</returns>
		public object Execute(string opname , ArrayList operands)
		{
			object ret = null;

			//第一次调用时进行初始化
			lock (typeof (ObleViaOperator))
			{
				// The lock ensures the table is built once even if the first calls arrive on
				// several threads.
				if (opshash == null)
				{
					//对操作数进行归一化，使运算过程变得简单。
					opshash = new Hashtable (28 , 0.5f);//load factor 0.5
					//条件运算符
					opshash.Add ("!", 0);
					opshash.Add ("not", 1);
					opshash.Add ("<", 2);
					opshash.Add ("<=", 3);
					opshash.Add (">", 4);
					opshash.Add (">=", 5);
					opshash.Add ("=", 6);
					opshash.Add ("!=", 7);
					opshash.Add("<>", 8);
					opshash.Add ("like" , 9);
					opshash.Add("&&", 10);
					opshash.Add ("and", 11);
					opshash.Add ("||", 12);
					opshash.Add ("or", 13);
				}
			}

			int result = 0;
			string opn = opname.ToLower();

			// Lookup uses the lower-cased name, so AND and and both match; an unlisted operator
			// returns null instead of throwing.
			object code = opshash[opn];
			if (code == null)
				return ret;

			// Synonyms share a case: ! and not, != and <>, && and and, || and or.
			switch((int)code)
			{
				// !, not
				case 0:
				case 1:
					ret = (object)!Convert.ToBoolean (operands[0]);
					break;
				case 2://"<":
					// Comparisons inherit MyComparer's rules, so null < 1 is true and null = null
					// is true.
					result = MyComparer.Default.Compare (operands[0] , operands[1]);
					if (result < 0)
						ret = (object)true;
					else
						ret = (object)false;

					break;
				case 3://"<=":
					result = MyComparer.Default.Compare (operands[0] , operands[1]);
					if (result <= 0)
						ret = (object)true;
					else
						ret = (object)false;
					break;
				case 4://">" :
					result = MyComparer.Default.Compare (operands[0] , operands[1]);
					if (result > 0)
						ret = (object)true;
					else
						ret = (object)false;
					break;
				case 5://">=":
					result = MyComparer.Default.Compare (operands[0] , operands[1]);
					if (result >= 0)
						ret = (object)true;
					else
						ret = (object)false;
					break;
				case 6://"=":
					result = MyComparer.Default.Compare (operands[0] , operands[1]);
					if (result == 0)
						ret = (object)true;
					else
						ret = (object)false;
					break;
				case 7://"!=":
				case 8://"<>":
					result = MyComparer.Default.Compare (operands[0] , operands[1]);
					if (result != 0)
						ret = (object)true;
					else
						ret = (object)false;
					break;
				case 9://"like":
				{
					// A null or DBNull left side gives false without examining the pattern.
					if (operands[0] == null || operands[0] == DBNull.Value)
						ret = (object)false;
					else
					{
						if (operands[0].GetType() != typeof(string))
							throw new Exception ("类型:" + operands[0].GetType().ToString() + "不支持like运算");
						if (operands[1] == null || operands[1] == DBNull.Value)
							throw new Exception ("like运算符不支持与空值的比较");
						string value = Convert.ToString (operands[0]);
						// The right operand is used as a regular expression anchored at both ends,
						// so "abc" like "a.*" is true and "abc" like "b" is false.
						string pattern = "^" + Convert.ToString (operands[1]) + "$" ;
						ret = (object)System.Text.RegularExpressions.Regex.IsMatch (value , pattern);
					}

					break;
				}
				case 10://"&&":
				case 11://"and":
					// Both operands arrive as values and both are converted, so a non-boolean
					// right side throws even when the left one decides the result.
					bool val1 = Convert.ToBoolean (operands[0]);
					bool val2 = Convert.ToBoolean (operands[1]);
					ret = (object)(val1 && val2);
					break;
				case 12://"||":
				case 13://"or":
					bool v1 = Convert.ToBoolean (operands[0]);
					bool v2 = Convert.ToBoolean (operands[1]);
					ret = (object)(v1 || v2);
					break;
				default:
					break;
			}
			return ret;		
		}
		#endregion	
		public void Reset ()
		{
			// Clears variables, functions and tags, then re-adds the "null" entry and ten null tag
			// slots so the state matches a new instance.
			_variables.Clear ();
			_functions.Clear ();
			_variableTag.Clear ();
			_variables.Add ("null" , null);
			for (int i=0;i<10;i++)
				_variableTag.Add (null);
		}
	}
}
