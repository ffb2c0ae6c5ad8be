/*
 * Creates parameter display controls of type T with its parameterless constructor and keeps each
 * one, so Dispose can dispose every control still held.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galrilin.Phoenix.Core.UI
{
    public class ParameterDisplayControlFactory<T> : IExecutableParameterDisplayControlFactory
        where T : class, IExecutableParameterDisplayControl, new() 
    {
        private List<T> controls;

        public ParameterDisplayControlFactory()
        {
            controls = new List<T>();
        }

        public void Dispose()
        {
            foreach (var control in controls)
            {
                control.Dispose();
            }
            controls.Clear();
        }

        public IExecutableParameterDisplayControl CreateControl()
        {
            T newControl = new T();
            controls.Add(newControl);
            return (IExecutableParameterDisplayControl)newControl;
        }

        public void Release(IExecutableParameterDisplayControl control)
        {
            // A control of another type, or one not created here, is never tracked, but it is
            // still disposed.
            if (controls.Contains(control as T))
            {
                controls.Remove(control as T);
            }
            control.Dispose();
        }
    }
    
}
