using System;
using System.Linq;
using System.Reflection;
using Galrilin.Phoenix.Core.Plugins;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Various methods which perform functions on or relating to Plugin objects. 
    /// </summary>
    public static class PluginUtils
    {
        /// <summary>
        /// Returns true if the plugin is either fully started or else stopped but unable to be halted.
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public static bool IsRunning(IPlugin plugin)
        {
            // FailedToStop counts as running because the plugin could not be shut down. The plugin
            // argument must not be null.
            return ((plugin.State == PluginState.Started) || (plugin.State == PluginState.FailedToStop));
        }

        /// <summary>
        /// Returns true if the plugin failed to start or stop
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public static bool IsInErrorState(IPlugin plugin)
        {
            // FailedToStop also counts as running, so a plugin in that state is reported by both
            // methods.
            return (plugin.State == PluginState.FailedToStart) || (plugin.State == PluginState.FailedToStop);
        }

        /// <summary>
        /// Returns the plugin version from [assembly: AssemblyFileVersion("2.0.0.0")]. However if it is not available the version from the plugin information interface is returned.
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public static string GetPluginVersion(IPlugin plugin)
        {
            string version = string.Empty;
            if (plugin != null)
            {
                // Version data comes from the assembly that defines the plugin's runtime type, not
                // from the plugin itself.
                Assembly obj = plugin.GetType().Assembly;
                object[] attributes = obj.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (attributes?.Length > 0)
                {
                    version = (attributes[0] as AssemblyFileVersionAttribute).Version;
                }
                else
                {
                    // Fallback: reads the "Version=" part of the assembly display name.
                    string[] res = obj.FullName.Split(',');
                    if (res.Length > 1)
                    {
                        string prop = res.FirstOrDefault(str => str.Contains("Version="));
                        if (!string.IsNullOrEmpty(prop))
                        {
                            // Keeps the text after '=', which may include a leading space from the
                            // comma split.
                            version = prop.Split('=')[1];
                        }
                    }

                    // Only when neither assembly source gives a value is the plugin's own
                    // Information consulted; a null plugin gives an empty string.
                    if (string.IsNullOrEmpty(version))
                    {
                        version = plugin.Information.Version;
                    }
                }
            }

            return version;
        }

    }

}
