/*
 * Treats two ECG events as equal when they share timestamp and name, so LINQ Distinct can drop
 * duplicate event markers; a null is equal only to another null.
 */
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using System.Collections.Generic;

namespace Phoenix.UI.Components.Curves.ECG
{
    public class EcgEventComparer<T> : IEqualityComparer<T> where T : IEcgEvent
    {
        public bool Equals(T x, T y)
        {
            if (ReferenceEquals(x, y)) { return true; }

            if (x is null || y is null) { return false; }

            return x.Timestamp == y.Timestamp && x.Name == y.Name;
        }

        public int GetHashCode(T ecgEvent)
        {
            if (ecgEvent == null)
            {
                return 0;
            }

            int hashEventName = ecgEvent.Name.GetHashCode();

            int hashTimestamp = ecgEvent.Timestamp.GetHashCode();

            // Equal events have the same Name and Timestamp, so their XORed hashes match, as
            // Equals requires.
            return hashEventName ^ hashTimestamp;
        }
    }
}
