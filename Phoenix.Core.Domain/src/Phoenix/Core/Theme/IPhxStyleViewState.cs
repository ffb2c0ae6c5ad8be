/*
 * Values for each view state, enumerable as state/value pairs, with StyleForState to look one up.
 */
using System.Collections.Generic;

namespace Phoenix.Core.Theme
{
    public interface IPhxStyleViewState<T> : 
        IEnumerable<KeyValuePair<PhxViewState, T>>
    {
        T StyleForState(PhxViewState state);
    }
}
