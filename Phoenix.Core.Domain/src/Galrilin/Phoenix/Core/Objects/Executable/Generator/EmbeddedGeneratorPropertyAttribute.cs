using System;

namespace Galrilin.Phoenix.Core.Objects.Executable.Generator
{
    /// <summary>
    /// This attribute indicates that the generator property should be displayed in the settings dialog of the module
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class EmbeddedGeneratorPropertyAttribute : Attribute
    {
        #region Constructors (1) 

        /// <summary>
        /// Marker attribute with no data; only its presence on a property matters.
        /// </summary>
        public EmbeddedGeneratorPropertyAttribute()
        {
        }

        #endregion Constructors 
    }
}
