/*
 * Exposes the available authentication providers as a List, whose contents callers can modify.
 */
using System.Collections.Generic;

namespace Phoenix.Core.Authentication
{
  public interface IAuthenticationProviderFactory
  {
    List<IAuthenticationProvider> AvailableProviders { get; }
  }
}
