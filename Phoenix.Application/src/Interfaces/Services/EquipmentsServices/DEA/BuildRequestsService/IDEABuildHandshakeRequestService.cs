/*
 * Declares a request builder that takes a password string, and a boolean check on the response
 * byte array.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildHandshakeRequestService
    {
        bool IsHandshakeAccessValid(ref byte[] response);
        Tuple<byte[], int> BuildRequest(string password);
    }
}
