/*
 * Declares a parameterless builder that returns request bytes paired with an integer.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildDownloadRequestService
    {
        Tuple<byte[], int> BuildRequest();
    }
}
