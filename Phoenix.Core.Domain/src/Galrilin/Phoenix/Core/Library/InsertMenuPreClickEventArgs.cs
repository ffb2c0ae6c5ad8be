using System;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Library
{
	/// <summary>
	/// Summary description for InsertMenuPreClickEventArgs.
	/// </summary>
    public class InsertMenuPreClickEventArgs : EventArgs
	{		
		public InsertMenuPreClickEventArgs()
		{
		}
			
        /// <summary>
        /// Set by a handler to stop the insertion.
        /// </summary>
        private bool cancel = false;		
        /// <summary>
        /// Description for Cancel.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set
            {
                if (value != cancel)
                {
                    cancel = value;
                }
            }
        }

        private IObject parentObject = null;		
        /// <summary>
        /// Description for ParentObject.
        /// </summary>
        public IObject ParentObject
        {
            get { return parentObject; }
            set
            {
                if ( value != parentObject )
                {
                    parentObject = value;
                }
            }
        }

        /// <summary>
        /// Flag indicating whether the new item (i.e., insert object) should be the one that is selected post-insert.
        /// </summary>
        public bool SelectNewObject { get; set; } = true;
    }
}
