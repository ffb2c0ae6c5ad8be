/*
 * Describes a plugin manifest: the assembly it names, lists of included and excluded types, its
 * raw text and any load errors.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Plugins
{
	/// <summary>
	/// Defines the interface for a manifest.
	/// </summary>
	public interface IManifest
	{
		string Name { get; }
		string AssemblyName { get; }
		string AssemblyPath { get; }
		IList<string> IncludedTypes { get; }
		IList<string> ExcludedTypes { get; }
		string Text { get; }
		string[] ErrorMessages { get; }
		string FileName { get; set; }

		/// <summary>
		/// Answers, for one type name, whether this manifest admits that type.
		/// </summary>
		bool ShouldTypeBeIncluded(string typeName);
	}
}
