/*
 * Builds the request that sets the device language from an EnumLanguage value, and checks the
 * device's reply.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildConfigLanguageRequestService
    {
        Tuple<byte[], int> BuildRequest(BusinessLogics.LogsBusinessLogics.LogsBusinessLogics.EnumLanguage elanguage);
        bool IsLanguageConfigured(ref byte[] response);
    }
}
