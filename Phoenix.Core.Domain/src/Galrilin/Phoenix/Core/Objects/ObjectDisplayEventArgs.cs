/*
 * Event data carrying one object, fixed at construction and exposed read-only through Obj; a null
 * argument is stored as is.
 */
using System;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Objects
{
    public class ObjectDisplayEventArgs : EventArgs
    {
        private object obj;

        public ObjectDisplayEventArgs(object obj)
        {
            this.obj = obj;
        }

        public object Obj
        {
            get
            {
                return this.obj;
            }
        }


    }
}
