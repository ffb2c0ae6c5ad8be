/*
 * Counts reported failures and, once they reach a limit, opens the breaker and runs a trip action.
 * A one-shot timer then moves it to half-open after a delay. Reset returns it to closed with a
 * zero count and stops the timer.
 */
using System;
using System.Threading;

namespace Quavevel.Phoenix.Core
{
    public class CircuitBreaker
    {
        private readonly string _name;
        private readonly int _maxTimesToRetry;
        private int _failureCount;
        private readonly Action<object> _tripAction;
        private readonly TimeSpan _delayBetweenRetries;
        private readonly Timer _timer;
        private CircuitBreakerStates _state;

        public CircuitBreaker(string name, int maxTimesToRetry, TimeSpan delayBetweenRetries, Action<object> tripAction)
        {
            _name = name;

            _tripAction = tripAction;
            _maxTimesToRetry = maxTimesToRetry;
            _delayBetweenRetries = delayBetweenRetries;
            // An infinite due time keeps the timer idle until Trip arms it.
            _timer = new Timer(OnTimeoutExpired, state: null, dueTime: Timeout.Infinite, period: (int) delayBetweenRetries.TotalMilliseconds);

            _state = CircuitBreakerStates.Closed;
        }

        public void Reset()
        {
            Interlocked.Exchange(ref _failureCount, 0);
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
            _state = CircuitBreakerStates.Closed;
        }

        public void Trip(object context)
        {
            // Opens only when the count lands exactly on the limit, or on any trip while
            // half-open. With a limit of 3, the third Trip opens the breaker; after the delay it
            // is half-open, so a fourth Trip opens it again even though the count is 4.
            if (Interlocked.Increment(ref _failureCount) == _maxTimesToRetry || IsHalfOpen)
            {
                _state = CircuitBreakerStates.Open;

                _tripAction.Invoke(context);
                _timer.Change(_delayBetweenRetries, TimeSpan.FromMilliseconds(-1));
            }
        }

        public bool IsOpen => _state == CircuitBreakerStates.Open;
        public bool IsClosed => _state == CircuitBreakerStates.Closed;
        public bool IsHalfOpen => _state == CircuitBreakerStates.HalfOpen;

        public bool IsOperational => IsClosed || IsHalfOpen;

        private void OnTimeoutExpired(object state)
        {
            _state = CircuitBreakerStates.HalfOpen;

            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }
}
