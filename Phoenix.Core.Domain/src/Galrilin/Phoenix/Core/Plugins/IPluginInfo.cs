using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Plugins
{
	/// <summary>
	/// Defines the interface for workspace manager information.
	/// </summary>
	public interface IPluginInfo
	{
		/// <summary>
		/// Name, company, description and version shown for a plugin.
		/// </summary>
		ResourceString Name { get; }
		string Company { get; }
		ResourceString Description { get; }
		string Version { get; }
	}
}
