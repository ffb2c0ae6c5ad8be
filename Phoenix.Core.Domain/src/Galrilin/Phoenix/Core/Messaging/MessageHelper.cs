/*
 * Publishes progress and status updates for the user interface through an event aggregator taken
 * from the service locator. Most sends are skipped when no presentation service is available or it
 * runs in console mode, but the import-completed message and the restorer's messages are always
 * sent. OperationProgress keeps a bar's range, step and value under a per-instance lock. A static
 * lock records which instance last drove each progress type, so an instance that takes over
 * resends its parameters first. OperationProgressTextRestorer asks for the current text when it is
 * built and puts that text back on Dispose.
 */
using System;
using System.Threading;
using Quavevel.Core.Interface;
using Microsoft.Practices.ServiceLocation;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Eventing.Notifications;
using Galrilin.Phoenix.Core.Messaging.Messages;

namespace Galrilin.Phoenix.Core.Messaging
{
	public static class MessageHelper
	{
		/// <summary>
		/// Resolved once in the static initializer, so the service locator must already be
		/// configured when MessageHelper is first used.
		/// </summary>
		private static readonly IEventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

		public static void SendOperationProgressTextChangedMessage(OperationProgressType operationProgressType, String text)
		{
			if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
			{
				_eventAggregator.Raise(new OperationProgressTextChangedMessage(operationProgressType, text));
			}
		}

		public static void SendOperationStatusTextChangedMessage(String text)
		{
			if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
			{
				_eventAggregator.Raise(new OperationStatusTextChangedMessage(text));
			}
		}

		public static void SendCurrentImportOperationCompletedMessage()
		{
			// Not gated by the presentation check, so it is sent in console mode too.
			_eventAggregator.Raise(new CurrentImportOperationCompletedMessage());
		}
		

	}

	public class OperationProgress
	{
		private readonly Object _lockObject = new Object();
		/// <summary>
		/// Shared by all instances and guards the two working fields; every caller already holds
		/// its own _lockObject when it takes this one.
		/// </summary>
		private static readonly object _globalLockObject = new object();
		private readonly OperationProgressType _operationProgressType;
		private Int32 _value;
		private Int32 _min;
		private Int32 _max;
		private Int32 _step;
		private Boolean _indeterminate;
		/// <summary>
		/// Last instance that sent for the Overall type; every other type shares
		/// workingCurrentProgress as a single slot.
		/// </summary>
		private static OperationProgress workingOverallProgress;
		private static OperationProgress workingCurrentProgress;
		private readonly IEventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

		public OperationProgress(OperationProgressType operationProgressType)
		{
			_operationProgressType = operationProgressType;
		}

		public Int32 Value
		{
			get
			{
				lock (_lockObject)
				{
					return _value;
				}
			}
			// A repeat of the current value is ignored. A determinate bar drops values outside
			// [min, max], and an indeterminate bar wraps values at or above max back to min.
			// Example: with min 0 and max 10, value 10 is kept when determinate but becomes 0 when
			// indeterminate, and 11 is dropped when determinate.
			set
			{
				lock (_lockObject)
				{
					if (_value != value)
					{
						if (!_indeterminate)
						{
							if (value < _min || value > _max)
							{
								return;
							}
						}
						if (_indeterminate && value >= _max)
						{
							value = _min;
						}
						_value = value;
						RestoreProgressParametersAndInvoke(SendValueChangedMessage);
					}
				}
			}
		}

		/// <summary>
		/// Adds Step, applies the same range rules, then goes through Value, which re-enters the
		/// same lock. Example: value 8, step 3, max 10 leaves 8 when determinate and sets min when
		/// indeterminate.
		/// </summary>
		public void StepProgress()
		{
			lock (_lockObject)
			{
				var newValue = _value + Step;
				if (!_indeterminate)
				{
					if (newValue < _min || newValue > _max)
					{
						return;
					}
				}
				if (_indeterminate && newValue >= _max)
				{
					newValue = _min;
				}
				Value = newValue;
			}
		}

		/// <summary>
		/// The value message goes out only if the value was not already min, and the reset message
		/// always follows.
		/// </summary>
		public void ResetProgress()
		{
			lock (_lockObject)
			{
				Value = _min;
				RestoreProgressParametersAndInvoke(SendOperationProgressResetMessage);
			}
		}

		/// <summary>
		/// Sends only the reset message and leaves the value and range unchanged.
		/// </summary>
		public void CloseProgress()
		{
			lock (_lockObject)
			{
				RestoreProgressParametersAndInvoke(SendOperationProgressResetMessage);
			}
		}

		public void Set(Int32 min, Int32 max, Int32 step)
		{
			Set(min, max, step, false);
		}

		public void SetIndeterminate(Int32 min, Int32 max, Int32 step)
		{
			Set(min, max, step, true);
		}

		private void Set(Int32 min, Int32 max, Int32 step, Boolean indeterminate)
		{
			lock (_lockObject)
			{
				// Because min is also compared with the current value, repeating a call with the
				// same parameters still takes effect after the bar has moved, putting it back to
				// min.
				if ((min != _min) ||
					(max != _max) ||
					(step != _step) ||
					(min != _value) ||
					(_indeterminate != indeterminate))
				{
					_min = min;
					_max = max;
					_step = step;
					_indeterminate = indeterminate;
					// Parameters are announced before the value returns to min, so receivers get
					// the new range first.
					RestoreProgressParametersAndInvoke(SendOperationProgressParametersChangedMessage);
					Value = _min;
				}
			}
		}

		private void RestoreProgressParametersAndInvoke(Action action)
		{
			lock (_globalLockObject)
			{
				// If another instance last used this slot, this one takes it over and resends its
				// parameters before the requested action.
				if (((_operationProgressType == OperationProgressType.Overall) ? workingOverallProgress : workingCurrentProgress) != this)
				{
					if (_operationProgressType == OperationProgressType.Overall)
					{
						workingOverallProgress = this;
					}
					else
					{
						workingCurrentProgress = this;
					}
					SendOperationProgressParametersChangedMessage();
					// Delegate equality compares target and method, so this matches only a
					// parameters send by this instance, which has just gone out.
					if (action == new Action(SendOperationProgressParametersChangedMessage))
					{
						// Because we have just sent SendOperationProgressParametersChangedMessage
						return;
					}
				}
				action();
			}
		}

		public Int32 Min
		{
			get
			{
				lock (_lockObject)
				{
					return _min;
				}
			}
		}

		public Int32 Max
		{
			get
			{
				lock (_lockObject)
				{
					return _max;
				}
			}
		}

		public Int32 Step
		{
			get
			{
				lock (_lockObject)
				{
					return _step;
				}
			}
		}

		public Boolean Indeterminate
		{
			get
			{
				lock (_lockObject)
				{
					return _indeterminate;
				}
			}
		}

		private void SendOperationProgressParametersChangedMessage()
		{
			if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
			{
				_eventAggregator.Raise(new OperationProgressParametersChangedMessage(_operationProgressType, _min, _max, _step, _indeterminate));
			}
		}

		private void SendValueChangedMessage()
		{
			if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
			{
				_eventAggregator.Raise(new OperationProgressValueChangedMessage(_operationProgressType, _value, _min));
			}
		}

		private void SendOperationProgressResetMessage()
		{
			if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
			{
				_eventAggregator.Raise(new OperationProgressResetMessage(_operationProgressType));
			}
		}
	}

	public class OperationProgressTextRestorer : IDisposable
	{
		private readonly OperationProgressType _operationProgressType;
		private String _text;
		private Boolean _messgeReceived;
		private readonly String _defaultValue;
		private readonly IEventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
		private Object _lockObject = new Object();

		public OperationProgressTextRestorer(OperationProgressType operationProgressType) : this(operationProgressType, String.Empty)
		{
		}

		public OperationProgressTextRestorer(OperationProgressType operationProgressType, String defaultValue)
		{
			_defaultValue = defaultValue;
			_operationProgressType = operationProgressType;
			// Registered before the request is raised, so a reply sent synchronously during Raise
			// is still caught.
			_eventAggregator.Register<OperationProgressTextResponseMessage>(EventAction, SynchronizationContext.Current);
			_eventAggregator.Raise(new OperationProgressTextRequestMessage(operationProgressType, this));
		}

		~OperationProgressTextRestorer()
		{
			// Dispose(false) does nothing, so the text is restored only by an explicit Dispose.
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				lock (_lockObject)
				{
					if (!_messgeReceived)
					{
						_eventAggregator.Unregister<OperationProgressTextResponseMessage>(EventAction, SynchronizationContext.Current);
					}
					// Uses the default when no reply arrived or the reply text was null.
					_eventAggregator.Raise(new OperationProgressTextChangedMessage(_operationProgressType, _text ?? _defaultValue));
				}
			}
		}

		private void EventAction(OperationProgressTextResponseMessage operationProgressTextResponseMessage)
		{
			if (operationProgressTextResponseMessage.RequestSender == this)
			{
				lock (_lockObject)
				{
					_text = operationProgressTextResponseMessage.Text;
					// Tells Dispose that the handler has already unregistered itself.
					_messgeReceived = true;
					_eventAggregator.Unregister<OperationProgressTextResponseMessage>(EventAction, SynchronizationContext.Current);
				}
			}
		}
	}
}
