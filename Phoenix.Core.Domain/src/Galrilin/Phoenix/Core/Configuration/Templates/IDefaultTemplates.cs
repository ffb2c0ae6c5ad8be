using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Configuration.Templates
{
    /// <summary>
    /// Default templates keyed by string, saved back as a whole.
    /// </summary>
    public interface IDefaultTemplates : IDictionary<string, IDefaultTemplate>
    {
        /// <summary>
        ///     Save this configuration back to the settings
        /// </summary>
        void SaveConfiguration();
    }
}
