/*
 * Declares turning file content bytes into a list of DEALog entries, with the error count returned
 * through an out parameter.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using System.Collections.Generic;

namespace Phoenix.Application.Interfaces.Services.InterpreterRegistersService
{
    public interface IInterpreterLogsService
    {
        List<DEALog> Execute(in List<byte> fileContent, out int quantityErrors);
    }
}
