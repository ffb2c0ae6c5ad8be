/*
 * Shadow style: color, radius, opacity and an offset as a pair of floats.
 */
using System;
namespace Phoenix.Core.Theme
{
    public interface IPhxShadowStyle :
        IPhxStyle
    {
        IPhxColorResource Color { get; }

        float Radius { get; }

        float Opacity { get; }

        Tuple<float, float> Offset { get; }
    }
}
