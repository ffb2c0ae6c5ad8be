using Galrilin.Phoenix.Core.Types;
using System;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Marks type definitions as allowing a request to cascade a save down to any object members
    /// assignable to <see cref="ISerializable"/>, <see cref="IList"/>, or <see cref="IObject"/>.
    /// 
    /// Intended to be used to set the behavior of save method implementers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class CascadingSaveSupportAttribute : ToggleableAttribute
    {
        /// <summary>
        /// The parameterless form leaves the toggle at the base ToggleableAttribute default.
        /// </summary>
        public CascadingSaveSupportAttribute()
        {
        }

        public CascadingSaveSupportAttribute(bool isToggledOn) : base(isToggledOn)
        {
        }
    }
}
