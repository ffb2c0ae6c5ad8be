using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Plugins
{
	/// <summary>
	/// Defines the interface for a plugin.
	/// </summary>
	public interface IPlugin
	{
		/// <summary>
		/// Identifier used by IPluginService.GetPlugin to find this plugin.
		/// </summary>
		System.Guid Id { get; }
		IPluginInfo Information { get; }
		/// <summary>
		/// Current lifecycle state; StateChanged reports changes to it.
		/// </summary>
		PluginState State { get; set; }
		ResourceString StateDescription { get; }
		/// <summary>
		/// Reason for the current state, settable by whoever changes the state.
		/// </summary>
		ResourceString StateReason { get; set; }
		string InstallationDirectory { get; }
		/// <summary>
		/// Manifest the plugin was loaded from.
		/// </summary>
		IManifest Manifest { get; set; }

		/// <summary>
		/// Start the plugin from the IPluginService.
		/// </summary>
		void Start();

		/// <summary>
		/// Stop the plugin from the IPluginService.
		/// </summary>
		void Stop();

		string AssemblyPath { get; }
		/// <summary>
		/// Whether the plugin loads on startup; changes raise LoadOnStartupChanged.
		/// </summary>
		bool LoadOnStartup { get; set; }

		/// <summary>
		/// True to send default serialized object
		/// </summary>
		/// <param name="obj">The serialized object.</param>
		bool SkipOnSerialization(IObject obj);

		/// <summary>
		/// Libraries the plugin depends on.
		/// </summary>
		IEnumerable<string> DependentLibs { get; }

		event PluginEventHandler StateChanged;
		event PluginEventHandler LoadOnStartupChanged;
	}
}
