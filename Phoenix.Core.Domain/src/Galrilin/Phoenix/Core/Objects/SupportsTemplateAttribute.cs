using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Attribute to accompany objects. This attribute indicates whether or not
	/// the object supports templates.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited=true)]
	public class SupportsTemplateAttribute : Attribute
    {
				 private bool supportsTemplate;
				 
        /// <summary>
        /// Default constructor that sets supports template to true.
        /// </summary>
        public SupportsTemplateAttribute() : this(true)
        {
        }

        /// <summary>
        /// Construtor that allows for us to set whether it should support templates.
        /// </summary>
        public SupportsTemplateAttribute(bool set)
        {
        	// The bare attribute means templates are supported, and passing false opts out.
        	// Because it is inherited, derived classes take the base setting unless they declare
        	// their own.
        	supportsTemplate = set;	
        }
        
        /// <summary>
        /// Get/set whether or not it supports templates
        /// </summary>
        public bool SupportsTemplate
        {
            get { return supportsTemplate; }
            set
            {
                if (supportsTemplate != value)
                {
                    supportsTemplate = value;
                }
            }
        }
				 
				 
    }
}
