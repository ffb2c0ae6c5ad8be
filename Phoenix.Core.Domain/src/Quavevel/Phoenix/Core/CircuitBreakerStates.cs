/*
 * Names three circuit breaker states, valued 0, 1 and 2 by order.
 */
using System.Windows.Forms;

namespace Quavevel.Phoenix.Core
{
    public enum CircuitBreakerStates
    {
        Open,
        Closed,
        HalfOpen
    }
}
