/*
 * Checks a byte buffer for a log. The buffer is passed by reference, so an implementation may
 * replace it.
 */
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.Interfaces.UseCases;

public interface ILogValidationUseCase
{
    bool WasLogFound(ref List<byte> data);
}
