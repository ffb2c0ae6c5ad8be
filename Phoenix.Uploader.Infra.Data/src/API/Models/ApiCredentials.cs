/*
 * Partial class that implements IApiCredentials, given an explicit empty public constructor.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Infra.Data.API.Models
{
    public sealed partial class ApiCredentials : IApiCredentials
    {
        public ApiCredentials()
        {
        }
    }
}
