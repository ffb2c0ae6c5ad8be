/*
 * Marks a property as audited or not, with one attribute per property that overriding properties
 * inherit. The parameterless form means enabled, and passing false records an explicit opt-out
 * that readers check through Enabled.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class AuditableAttribute : Attribute
    {
        private bool enabled;

        public AuditableAttribute() : this(true)
        {
        }

        public AuditableAttribute(bool enabled)
        {
            this.enabled = enabled;
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
        }
    }
}
