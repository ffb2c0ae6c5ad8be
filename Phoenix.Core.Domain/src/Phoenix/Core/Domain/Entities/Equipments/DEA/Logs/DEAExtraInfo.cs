/*
 * Abstract base for the extra data a DEA log can carry: Dispose and the finalizer both go through
 * the overridable Dispose(bool), which here only records that disposal happened.
 */
using System;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs {
    public abstract class DEAExtraInfo : IDisposable {
        private bool disposedValue;

        ~DEAExtraInfo() => Dispose(false);

        public virtual void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                disposedValue = true;
            }
        }
    }
}
