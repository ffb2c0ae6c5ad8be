/*
 * Async secret storage addressed by key, domain and access group. Store and delete report success,
 * and get returns the secret string.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxSecretTextStore
    {
        Task<Boolean> DeleteSecret(String key, String domain, String accessGroup);

        Task<String> GetSecret(String key, String domain, String accessGroup);

        Task<Boolean> StoreSecret(String secret, String key, String domain, String accessGroup);
    }
}
