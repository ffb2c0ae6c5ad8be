/*
 * Declares a parameterless asynchronous call that yields a boolean and an integer.
 */
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetCoreTokenUseCase
{
    public interface IGetCoreTokenUseCase
    {
        Task<System.Tuple<bool, int>> ExecuteAsync();
    }
}
