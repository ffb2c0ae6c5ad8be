/*
 * Pairs a parameterless request builder, which returns bytes and an integer, with a boolean check
 * of a response array.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildFactoryResetRequestService
    {
        Tuple<byte[], int> BuildRequest();
        bool IsFactoryResetConfigured(ref byte[] response);
    }
}
