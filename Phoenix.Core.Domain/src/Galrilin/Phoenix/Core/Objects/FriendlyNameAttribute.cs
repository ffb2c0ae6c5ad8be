using System;

using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Attribute to accompany objects. This attribute will provide a friendly name to
    /// be used in lieu of the Type.Name value.
    /// For example:
    /// FriendlyName("Hello World");
    /// This can been seen in the Object Browser where say a .NET class name would be seen as
    /// "BLOBObject" this attribute allows us to change the output text to say "Hello World"
    /// or preferably something more localized. In this case you'll want to also include a
    /// portion in the constructor to ask for the ResourceType and ResourceName that may be defined
    /// in the project - Phoenix.Main.HelloWorld.Messages.resx
    /// For example:
    ///  [FriendlyName(typeof(Resources.Messages), "base.objectTypeName")]
    ///  public class BLOBObject : ObjectBase
    /// In this situation when the user of the object browser creates a new BLOBObject Object,
    /// the object browser will query the object to determine whether or not it has a FriendlyName
    /// attribute, and if it does query the resource to ask for the friendly name. Now when it
    /// displays the object to the tree, instead of a standard local wrapping of the Name of the
    /// Type, we get the friendly name defined. In this case the attribute is applied to the
    /// class, but it can be applied to the interface if only the interface is registered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public class FriendlyNameAttribute : Attribute
    {
        private Type resourceType;

        /// <summary>
        /// Get/set the type that should be queried for the human friendly
        /// string when returning the FriendlyName
        /// </summary>
        public Type ResourceType
        {
            get { return resourceType; }
            set
            {
                // Assigning the same value is a no-op; the setter has no other side effect.
                if (resourceType != value)
                {
                    resourceType = value;
                }
            }
        }

        private string resourceName;

        /// <summary>
        /// Get/set the name of the resource string that is localized
        /// to be used for the calling to the resources for a 
        /// human friendly strign when returning the FriendlyName.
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

        private string messageName;

        /// <summary>
        /// Third lookup argument passed together with ResourceType and ResourceName to
        /// ResourceUtils.GetStringFromResource; how it is used is decided there.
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
        /// Constructor that takes the resource type and name
        /// to then be queried when returning the FriendlyName
        /// </summary>
        public FriendlyNameAttribute(Type resourceType, string resourceName, string messageName)
        {
            // All three values are stored as given, nulls included. No resource lookup happens
            // until DisplayText is read, so a wrong type or name only surfaces at that point.
            this.resourceType = resourceType;
            this.resourceName = resourceName;
            this.messageName = messageName;
        }

        /// <summary>
        /// Display text for the objects.
        /// </summary>
        public ResourceString DisplayText
        {
            get
            {
                // Nothing is cached. Every read of DisplayText repeats the resource lookup with
                // the current ResourceType, ResourceName and MessageName, so changing one of the
                // settable properties changes the next result.
                return ResourceUtils.GetStringFromResource(this.resourceType, this.resourceName, this.messageName);
            }
        }
    }
}
