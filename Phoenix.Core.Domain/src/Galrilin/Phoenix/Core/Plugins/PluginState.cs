namespace Galrilin.Phoenix.Core.Plugins
{
	/// <summary>
	/// Enumerates all the states that a plugin can be in.
	/// </summary>
	public enum PluginState
	{
		/// <summary>Plugin wasn't even started (no object instance) and is very much useless.</summary>
		Uninitialized,

		/// <summary>Plugin was successfully started and can be used.</summary>
		Started,

		/// <summary>State is that it has been stopped.</summary>
		Stopped,

		/// <summary>Plugin failed to initialize because of an exception</summary>
		FailedToStart,

		/// <summary>Plugin failed to shutdown properly</summary>
		FailedToStop,

		/// <summary>plugin manifest failed to load</summary>
		FailedToLoad,

		/// <summary>plugin failed to register</summary>
		FailedComRegistration,

		/// <summary>license was not obtained successfully for the plugin</summary>
		LicenseNotObtained
	}
}
