/*
 * Describes one configuration handler: a resource-string name and path, an icon index, a Windows
 * Forms control to host, and the Start, Stop, Validate, ApplyChanges and ApplyDefaults hooks.
 */
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Configuration
    {
        public interface IConfigurationHandler
        {
            ResourceString Name { get; }
            int IconIndex { get; }
            ResourceString ConfigurationPath { get; }
            Control Control { get; }
            void ApplyChanges();
            void ApplyDefaults();
            void Start();
            void Stop();
            bool Validate();
        }
}
