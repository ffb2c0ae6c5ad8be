/*
 * Declares a parameterless request builder that yields a byte array together with an integer.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildResetRequestService
    {
        Tuple<byte[], int> BuildRequest();
    }
}
