/*
 * Marker attribute for properties, carrying no data and adding no behavior.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreInformationAttribute : Attribute
    {
        public IgnoreInformationAttribute()
        {
        }
    }
}
