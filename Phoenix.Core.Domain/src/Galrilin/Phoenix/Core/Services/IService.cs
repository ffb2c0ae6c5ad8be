using System;

namespace Galrilin.Phoenix.Core.Services
{
	/// <summary>
	/// Defines the interface for a service
	/// </summary>
	public interface IService
	{
		/// <summary>
		/// Signals a service once that it should perform startup operations.
		/// Note that services are frequently retrieved and used within constructors. As such
		/// this method is useful for those that need to make sure other services are started
		/// prior to processing. Perfect a good opportunity for services to subscribe to events
		/// in their constructors, and then in the start, inspect what's available and work on that.
		/// </summary>
		void Start();
		/// <summary>
		/// Tells whether the service can be stopped now; Stop performs the shutdown.
		/// </summary>
		bool CanStop();
		void Stop();

		/// <summary>
		/// Name and version of the service.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Whether the service can be used.
		/// </summary>
		bool IsAvailable { get; }
		string Version { get; }
	}

	/// <summary>
	/// Used in place of <b>EventHandler</b> to avoid collision with standard asynchronous dispatch
	/// </summary>
	public delegate void ServiceEventHandler(object sender, ServiceEventArgs e);
}
