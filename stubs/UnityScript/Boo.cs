// Stand-in for the Boo runtime (Boo.Lang, Boo.Lang.Runtime; not the real library), only as the ported UnityScript calls it.
using System;
using System.Globalization;

namespace Boo.Lang
{
	// A callback taking no arguments: method groups convert to it.
	public delegate void ICallable();
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return Equals(lhs, rhs);
		}

		// Ordinary methods: the ported code calls them by these names.
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, int rhs)
		{
			return lhs + rhs;
		}
	}
}

public static class ICallableExtensions
{
	// Runs the callback; it takes no arguments and returns nothing.
	public static object Call(this Boo.Lang.ICallable callable, params object[] args)
	{
		callable();
		return null;
	}
}
