namespace Galrilin.Phoenix.Core.Configuration
{
    /// <summary>
    /// Internal delegate signature for configuration events that pass ConfigurationEventArgs to
    /// their handlers.
    /// </summary>
    internal delegate void ConfigurationEvent(object sender, ConfigurationEventArgs args);
}
