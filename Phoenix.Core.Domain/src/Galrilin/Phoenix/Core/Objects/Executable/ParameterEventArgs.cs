/*
 * Carries a single parameter as the payload of an event.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public class ParameterEventArgs : EventArgs
    {
        private IParameter parameter;

        public ParameterEventArgs(IParameter parameter)
        {
            this.parameter = parameter;
        }

        public IParameter Parameter
        {
            get { return parameter; }
        }
    }
}
