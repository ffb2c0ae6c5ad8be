/*
 * Holds the days with records, their date buttons and the treatment accordions, each list created
 * empty by the constructor. Disposal, through Dispose or the finalizer, disposes every button and
 * accordion, empties the lists and leaves the two control lists null.
 */
using Phoenix.UI.Components.Events;
using Phoenix.UI.Views.Components.UserControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Phoenix.UI.ViewModels.DEA.Events
{
    /// <summary>
    /// Events tab data, the twin of DEAVMCurves: the days with records, one date button per day and
    /// one accordion per treatment.
    /// </summary>
    public class DEAVMEvents : IDisposable, Models.IDEAViewModel<AccordionComponent>
    {
        private bool _disposed;

        public List<DateTime> DateTimes { get; set; }

        public List<AccordionComponent> MainControls { get; set; }

        public List<ButtonDateTimeComponent> ButtonControls { get; set; }

        public DEAVMEvents()
        {
            DateTimes = new List<DateTime>();
            MainControls = new List<AccordionComponent>();
            ButtonControls = new List<ButtonDateTimeComponent>();
        }

        ~DEAVMEvents()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes later calls do nothing; the null-conditional calls let a list set to
            // null through its setter pass without error.
            if (!_disposed)
            {
                ButtonControls?.ForEach(ComponentDispose);
                MainControls?.ForEach(ComponentDispose);
                // DateTimes is emptied but kept, while the two control lists are dropped below.
                DateTimes?.Clear();
                ButtonControls?.Clear();
                MainControls?.Clear();
                ButtonControls = null;
                MainControls = null;
                _disposed = true;
            }
        }

        /// <summary>
        /// A null control is skipped.
        /// </summary>
        private void ComponentDispose(Control component)
        {
            // Controls are disposed on the thread that owns their handle.
            if (component?.InvokeRequired ?? false)
                component.Invoke(new MethodInvoker(component.Dispose));
            else
                component?.Dispose();
        }
    }
}
