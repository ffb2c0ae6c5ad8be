/*
 * Reads the assembly-level attribute of type T and returns the string that the selector picks from
 * it, or an empty string if the assembly has no such attribute.
 */
using System;
using System.Reflection;

namespace Galrilin.Phoenix.Core.Utils
{
	public static partial class AssemblyUtils
	{
		// See: https://stackoverflow.com/a/2378697
		public static string GetAssemblyAttribute<T>(
			this Assembly assembly, Func<T, string> value)
			where T : System.Attribute
		{
			var attribute = (T)Attribute.GetCustomAttribute(
				assembly, typeof(T));
			return attribute == null ? string.Empty : value(attribute);
		}
	}
}
