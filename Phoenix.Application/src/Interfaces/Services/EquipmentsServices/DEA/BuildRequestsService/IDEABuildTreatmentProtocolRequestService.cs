/*
 * Declares a builder that turns a PatientsLevelsShock value into request bytes with an integer,
 * and a boolean check of the response array.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;
using System;

namespace Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService
{
    public interface IDEABuildTreatmentProtocolRequestService
    {
        Tuple<byte[], int> BuildRequest(PatientsLevelsShock patientsLevelsShock);
        bool IsLevelsShocksConfigured(ref byte[] response);
    }
}
