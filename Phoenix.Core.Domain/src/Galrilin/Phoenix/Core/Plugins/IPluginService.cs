/*
 * Defines the plugin service. It lists and finds plugins and loads them from a manifest, a file
 * name or a plugin object. It also unloads plugins, tracks per-plugin startup loading, and reports
 * manifest and plugin lifecycle steps through events.
 */
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Plugins
{
	// define the event
	public delegate void PluginEventHandler(object sender, PluginEventArgs args);
	/// <summary>
	/// The handler signature for the ManifestsLoaded event, carrying ManifestsLoadedEventArgs.
	/// </summary>
	public delegate void ManifestsLoadedEventHandler(object sender, ManifestsLoadedEventArgs e);

	/// <summary>
	/// Defines the interface for a plugin service.
	/// </summary>
	public interface IPluginService : IService
	{
		IList<IPlugin> GetPlugins();
		/// <summary>
		/// Narrows the list through the filter's Accept method, which decides for each plugin.
		/// </summary>
		IList<IPlugin> GetPlugins(IPluginFilter filter);
		IPlugin GetPlugin(System.Guid pluginId);
		IList<string> GetNonLoadedTypes();
		IManifest[] GetBadManifests();
		/// <summary>
		/// Looks up the manifest behind a type name, such as one returned by GetNonLoadedTypes.
		/// </summary>
		IManifest GetManifestForNonLoadedType(string name);
		void Load(IManifest manifest);
		void Load(string fileName);
		void Load(IPlugin plugin);
		void Unload(IPlugin plugin);
		/// <summary>
		/// Sets startup loading per plugin; IPlugin also exposes LoadOnStartup and raises
		/// LoadOnStartupChanged.
		/// </summary>
		void SetLoadAtStartup(IPlugin plugin, bool load);
		bool GetLoadAtStartup(IPlugin plugin);
		IManifest GetManifestFromFile(string fileName);
		string PluginSearchDirectories { get; set; }

		event ManifestsLoadedEventHandler ManifestsLoaded;
		event System.EventHandler PluginFound;
		event PluginEventHandler PluginStarting;
		event PluginEventHandler PluginStarted;
		event PluginEventHandler PluginSkipped;
		event PluginEventHandler PluginAdded;
		event PluginEventHandler PluginRemoved;
		event PluginEventHandler PluginStartFailed;
		event System.EventHandler ManifestFailedToLoad;
	}
}
