/*
 * Declares an interpreter that appends extra information to a DEALog from a byte list. It returns
 * an integer and exposes an error count.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using System.Collections.Generic;

namespace Phoenix.Application.Interfaces.Services.InterpreterRegistersService
{
    public interface IExtraInfoInterpreterService
    {
        int QuantityErrors { get; }
        int AppendExtraInfo(ref DEALog log, ref List<byte> dataLog);
    }
}
