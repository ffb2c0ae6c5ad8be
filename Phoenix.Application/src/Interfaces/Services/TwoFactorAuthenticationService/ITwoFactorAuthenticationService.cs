/*
 * Declares the asynchronous generation of a code string from input data.
 */
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.Services.TwoFactorAuthenticationService
{
    public interface ITwoFactorAuthenticationService
    {
        Task<string> GenerateCodeAsync(string dataToEncode);        
    }
}
