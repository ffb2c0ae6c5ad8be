/*
 * Contract for one device log entry that pairs an event id and payload kind with a timestamp and
 * checksum flag; the class-constrained T carries the extra payload, and implementers must be
 * disposable.
 */
using Newtonsoft.Json.Linq;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using System;

namespace Phoenix.Core.Domain.Interfaces.Entities.Equipments.DEA.Logs
{
    public interface IDEALog<T> : IDisposable where T : class
    {
        EnumLogId Name { get; set; }
        EnumLogType Type { get; set; }
        long Timestamp { get; set; }
        byte DateTimeChangesCount { get; set; }
        bool ValidChecksum { get; set; }
        T ExtraInformation { get; set; }
    }
}
