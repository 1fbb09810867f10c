// Stand-in for the UnityScript runtime that the decompiled scripts call (Boo.Lang.Runtime.RuntimeServices
// and UnityScript.Lang.UnityRuntimeServices): joining text and values, truth of a value, and properties
// set and read by name through reflection.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins text and values; null joins as empty text.</summary>
		public static string op_Addition(object left, object right)
		{
			return string.Concat(left, right);
		}

		public static bool ToBool(object value)
		{
			return value != null && Convert.ToBoolean(value);
		}

		public static void SetProperty(object target, string name, object value)
		{
			target.GetType().GetProperty(name).SetValue(target, value);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>A Type as target reads its static property.</summary>
		public static object GetProperty(object target, string name)
		{
			var type = target as Type ?? target.GetType();
			return type.GetProperty(name).GetValue(target is Type ? null : target);
		}
	}
}
