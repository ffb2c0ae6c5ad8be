using System;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Fields within a class with DisplayPropertiesAttribute will be displayed in the output grid.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=true)]
	public class DisplayPropertiesAttribute : Attribute
	{
        /// <summary>
        /// Defaults to true when the parameterless constructor is used.
        /// </summary>
        private bool displayWhenResult;
        
        /// <summary>
        /// Creates a new instance of the <see cref="DisplayPropertiesAttribute"/> class.
        /// </summary>
        public DisplayPropertiesAttribute() : this(true) { }

        /// <summary>
        /// Creates a new instance of the <see cref="DisplayPropertiesAttribute"/> class.
        /// </summary>
        public DisplayPropertiesAttribute(bool displayWhenResult)
        {
            this.displayWhenResult = displayWhenResult;
        }

        /// <summary>
        /// Gets or sets the class-level property used to determine if the property should be displayed in the output grid
        /// </summary>
        public bool DisplayWhenResult
        {
            // Read per class; because the attribute is inherited, a subclass sees its base class's
            // value unless it applies its own.
            get { return displayWhenResult; }
            // Settable only in the attribute declaration or on an instance already fetched by
            // reflection; each GetCustomAttributes call returns new instances, so setting it at
            // run time does not persist.
            set { displayWhenResult = value; }
        }
	}
}
