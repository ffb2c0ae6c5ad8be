/*
 * Event data holding one ResourceString message, set in the constructor and read back through
 * StateMessage.
 */
using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
  public class StateChangedEventArgs : EventArgs
  {
    ResourceString _message; 
    public StateChangedEventArgs(ResourceString message)
    {
      _message = message;
      
    }

    public ResourceString StateMessage
    {
      get { return _message; }
    }
  }
}
