/*
 * Function codes for DCU requests. They have the same values as ETypeIdFunctions.
 */
namespace Phoenix.Uploader.Application.UseCases.DEA.Utils;

public enum EFunctionDCU : byte
{
    RESET_BOOT = 0x4B,
    HANDSHAKE = 0x42,
    LOGS_DOWNLOAD = 0x47
}
