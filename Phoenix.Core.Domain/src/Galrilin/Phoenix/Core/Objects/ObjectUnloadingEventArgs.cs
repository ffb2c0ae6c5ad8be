/*
 * Event data naming an object about to unload, with a Cancel flag that handlers set to stop it.
 */
using System;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Objects
{
    public class ObjectUnloadingEventArgs : EventArgs
    {
        private IObject obj;

        private bool cancel;

        public ObjectUnloadingEventArgs(IObject obj)
        {
            this.obj = obj;
        }

        public IObject Obj
        {
            get
            {
                return obj;
            }
        }

        public bool Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                // Once true, Cancel stays true, so a later handler setting false cannot undo an
                // earlier veto.
                if (!cancel)
                {
                    cancel = value;
                }
            }
        }
    }
}
