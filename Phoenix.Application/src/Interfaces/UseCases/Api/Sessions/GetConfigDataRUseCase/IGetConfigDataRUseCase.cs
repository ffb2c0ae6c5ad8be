/*
 * Declares one parameterless asynchronous call that returns a boolean paired with an integer.
 */
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetConfigDataRUseCase
{
    public interface IGetConfigDataRUseCase
    {
        Task<System.Tuple<bool, int>> ExecuteAsync();
    }
}
