/*
 * Validates CPAP logs by reporting no log for any input and leaving the buffer unchanged. Dispose
 * can only be reached through the IDisposable interface, and it only marks the instance as
 * disposed, so calling it again does nothing.
 */
using Phoenix.Uploader.Application.Interfaces.UseCases;
using System;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.UseCases.CPAP;

public sealed class CPAPValidateLogUseCase : ILogValidationUseCase, IDisposable
{
    public bool WasLogFound(ref List<byte> data)
    {
        return false;
    }

    private bool disposedValue;
    private void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            disposedValue = true;
        }
    }

    void IDisposable.Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
