namespace Galrilin.Phoenix.Core.Plugins
{
	/// <summary>
	/// Defines the interface for a plugin filter.
	/// </summary>
	public interface IPluginFilter
	{
		/// <summary>
		/// Returns true to keep the plugin in the results of
		/// IPluginService.GetPlugins(IPluginFilter).
		/// </summary>
		bool Accept(IPlugin plugin);
	}
}
