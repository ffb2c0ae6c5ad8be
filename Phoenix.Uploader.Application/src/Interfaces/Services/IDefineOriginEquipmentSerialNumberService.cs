/*
 * Sets the origin equipment serial number on the given log file and returns nothing.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IDefineOriginEquipmentSerialNumberService
{
    void Execute(ILogFile logFile);
}
