/*
 * Declares a request builder that takes an on/off flag, and a boolean check of the response array.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildMaintenanceModeRequestService
    {
        Tuple<byte[], int> BuildRequest(bool activeMode);
        bool IsMaintenanceModeConfigured(ref byte[] response);
    }
}
