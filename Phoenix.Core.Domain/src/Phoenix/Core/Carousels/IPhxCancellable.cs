/*
 * Reports cancellation and accepts a CancellationToken through a method returning IPhxCancellable,
 * so calls can chain.
 */
using System.Threading;

namespace Phoenix.Core.Carousels
{
  public interface IPhxCancellable
  {
    bool Cancelled { get; }

    IPhxCancellable WithCancellationToken(CancellationToken cancellationToken);
  }
}
