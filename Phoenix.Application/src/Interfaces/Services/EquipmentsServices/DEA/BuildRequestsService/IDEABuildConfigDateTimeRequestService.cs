/*
 * Builds the request that sets the device date and time, and checks the device's reply.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildConfigDateTimeRequestService
    {
        Tuple<byte[], int> BuildRequest(DateTime dateTime);
        bool IsDateTimeConfigured(ref byte[] response);
    }
}
