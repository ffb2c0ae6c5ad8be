/*
 * Declares a contract that turns an SConfigPeripherals value into request bytes paired with an
 * integer, and tests a response array.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildConfigPeripheralsRequestService
    {
        Tuple<byte[], int> BuildRequest(ref SConfigPeripherals sConfigPeripherals);
        bool IsPeripheralsConfigured(ref byte[] response);
    }
}
