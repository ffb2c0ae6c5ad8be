using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// A base class for system browsers.
    ///
    /// Typically browsers are created once for the entire application (Services?)  See ProjectExplorer and ObjectBrowser in main.exe.
    /// We're going to make a (big) assumption that all browsers can handle creating new instances of themselves on demand.
    /// This is not always the case.  The ProjectExplorer, for one, is not designed to be created multiple times.
    /// The strategy is to create a new browser display control each time one is needed. 
    /// </summary>
    /// <typeparam name="T" >The type of system browser</typeparam> 
    public  abstract class SystemBrowserBase<T> : ISystemBrowser
        where T : Control
    {

        #region Constructors and Control Methods

        protected SystemBrowserBase()
        {
            // initialize calls the abstract GetInitialEnabledState from the base constructor. The
            // override therefore runs before the derived constructor body and cannot rely on
            // fields set there.
            initialize();
        }

        private bool enabled = true;

        private void initialize()
        {
            enabled = GetInitialEnabledState();
            controls = new List<T>();

        }
        #endregion

        #region ISystemBrowser members

        public abstract Guid Id { get; }

        public abstract ResourceString DisplayCaption { get; }

        public abstract int SortIndex { get; }

        public virtual int ImageIndex
        {
            // -1 means no image unless overridden.
            get { return -1; }
        }

        public  bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }

        }

        public virtual Control CreateDisplayControl()
        {
            T ctrl = null;
            bool createControl = true;
            // Unless SupportsMultipleInstances is true, the first created control is returned on
            // every later call. Created controls are never removed from the list, so they stay
            // referenced for the browser's lifetime.
            if (!SupportsMultipleInstances)
            {
                if (controls.Count > 0)
                {
                    createControl = false;
                    ctrl = controls[0];
                }
            }
            if (createControl)
            {
                ctrl = CreateControlInstance();
                controls.Add(ctrl);
            }

            return ctrl;
        }

        public virtual bool SupportsMultipleInstances { get { return false; } }

        #endregion

        #region protected methods

        protected abstract T CreateControlInstance();
        protected abstract bool GetInitialEnabledState();

        #endregion


        #region private and private helper methods

        private List<T> controls;

        #endregion
    }
}
