/*
 * Collects the toolbars that event handlers contribute for the object passed in at construction.
 */
using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.UI
{
    public class CreateObjectMdiToolbarsEventArgs : EventArgs
    {
        private List<IToolbar> toolbars;
        private object obj;
        
        public CreateObjectMdiToolbarsEventArgs(object obj)
        {
            toolbars = new List<IToolbar>();
            this.obj = obj;
        }

        public void AddToolbar(IToolbar toolbar)
        {
            // Toolbars are appended without any duplicate check or merging. Toolbars returns a
            // fresh array copy on each read.
            toolbars.Add(toolbar);
        }

        public IToolbar[] Toolbars
        { 
            get
            {
                return toolbars.ToArray();
            }
        }

        public object Obj
        {
            get
            {
                return obj;
            }
        }
    }
}
