/*
 * Async parental-control calls that each take a login token and return an IParentalResult: set the
 * PIN with a level, set the level, verify the PIN on the server, and reset the PIN.
 */
using Phoenix.Core;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IParental
    {
        Task<IParentalResult> SetParentalPin(string pin, string loginToken, ClassificationCategory parentalLevel);
        Task<IParentalResult> SetParentalLevel(string loginToken, ClassificationCategory parentalLevel);

        Task<IParentalResult> ServerVerifyPin(string pin, string loginToken, ClassificationCategory parentalLevel);
        Task<IParentalResult> ResetParentalPin(string loginToken);
    }
}
