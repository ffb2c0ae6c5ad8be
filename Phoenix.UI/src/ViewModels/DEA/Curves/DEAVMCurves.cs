/*
 * Keeps three lists (dates, ECG curve controls and date buttons) and tears them down on disposal.
 * Dispose runs the teardown, suppresses the finalizer, then forces a full garbage collection. The
 * teardown disposes each control on its owning thread when needed, then clears the lists.
 */
using Phoenix.UI.Components.ECG;
using Phoenix.UI.Views.Components.UserControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Phoenix.UI.ViewModels.DEA.Curves
{
    public class DEAVMCurves : IDisposable, Models.IDEAViewModel<EcgCurvesControl>
    {
        private bool _disposed;


        public List<DateTime> DateTimes { get; set; }

        public List<EcgCurvesControl> MainControls { get; set; }

        public List<ButtonDateTimeComponent> ButtonControls { get; set; }

        public DEAVMCurves()
        {
            DateTimes = new List<DateTime>();
            MainControls = new List<EcgCurvesControl>();
            ButtonControls = new List<ButtonDateTimeComponent>();
        }

        ~DEAVMCurves()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
            CollectGarbage();
        }

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag makes repeat calls do nothing. Buttons are disposed before the
            // curve controls.
            if (!_disposed)
            {
                ButtonControls?.ForEach(new Action<ButtonDateTimeComponent>((ButtonDateTimeComponent c) =>
                {
                    ComponentDispose(c);
                }));
                MainControls?.ForEach(delegate (EcgCurvesControl chart)
                {
                    ComponentDispose(chart);
                });
                DateTimes?.Clear();
                ButtonControls?.Clear();
                MainControls?.Clear();
                // Only the two control lists are set to null; DateTimes stays as an empty list.
                ButtonControls = null;
                MainControls = null;
                _disposed = true;
            }
        }

        private void CollectGarbage()
        {
            // This collects, waits for pending finalizers, then collects again so objects freed by
            // those finalizers are reclaimed in the second pass.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void ComponentDispose(Control component)
        {
            // A null component yields false here, so the else branch runs and its null-conditional
            // Dispose does nothing.
            if (component?.InvokeRequired ?? false)
            {
                // Invoke runs Dispose synchronously on the thread that owns the control's handle.
                component?.Invoke(new MethodInvoker(delegate
                {
                    component?.Dispose();
                }));
            }
            else
            {
                component?.Dispose();
            }
        }
    }
}
