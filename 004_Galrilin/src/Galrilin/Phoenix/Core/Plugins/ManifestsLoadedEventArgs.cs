using System;

namespace Galrilin.Phoenix.Core.Plugins
{
    /// <summary>
    /// Data of the ManifestsLoaded event of IPluginService.
    /// </summary>
    public class ManifestsLoadedEventArgs : EventArgs
    {
    }
}
