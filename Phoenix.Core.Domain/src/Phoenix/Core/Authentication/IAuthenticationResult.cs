/*
 * Adds an IsRenewal flag to the Success flag inherited from IResult.
 */
namespace Phoenix.Core.Authentication
{
  public interface IAuthenticationResult : IResult
  {
    bool IsRenewal { get; }
  }
}
