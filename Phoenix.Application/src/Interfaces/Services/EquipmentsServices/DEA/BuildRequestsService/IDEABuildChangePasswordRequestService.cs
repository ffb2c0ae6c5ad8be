/*
 * Builds the request that sets a new device password, and checks the device's response to it.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildChangePasswordRequestService
    {
        Tuple<byte[], int> BuildRequest(string newPassword);

        bool IsPassswordConfigured(ref byte[] response);

    }
}
