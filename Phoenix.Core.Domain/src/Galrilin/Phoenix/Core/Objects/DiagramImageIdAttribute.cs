/*
 * Marker attribute for properties and fields, with no data or behavior.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DiagramImageIdAttribute : Attribute
    {
        public DiagramImageIdAttribute()
        {
        }
    }
}
