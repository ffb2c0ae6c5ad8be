using System;

namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// An interface for a class that knows how to interact with FlexLM's commuter license API
	/// </summary>
	public interface ICommuteTimer
	{
		/// <summary>
		/// The expiration date of the commuter license
		/// </summary>
		DateTime EndDate { get; }
		
		/// <summary>
		/// The amount of time remaining on the commuter license before it expires.
		/// </summary>
		double RemainingHours { get; }

		/// <summary>
		/// The time left on the commuter license before it expires, counted in days instead of
		/// hours.
		/// </summary>
		double RemainingDays { get; }
	}
}
