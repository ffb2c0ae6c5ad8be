/*
 * Base for MDI display controls. Each instance gets a new Guid and builds its Windows Forms
 * control lazily. Toolbars, menus, the image index and binding are left to subclasses. Setting
 * DisplayObject calls OnDisplayObjectChanging, stores the value, then calls SetDisplayObject.
 * Release hands the control back to its Factory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.UI
{
    public abstract class MdiObjectDisplayControlBase : IMdiObjectDisplayControl
    {
        public MdiObjectDisplayControlBase()
        {
            // This Guid is the identity that MdiDisplayControlComparer compares.
            id = Guid.NewGuid();
        }

        #region INotifiesStateChange Members

        public event EventHandler<StateChangedEventArgs> StateChanged;
        protected void FireStateChanged(object sender, StateChangedEventArgs e)
        {
            if (StateChanged != null)
            {
                StateChanged(sender, e);
            }
        }

        #endregion

        #region IMdiObjectDisplayControl Members

        public Guid Id
        {
            get { return id; }
        }
        private Guid id;

        public Control DisplayControl
        {
            get
            {
                // As long as CreateControl returns non-null, it runs only once per instance, and
                // the result is kept for later reads.
                if (displayControl == null)
                {
                    displayControl = CreateControl();
                }
                return displayControl;
            }
        }

        public abstract int ImageIndex { get;}

        protected abstract Control CreateControl();

        public abstract IList<IToolbar>  GetToolbars();

        public abstract IList<IMenu> GetMenus();

        public object DisplayObject
        {
            get
            {
                return displayObject;
            }
            set
            {
                // No equality check is made, so reassigning the same object repeats both calls.
                // The old value is still stored while OnDisplayObjectChanging runs. A pooling
                // factory passes null here when it unbinds the control.
                OnDisplayObjectChanging(displayObject, value);
                displayObject = value;
                SetDisplayObject(value);
            }
        }
        private Control displayControl;
        private object displayObject;

        #endregion

        #region IDisplayControlProvider Members

        public abstract IMdiDisplayControlFactory Factory{ get;}

        protected virtual void OnDisplayObjectChanging(object oldObject, object newObject)
        { }

        public void Release()
        {
            Factory.Release(this);
        }

        protected abstract void SetDisplayObject(object value);

        #endregion

        #region IDisposable Members

        public abstract void Dispose();

        #endregion
    }
}
