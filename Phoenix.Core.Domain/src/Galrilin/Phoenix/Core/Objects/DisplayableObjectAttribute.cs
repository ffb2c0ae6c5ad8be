using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Attribute to accompany objects. This attribute indicates the object can be displayed in the
	/// system.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited=true, AllowMultiple=false)]
	public class DisplayableObjectAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute with no data: only its presence on a class or interface matters.
        /// </summary>
        public DisplayableObjectAttribute() : base()
        {
        }
    }
}
