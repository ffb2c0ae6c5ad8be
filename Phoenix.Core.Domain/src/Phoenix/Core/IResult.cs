/*
 * Minimal result contract carrying only a Success flag, extended by authentication results.
 */
namespace Phoenix.Core
{
  public interface IResult
  {
    bool Success { get; }
  }
}
