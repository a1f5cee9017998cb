// Stand-in for the Boo runtime library that compiled UnityScript links against (absent here).
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Boo.Lang {
	public interface ICallable {
		object Call(object[] args);
	}

	public class Hash : Hashtable {
		public Hash() { }
	}

	public class List : ArrayList {
		public List() { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class DuckTypedAttribute : Attribute { }
}

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		// Numbers and enums convert by value; other values must already fit or have an implicit operator.
		public static object Coerce(object value, Type toType) {
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible) {
				if (toType.IsEnum) return Enum.ToObject(toType, Convert.ChangeType(value, Enum.GetUnderlyingType(toType)));
				if (toType.IsPrimitive) return Convert.ChangeType(value, toType);
			}
			foreach (Type t in new[] { value.GetType(), toType })
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static))
					if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == toType
						&& m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						return m.Invoke(null, new[] { value });
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}

		public static bool EqualityOperator(object lhs, object rhs) {
			if (lhs == rhs) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		static bool IsNumber(object o) {
			TypeCode c = Type.GetTypeCode(o.GetType());
			return !o.GetType().IsEnum && c >= TypeCode.SByte && c <= TypeCode.Decimal;
		}

		// Late-bound call by name: public or not, the overload whose parameters best fit the arguments.
		public static object Invoke(object target, string name, object[] args) {
			args = args ?? new object[0];
			MethodInfo best = null;
			int bestScore = -1;
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name != name || ps.Length != args.Length) continue;
					int score = 0;
					for (int i = 0; i < ps.Length && score >= 0; i++) {
						Type pt = ps[i].ParameterType;
						if (args[i] == null ? !pt.IsValueType : pt.IsInstanceOfType(args[i])) score += 2;
						else if (args[i] is IConvertible && (pt.IsPrimitive || pt.IsEnum)) score += 1;
						else score = -1;
					}
					if (score > bestScore) { best = m; bestScore = score; }
				}
			}
			if (best == null) throw new MissingMethodException(target.GetType().Name, name);
			ParameterInfo[] bp = best.GetParameters();
			object[] actual = new object[args.Length];
			for (int i = 0; i < args.Length; i++) actual[i] = Coerce(args[i], bp[i].ParameterType);
			try {
				return best.Invoke(target, actual);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static ushort UnboxUInt16(object value) {
			return Convert.ToUInt16(value);
		}

		public static string op_Addition(string lhs, object rhs) {
			return lhs + rhs;
		}
	}
}
