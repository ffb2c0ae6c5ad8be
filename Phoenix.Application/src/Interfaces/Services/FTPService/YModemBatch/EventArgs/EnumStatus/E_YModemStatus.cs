/*
 * Names eight status values for YModem batch transfers, numbered zero to seven in declaration
 * order.
 */
namespace Phoenix.Application.Interfaces.Services.FTPService.YModemBatch.EventArgs.EnumStatus
{
    public enum E_YModemStatus
    {
        /// <summary>
        /// Holds zero, so a default or unset E_YModemStatus value reads as YMODEM_OK.
        /// </summary>
        YMODEM_OK,
        YMODEM_ERROR,
        YMODEM_ABORT,
        YMODEM_LIMIT,
        YMODEM_DATA,
        YMODEM_TIMEOUT,
        YMODEM_FILE_DONE,
        YMODEM_SESSION_DONE
    }
}
