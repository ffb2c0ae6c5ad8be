/*
 * Declares a parameterless request builder, a boolean validity test on a response array, and a
 * decoding of that same array into SEquipmentStatistics.
 */
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildGetStatisticsRequestService
    {
        Tuple<byte[], int> BuildRequest();
        bool IsValidStatistics(ref byte[] response);
        SEquipmentStatistics GetStatistics(ref byte[] response);
    }
}
