/*
 * Treats two MDI display controls as equal when their Id values match, and hashes by Id alone,
 * ignoring all other state.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.UI
{
    public class MdiDisplayControlComparer : IEqualityComparer<IMdiObjectDisplayControl>
    {
        #region IEqualityComparer<IMdiObjectDisplayControl> Members

        public bool Equals(IMdiObjectDisplayControl x, IMdiObjectDisplayControl y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(IMdiObjectDisplayControl obj)
        {
            return obj.Id.GetHashCode();
        }

        #endregion
    }
}
