using System;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Determines how a chart will perform anti-aliasing before rendering.
    /// </summary>
    [Flags]
    public enum AntiAliasMode
    {
        /// <summary>
        /// No anti-aliasing is performed by the chart
        /// </summary>
        None = 0,

        /// <summary>
        /// Only text will be antialiased
        /// </summary>
        Text = 1 << 0,

        /// <summary>
        /// Only graphs will be antialiased
        /// </summary>
        Graphics = 1 << 1,

        /// <summary>
        /// Text and graphs will both be antialiased
        /// </summary>
        All = Text | Graphics,
    }
}
