/*
 * Base for display controls bound to an IObject. Each instance gets a new Guid and creates its
 * Windows Forms control lazily on the first read of DisplayControl. Setting DisplayObject stores
 * the object, calls CreateControl, then calls SetDisplayObject. Release hands the control back to
 * its Factory.
 */
using System;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
    public abstract class ObjectDisplayControlBase : INewObjectDisplayControl
    {

        public ObjectDisplayControlBase()
        {
            id = Guid.NewGuid();
        }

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
                if (displayControl == null)
                {
                    // The control created here is kept and returned on later reads, as long as
                    // CreateControl returns non-null.
                    displayControl = CreateControl();
                }
                return displayControl;
            }
        }
        private Control displayControl;

        public abstract int ImageIndex
        {
            get;
        }

        protected abstract Control CreateControl();

        public Galrilin.Phoenix.Core.Objects.IObject DisplayObject
        {
            get
            {
                return displayObject;
            }
            set
            {
                // No equality check is made, so reassigning the same object repeats the calls.
                // When a pooling factory unbinds the control, SetDisplayObject receives null.
                displayObject = value;
                CreateControl();
                SetDisplayObject(value);
            }
        }
        private Galrilin.Phoenix.Core.Objects.IObject displayObject;

        #endregion

        #region IDisplayControlProvider Members

        public abstract IObjectDisplayControlFactory Factory { get;}

        public abstract void RefreshControl();

        public void Release()
        {
            Factory.Release(this);
        }

        protected abstract void SetDisplayObject(Galrilin.Phoenix.Core.Objects.IObject value);

        #endregion

        #region IDisposable Members

        public abstract void Dispose();

        #endregion

    }
}
