using System;
using Galrilin.Phoenix.Core.Objects.Translators;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// An attribute used to mark properties that the client will display in a standard way.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class InformationAttribute : Attribute
    {
        /// <summary>
        /// Every field is set by the constructor except translatorType and format, which stay null
        /// until assigned as named arguments.
        /// </summary>
        Type resourceType;
        string resourceName;
        string messageName;
        string missingValueMessageName;
        int orderIndex;
        Type translatorType;
        string format;

        /// <summary>
        /// Creates a new instance of the <see cref="InformationAttribute"/> class.
        /// </summary>
        public InformationAttribute(Type resourceType, string resourceName, string messageName, string missingValueMessageName) : this(resourceType, resourceName, messageName, missingValueMessageName, 0)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="InformationAttribute"/> class.
        /// </summary>
        public InformationAttribute(Type resourceType, string resourceName, string messageName, string missingValueMessageName, int orderIndex)
        {
            this.resourceType = resourceType;
            this.resourceName = resourceName;
            this.messageName  = messageName; 
            this.missingValueMessageName = missingValueMessageName;
            this.orderIndex   = orderIndex;
        }

        /// <summary>
        /// Gets/sets the class type containing the resource that will be used for the Caption and the MissingValueCaption
        /// </summary>
        public Type ResourceType
        {
            get { return resourceType; }
            set
            {
                // The equality checks in these setters only skip a redundant assignment; no change
                // notification is raised.
                if (resourceType != value)
                {
                    resourceType = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the Name of the resource file containing the Caption and MissingValueCaption.
        /// </summary>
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

        /// <summary>
        /// Gets/sets the name of the resource containing the Caption to be displayed on this property.
        /// </summary>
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

        /// <summary>
        /// Gets/sets the name of the resource containing the Caption to be displayed when the value of this property can be null 
        /// or <see cref="string.Empty"/>..
        /// </summary>
        public string MissingValueMessageName
        {
            get { return missingValueMessageName; }
            set 
            { 
                if (missingValueMessageName != value)
                {
                    missingValueMessageName = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets an integer that determines the order in which items will be displayed in a property information window or
        /// column.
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

        /// <summary>
        /// Retrieves the resource specified in <see cref="MessageName"/> from the Resource containing Captions.
        /// </summary>
        public ResourceString DisplayText
        {
            // Looked up on every read rather than cached, so the text follows the current resource
            // culture; a null messageName is passed through unchecked.
            get { return ResourceUtils.GetStringFromResource(resourceType, resourceName, messageName); }
        }

        /// <summary>
        /// Retrieves the resource specified in <see cref="MissingValueMessageName"/> from the Resource containing Captions or
        /// returns <see cref="ResourceString.Empty"/> if no name is specified in <see cref="MissingValueMessageName"/>.
        /// </summary>
        public ResourceString MissingValueDisplayText
        {
            // Both null and an empty name yield ResourceString.Empty without touching the resource
            // lookup, so a missing-value caption is optional.
            get
            {
                ResourceString s = ResourceString.Empty;
                if (missingValueMessageName != null && missingValueMessageName != string.Empty)
                {
                    s = ResourceUtils.GetStringFromResource(resourceType, resourceName, missingValueMessageName);
                }
                return s;
            }
        }

        /// <summary>
        /// Gets/sets the Type of the class that will be responsible for formatting the string displayed in the client.
        /// </summary>
        public Type TranslatorType
        {
            get { return translatorType; }
            set
            {
                // Assigning the same type again, including null to null, skips validation.
                if (value != translatorType)
                {
                    // Null is accepted and clears the translator; any other type must implement
                    // IInformationTranslator or the setter throws and the previous value is kept.
                    if (value != null && !typeof(IInformationTranslator).IsAssignableFrom(value))
                    {
                        // The message comes from the objects resource key
                        // "translator.type.required", so the text is localized.
                        throw new LocalizableException(ResourceStringHelper.GetObjectsResourceString("translator.type.required"));
                    }
                    translatorType = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the format that will be used to translate the value into a string.
        /// </summary>
        public string Format
        {
            get { return format; }
            set
            {
                // Null is allowed and leaves the format unset.
                if (value != format)
                {
                    format = value;
                }
            }
        }
    }
}
