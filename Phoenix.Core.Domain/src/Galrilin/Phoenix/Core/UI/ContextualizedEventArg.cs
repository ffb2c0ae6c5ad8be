/*
 * Event arguments carrying the IObject that raised the event, fixed at construction and readable
 * through Sender.
 */
using System;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    public class ContextualizedEventArg : EventArgs 
    {
        private IObject sender;

        public ContextualizedEventArg(IObject sender)
        {
            this.sender = sender;
        }
        
        public IObject Sender
        {
            get
            {
                return sender;
            }
        }

    }
}
