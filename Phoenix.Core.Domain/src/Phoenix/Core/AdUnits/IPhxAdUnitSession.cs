/*
 * Ad session that exposes its media and a boolean completion source. It takes events through
 * OnEvent with an optional parameter, raises SessionEvent and sends property change notifications.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Phoenix.Core.AdUnits;

public interface IPhxAdUnitSession : INotifyPropertyChanged
{
	PhxAdUnitMedia Media
	{
		get;
	}

	TaskCompletionSource<bool> AdUnitCompletionSource
	{
		get;
	}

	void OnEvent(PhxAdUnitSessionEvent eventType, object parameter = null);

	event EventHandler<PhxAdUnitSessionEvent> SessionEvent;
}
