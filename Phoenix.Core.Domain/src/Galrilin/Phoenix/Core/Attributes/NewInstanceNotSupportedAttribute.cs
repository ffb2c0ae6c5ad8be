/*
 * Marker attribute for classes only; it carries no data.
 */
using System;

namespace Galrilin.Phoenix.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NewInstanceNotSupportedAttribute : Attribute
    {
        public NewInstanceNotSupportedAttribute()
        {
        }
    }
}
