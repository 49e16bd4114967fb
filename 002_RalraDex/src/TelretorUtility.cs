/*
 * Maps CLR types onto the few expression types in TelretorDataTypeEnum and converts values between
 * them. TelretorTypeof classifies a type or a value, and IsNumber treats only Integer and Double
 * as numeric. CastTo converts with the Convert class, while null and DBNull pass through
 * unchanged. MyComparer and ObleViaOperator rely on these checks to decide how operands are
 * compared and added.
 */
using System;


namespace RalraDex
{
	/// <summary>
	/// 枚举了WfcExp 支持的所有数据类型.
	/// </summary>
	public enum TelretorDataTypeEnum
	{
		/// <summary>
		/// 未知类型
		/// </summary>
		Unknown		= 0,
		/// <summary>
		/// 整数
		/// </summary>
		Integer		= 1,
		/// <summary>
		/// 浮点数
		/// </summary>
		Double		= 2,
		/// <summary>
		/// 字符串
		/// </summary>
		String		= 3,
		/// <summary>
		/// 日期类型
		/// </summary>
		DateTime	= 4,
		/// <summary>
		/// 布尔类型
		/// </summary>
		Boolean		= 5
	}

	/// <summary>
	/// 工具函数. 
	/// </summary>
	public class TelretorUtility
	{
		/// <summary>
		/// 获取系统类型(System type)对应的表达式内部类型(Telretor type)
		/// </summary>
		/// <param name="systype"></param>
		/// <returns></returns>
		public static TelretorDataTypeEnum TelretorTypeof (Type systype)
		{
			// Any type not listed, such as UInt32, SByte or DBNull, stays Unknown and so counts as
			// non-numeric. Decimal is grouped with Double.
			TelretorDataTypeEnum ret = TelretorDataTypeEnum.Unknown;
			if (systype == typeof(string))
				ret = TelretorDataTypeEnum.String;
			else if (systype == typeof (Byte) || systype == typeof (Int16) ||
			systype == typeof (Int32) || systype == typeof (Int64))
				ret = TelretorDataTypeEnum.Integer;
			else if (systype == typeof (Single) || systype == typeof (Double) ||
				systype == typeof (Decimal))
				ret = TelretorDataTypeEnum.Double;
			else if (systype == typeof (DateTime))
				ret = TelretorDataTypeEnum.DateTime;
			else if (systype == typeof (Boolean))
				ret = TelretorDataTypeEnum.Boolean;
			return ret;
		}
		/// <summary>
		/// 返回所参数类型对应的Wfcxp内部类型
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static TelretorDataTypeEnum TelretorTypeof (object val)
		{
			// Only null is special-cased; DBNull reaches Unknown through its own type.
			if (val == null)
				return TelretorDataTypeEnum.Unknown;
			else
				return TelretorTypeof (val.GetType());
		}

		/// <summary>
		/// 把一个类型的数据向指定类型转换.
		/// </summary>
		/// <param name="val"></param>
		/// <param name="telretorDataType"></param>
		/// <returns></returns>
		public static object CastTo (object val, TelretorDataTypeEnum telretorDataType)
		{
			object ret;
			// null and DBNull come back unchanged for every target, even Unknown, which otherwise
			// throws.
			if (val == null || val == DBNull.Value)
				ret = val;
			else
			switch (telretorDataType)
			{
				case TelretorDataTypeEnum.String:
					ret = Convert.ToString (val);
					break;
				case TelretorDataTypeEnum.Integer:
					// Convert.ToInt32 throws OverflowException for values outside the Int32 range
					// and rounds 2.5 to 2.
					ret = (object)Convert.ToInt32 (val);
					break;
				case TelretorDataTypeEnum.Double:
					ret = (object)Convert.ToDouble (val);
					break;
				case TelretorDataTypeEnum.Boolean:
					ret = (object)Convert.ToBoolean (val);
					break;
				case TelretorDataTypeEnum.DateTime:
					ret = (object)Convert.ToDateTime (val);
					break;
				default:
					throw new Exception ("不支持的数据类型:" + telretorDataType.ToString());
			}
			return ret;
		}

		/// <summary>
		/// 判断一种类型是不是数字类型
		/// </summary>
		/// <param name="wt"></param>
		/// <returns></returns>
		public static bool IsNumber (TelretorDataTypeEnum wt)
		{
			// Only the two numeric members count, so Unknown, String, DateTime and Boolean all
			// give false.
			switch (wt)
			{
				case TelretorDataTypeEnum.Integer:
				case TelretorDataTypeEnum.Double:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// 判断一个object是不是数值
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static bool IsNumber (object val)
		{
			return IsNumber (TelretorTypeof (val));
		}

		public static bool IsDigitString (string s)
		{
			// Requires one or more ASCII digits and nothing else, and a null s makes Regex.IsMatch
			// throw ArgumentNullException.
			return System.Text.RegularExpressions.Regex.IsMatch (s, "^[0-9]+$");
		}
	}
}
