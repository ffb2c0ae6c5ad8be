/*
 * Attribute that marks a target as toggleable. It is on by default, and IsOn exposes the setting,
 * which is fixed once the attribute is constructed.
 */
using System;

namespace Galrilin.Phoenix.Core.Types
{
    /// <summary>
    /// Summary description for ToggleableAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true)]
    public class ToggleableAttribute : Attribute
    {
        private bool isToggledOn = true;

        public ToggleableAttribute()
        {
        }

        public ToggleableAttribute(bool isToggledOn)
        {
            this.isToggledOn = isToggledOn;
        }

        public bool IsOn
        {
            get { return isToggledOn; }
        }
    }
}
