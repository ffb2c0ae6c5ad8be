/*
 * Event arguments that carry one ResourceString status message, set at construction and read-only
 * afterwards.
 */
using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Services
{
    public class StatusEventArgs : EventArgs
    {
        private ResourceString statusMessage;

        public StatusEventArgs(ResourceString statusMessage)
        {
            this.statusMessage = statusMessage;
        }

        public ResourceString StatusMessage
        {
            get { return statusMessage; }
        }
    }
}
