/*
 * Registers a handler per checkpoint and asynchronously reports the result of passing a given
 * checkpoint.
 */
using System.Threading.Tasks;

namespace Phoenix.Core.CheckPoints;

public interface ICheckPointService<TCheckPoint, TReturnType>
{
    Task<TReturnType> PassedCheckPoint(TCheckPoint checkpoint);

    void RegisterCheckPointHandler(TCheckPoint checkpoint, IPhxCheckPointHandler handler);
}
