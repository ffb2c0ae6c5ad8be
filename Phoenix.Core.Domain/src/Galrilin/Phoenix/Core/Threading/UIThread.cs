using System;
using System.Threading;

namespace Galrilin.Phoenix.Core.Threading
{
	/// <summary>
    /// Encapsulates Windows Form's dependency on the UI thread.
	/// </summary>
	public static class UIThread
	{
	    /// <summary>
	    /// Must be set, normally from the UI thread, before Execute or ExecuteAsync do anything;
	    /// while it is null both return without running the action.
	    /// </summary>
	    public static SynchronizationContext Context { get; set; }

	    /// <summary>
		/// Invokes a delegate on the UI thread synchronously.
		/// </summary>
	    public static void Execute(Action<object> action, object state = null)
	    {
	        // Send blocks the calling thread until the action has run; calling it from the UI
	        // thread runs the action directly.
	        if (Context != null)
	        {
	            Context.Send(action.Invoke, state);
	        }
	    }

		/// <summary>
		/// Invokes a delegate on the UI thread asynchronously.
		/// </summary>
	    public static void ExecuteAsync(Action<object> action, object state = null)
	    {
	        if (Context != null)
	        {
                Context.Post(action.Invoke, state);
	        }
	    }

	    // This does not guarantee that the code within the action delegate will be run within the UI thread.
	    // Instead, it only runs the delegate in the UI thread if the current thread is not an STA.
	    public static void PossibleDispatchExecute(Action<object> action, object state = null)
		{
	        // Any STA thread runs the action in place, whether or not it is the UI thread.
	        if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
	        {
	            action(null);
	        }
	        else
		    {
                // Drops the caller's state; the action receives null here just as on the STA path.
                Execute(action, null);
            }
		}
	}
}
