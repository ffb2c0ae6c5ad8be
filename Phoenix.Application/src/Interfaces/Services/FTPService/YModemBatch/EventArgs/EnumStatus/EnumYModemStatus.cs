/*
 * Enumerates YModem transfer statuses. NONE is -1, so EXTRACTING_FILE is 0 and each later member
 * counts up, ending with RESET_EQUIPMENT at 5.
 */
namespace Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs.EnumStatus
{
    public enum EnumYModemStatus
    {
        E_STATUS_NONE = -1,
        E_STATUS_EXTRACTING_FILE,
        E_STATUS_NOTHING_FILE_EXTRACT,
        E_STATUS_END_OF_FILE,
        E_STATUS_END_OF_TRANSMISSION,
        E_STATUS_ABORT_PROCESS,
        E_STATUS_RESET_EQUIPMENT
    }
}
