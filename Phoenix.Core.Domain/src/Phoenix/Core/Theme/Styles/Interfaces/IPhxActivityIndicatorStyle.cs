/*
 * Activity indicator style with a color and a large-size flag.
 */
using System;

namespace Phoenix.Core.Theme.Styles.Interfaces
{
    public interface IPhxActivityIndicatorStyle : IPhxStyle
    {
        IPhxColorResource Color { get; }

        Boolean Large { get; }
    }
}
