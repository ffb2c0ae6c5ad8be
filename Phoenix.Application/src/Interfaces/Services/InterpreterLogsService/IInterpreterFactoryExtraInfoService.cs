/*
 * Declares a factory that picks an IExtraInfoInterpreterService for a given EnumLogType, so that
 * each log type can get its own interpreter.
 */
using Phoenix.Application.Interfaces.Services.InterpreterRegistersService;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Application.Interfaces.Services.InterpreterLogsService
{
    public interface IInterpreterFactoryExtraInfoService
    {
        IExtraInfoInterpreterService GetInterpreterFactoryExtraInfo(EnumLogType eLogType);
    }
}
