/*
 * Async key-value store of streams with store, lookup, retrieve and remove by string key.
 */
using System.Threading.Tasks;
using System.IO;

namespace Phoenix.Core
{
	public interface IMemoryStore
	{
		Task StoreAsync(string key, Stream stream);
		Task<bool> ContainsKey(string key);
		Task<Stream> RetrieveAsync(string key);
		Task<bool> RemoveObjectForKey(string key);
	}
}
