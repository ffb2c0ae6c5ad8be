/*
 * Declares an asynchronous lookup by serial string that returns an Equipment together with an
 * integer.
 */
using Phoenix.Core.Domain.Entities.API.Equipment;
using System;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.UseCases.Api.FindOneEquipmentBySerialNumberUseCase
{
    public interface IFindOneEquipmentBySerialNumber
    {
        Task<Tuple<Equipment, int>> ExecuteAsync(string equipmentSerial);
    }
}
