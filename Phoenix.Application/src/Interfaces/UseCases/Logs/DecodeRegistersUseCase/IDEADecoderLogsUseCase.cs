/*
 * Declares a call that decodes the file at a given path into a list of DEALog entries, returned
 * directly rather than as a Task.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using System.Collections.Generic;

namespace Phoenix.Application.Interfaces.UseCases.Logs.DecodeRegistersUseCase
{
    public interface IDEADecoderLogsUseCase
    {
        List<DEALog> ExecuteAsync(string filePath);
    }
}
