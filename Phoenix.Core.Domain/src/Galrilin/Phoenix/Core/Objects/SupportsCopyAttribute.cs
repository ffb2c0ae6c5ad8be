using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Attribute to accompany objects. This attribute indicates whether or not
	/// the object supports copy.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public class SupportsCopyAttribute : Attribute
    {
        /// <summary>
        /// This attribute identifies if the object will support Copy.
        /// </summary>
        private bool supportsCopy;
         
        /// <summary>
        /// Default constructor that sets supports copy to true.
        /// </summary>
        public SupportsCopyAttribute()
            : this(true)
        {
        }

        /// <summary>
        /// Construtor that allows for us to set whether it should support copy.
        /// </summary>
        public SupportsCopyAttribute(bool set)
        {
            // The bare attribute means copy is supported, and passing false opts out. Because it
            // is inherited and not AllowMultiple, a derived class's own attribute overrides the
            // base class's setting.
            this.supportsCopy = set;
        }

        /// <summary>
        /// Get/set whether or not it supports copy
        /// </summary>
        public bool SupportsCopy
        {
            get { return this.supportsCopy; }
            set
            {
                if (value != this.supportsCopy)
                {
                    this.supportsCopy = value;
                }
            }
        }
    }
}
