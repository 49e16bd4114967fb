/*
 * Orders two expression values for the comparison operators. DBNull counts as null, and null sorts
 * before any value. Two numbers of different CLR types are widened to double. Any other pair must
 * map to the same Telretor type before Comparer.Default compares them.
 */
using System;
using System.Collections;

namespace RalraDex
{
	/// <summary>
	/// MyComparer 的摘要说明。
	/// </summary>
	internal class MyComparer : IComparer
	{
		static MyComparer _default = null;
		public static MyComparer Default
		{
			get
			{
				if (_default == null)
					_default = new MyComparer ();
				return _default;
			}
		}

		public int Compare (object x , object y)
		{
			//转换DBNull为null
			if (x == DBNull.Value) 
				x = null;
			if (y == DBNull.Value)
				y = null;

			if (x == null && y == null)
				return 0;
			else if (x == null)
				return -1;
			else if (y == null)
				return 1;
			else
			{
				// Both values are non-null here. A pair of numbers may differ in type, but any
				// other pair must map to one type or an exception is thrown.
				TelretorDataTypeEnum xt = TelretorUtility.TelretorTypeof (x);
				TelretorDataTypeEnum yt = TelretorUtility.TelretorTypeof (y);

				bool xNumber = TelretorUtility.IsNumber (xt);
				bool yNumber = TelretorUtility.IsNumber (yt);

				//必须都是数字 或者 类型相同 才能比较
				if (!xNumber || !yNumber)
				if (xt != yt)
					throw new Exception ("不能比较不同的类型:" + xt.ToString() + "," + yt.ToString());

				//数字比较
				if (xNumber && x.GetType() != y.GetType())
				{
					//指向CLR处理,CLR可以直接处理不同类型的数字比较
					double x1 = Convert.ToDouble (x);
					// Example: Int32 3 and Double 2.5 become 3.0 and 2.5, so the result is
					// positive.
					double y1 = Convert.ToDouble (y);
					return Comparer.Default.Compare (x1 , y1);					
				}
				else
					return Comparer.Default.Compare (x, y);
			}
		}
	}
}
