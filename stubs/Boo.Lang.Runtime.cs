// Stand-in for the Boo runtime (Boo.Lang.Runtime.RuntimeServices) that UnityScript-converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Numbers compare by value across types (1 == 1L == 1f); anything else by Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		static bool IsNumber(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
				default:
					return false;
			}
		}

		public static float UnboxSingle(object value) => value is float f ? f : ((IConvertible)value).ToSingle(null);
		public static int UnboxInt32(object value) => value is int i ? i : ((IConvertible)value).ToInt32(null);

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType)) return Convert.ChangeType(value, toType);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
