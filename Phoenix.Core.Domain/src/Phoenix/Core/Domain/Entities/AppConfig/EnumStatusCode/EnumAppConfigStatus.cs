namespace Phoenix.Core.Domain.Entities.AppConfig.EnumStatusCode
{
    /// <summary>
    /// Code status para comunicacao com API: https://www.dotnetperls.com/http-code
    /// </summary>
    public enum EnumAppConfigStatus : int
    {
        /// <summary>
        /// Values match HTTP status codes, except 0, which stands for no reply because the network
        /// was unreachable.
        /// </summary>
        E_APP_STATUS_WITHOUT_NETWORK = 0,
        E_APP_STATUS_BAD_REQUEST = 400,
        E_APP_STATUS_INTERNAL_SERVER_ERROR = 500,
        E_APP_STATUS_OK = 200,
    }
}
