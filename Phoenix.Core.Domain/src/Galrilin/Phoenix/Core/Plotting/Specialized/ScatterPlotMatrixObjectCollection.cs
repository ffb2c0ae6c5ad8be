/*
 * A dictionary for scatter plot matrix objects that adds a serialization field filter and a
 * one-time disposal sequence with before and after events. Dispose raises ObjectDisposing, runs
 * the overridable Dispose(bool) and marks the collection disposed even if that call throws. It
 * then raises ObjectDisposed and drops both handler lists. The base implementation leaves the
 * entries untouched, and the disposal flags are not serialized, so a deserialized collection
 * reports that it is not disposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
    [Serializable]
    public class ScatterPlotMatrixObjectCollection<T, U> : Dictionary<T, U>, IDeserializationCallback, ISerializableObject, IDisposable
    {
        [NonSerialized]
        private bool isDisposed;
        [NonSerialized]
        private bool disposing;

        public ScatterPlotMatrixObjectCollection()
        {
        }

        protected ScatterPlotMatrixObjectCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public bool CanIncludeInSerializationStream(System.Reflection.FieldInfo fieldInfo, StreamingContext context)
        {
            // Delegates to the virtual hook, which by default includes every field.
            return IncludeInSerializationStream(fieldInfo, context);
        }

        protected virtual bool IncludeInSerializationStream(System.Reflection.FieldInfo fieldInfo, StreamingContext context)
        {
            return true;
        }

        #region IDisposable Members

        [field: NonSerialized]
        public event EventHandler ObjectDisposing;
        [field: NonSerialized]
        public event EventHandler ObjectDisposed;

        [SuppressMessage("Microsoft.Usage", "CA2215:DisposeMethodsShouldCallBaseClassDispose", Justification = "After lengthy talks with FXCop, we still seem to produce the recommend dispose code")]
        public void Dispose()
        {
            // A second call does nothing, so each event fires at most once.
            if (!IsDisposed)
            {
                disposing = true;
                if (ObjectDisposing != null)
                {
                    ObjectDisposing(this, EventArgs.Empty);
                }
                try
                {
                    Dispose(true);
                }
                finally
                {
                    // Runs even if an override throws, so Disposing drops back to false and
                    // IsDisposed becomes true; ObjectDisposed is not raised in that case because
                    // the exception leaves the method.
                    disposing = false;
                    isDisposed = true;
                }
                if (ObjectDisposed != null)
                {
                    ObjectDisposed(this, EventArgs.Empty);
                }
                // Clearing the handler lists drops the references the collection holds to its
                // subscribers.
                ObjectDisposed = null;
                ObjectDisposing = null;
                GC.SuppressFinalize(this);
            }
        }


        protected virtual void Dispose(bool disposing)
        {
        }

        public bool IsDisposed
        {
            get
            {
                return isDisposed;
            }
        }

        public bool Disposing
        {
            get
            {
                return disposing;
            }
        }
        #endregion


    }
}
