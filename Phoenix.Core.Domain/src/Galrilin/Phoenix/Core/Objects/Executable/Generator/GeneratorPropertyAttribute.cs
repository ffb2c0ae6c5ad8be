/*
 * Attribute placed on a generator property to describe how it appears in a module's settings
 * dialog: where its display text lives in resources, its default value, its position and whether
 * it is required. The shorter constructors chain to the five-argument one, filling a missing
 * default with null and a missing order index with 0. Required is set only through its property,
 * for example as a named argument where the attribute is applied. DisplayText resolves the text on
 * each read from the stored resource type, resource name and message name through ResourceUtils.
 */
using System;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable.Generator
{
    /// <summary>
    /// This attribute indicates that the generator property should be displayed in the settings dialog of the module
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class GeneratorPropertyAttribute : Attribute
    {
        #region Constructors (4) 

        /// <summary>
        /// Leaves the default value null and the order index 0.
        /// </summary>
        public GeneratorPropertyAttribute(Type resourceType, string resourceName, string messageName)
            : this(resourceType, resourceName, messageName, null, 0)
        {
        }

        /// <summary>
        /// The order index defaults to 0, so every property declared without one shares that
        /// position.
        /// </summary>
        public GeneratorPropertyAttribute(Type resourceType, string resourceName, string messageName, object defaultValue)
            : this(resourceType, resourceName, messageName, defaultValue, 0)
        {
        }

        public GeneratorPropertyAttribute(Type resourceType, string resourceName, string messageName, object defaultValue,
                                          int orderIndex)
        {
            this.resourceType = resourceType;
            this.resourceName = resourceName;
            this.messageName = messageName;
            this.defaultValue = defaultValue;
            this.orderIndex = orderIndex;
        }
        #endregion Constructors 

        #region Fields (5) 

        private Type resourceType;
        private string resourceName;
        private string messageName;
        private object defaultValue;
        private int orderIndex;
        /// <summary>
        /// No constructor sets this field, so it stays false unless it is assigned through the
        /// Required property.
        /// </summary>
        private bool required;

        #endregion Fields 

        #region Properties (8) 

        public Type ResourceType
        {
            get { return resourceType; }
            set
            {
                if (resourceType != value)
                {
                    resourceType = value;
                }
            }
        }

        public string ResourceName
        {
            get { return resourceName; }
            set
            {
                if (resourceName != value)
                {
                    resourceName = value;
                }
            }
        }

        public string MessageName
        {
            get { return messageName; }
            set
            {
                if (messageName != value)
                {
                    messageName = value;
                }
            }
        }

        public object DefaultValue
        {
            get { return defaultValue; }
            set
            {
                // For object values != compares references, so an equal value in a different box
                // still counts as different and is assigned.
                if (defaultValue != value)
                {
                    defaultValue = value;
                }
            }
        }

        /// <summary>
        /// Only stored here; the attribute itself does not compare or sort by this index.
        /// </summary>
        public int OrderIndex
        {
            get { return orderIndex; }
            set
            {
                if (orderIndex != value)
                {
                    orderIndex = value;
                }
            }
        }


        public bool Required
        {
            get { return required; }
            set
            {
                if (value != required)
                {
                    required = value;
                }
            }
        }
        
        /// <summary>
        /// Returns the localized text of the property
        /// </summary>
        public ResourceString DisplayText
        {
            get
            {
                // Looked up on every read rather than cached, using the three values from the
                // constructor or from later property assignments.
                return ResourceUtils.GetStringFromResource(resourceType, resourceName, messageName);
            }
        }
        #endregion Properties 
    }
}
