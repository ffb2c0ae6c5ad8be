/*
 * Factory that is initialised asynchronously and exposes separate message dispatchers for default,
 * image, cache-buster, generic and managed traffic, plus a user-agent string.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Phoenix.Core
{
	public interface IHttpClientFactory
	{
		Task InitialiseAsync();

		string UserAgent();

		IMessageDispatcher DefaultClient { get; }

		IMessageDispatcher ImageClient { get; }

		IMessageDispatcher CacheBusterClient { get; }

		IMessageDispatcher GenericClient { get; }

		IMessageDispatcher ManagedClient { get; }
	}
}
