/*
 * Declares mapping an SLog value, imported from LogsBusinessLogics, to a DEALog instance.
 */
using static Phoenix.Application.BusinessLogics.LogsBusinessLogics.LogsBusinessLogics;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;

namespace Phoenix.Application.Interfaces.Services.MapperLogService
{
    public interface IMapperLogService
    {
        DEALog GetLogTypeInstance(SLog sLog);
    }
}
