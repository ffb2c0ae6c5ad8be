/*
 * Holds the data used to register executable objects for a palette. A base class carries an image
 * index, plus an object instance and a list of reflected properties that only this assembly can
 * reach. A derived class adds the palette name, caption, description and sort position. Values
 * come in through the constructors and setters, and nothing here checks them or reacts to changes.
 */
namespace Galrilin.Phoenix.Core.Utils
{
    using Galrilin.Phoenix.Core.Objects;
    using Galrilin.Phoenix.Core.Types;
    using Galrilin.Phoenix.Core.Utils;
    using System.Reflection;

    /// <summary>
    /// The constructor passes the image index up to the base class before it sets the palette
    /// fields.
    /// </summary>
    public class ExecutableObjectRegistrationInformation :
        ObjectImageInformation
    {
        private string paletteItemName;
        private ResourceString paletteItemCaption;
        private ResourceString paletteItemDescription;
        /// <summary>
        /// The only constructor assigns this field, so the zero default is never seen after
        /// construction.
        /// </summary>
        private int sortIndex = 0;


        public ExecutableObjectRegistrationInformation(int objectImageIndex, string paletteItemName, ResourceString paletteItemCaption, ResourceString paletteItemDescription, int sortIndex)
            : base(objectImageIndex)
        {
            this.paletteItemName = paletteItemName;
            this.paletteItemCaption = paletteItemCaption;
            this.paletteItemDescription = paletteItemDescription;
            this.sortIndex = sortIndex;
        }

        public string PaletteItemName
        {
            get { return paletteItemName; }
            set
            {
                if (value != this.paletteItemName)
                {
                    this.paletteItemName = value;
                }
            }
        }
        
        public ResourceString PaletteItemCaption
        {
            get { return paletteItemCaption; }
            set
            {
                if (value != this.paletteItemCaption)
                {
                    this.paletteItemCaption = value;
                }
            }
        }
        
        public ResourceString PaletteItemDescription
        {
            get { return paletteItemDescription; }
            set
            {
                if (value != this.paletteItemDescription)
                {
                    this.paletteItemDescription = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one assigns without comparing first, and the result is
        /// the same either way.
        /// </summary>
        public int SortIndex
        {
            get { return sortIndex; }
            set
            {
                this.sortIndex = value;
            }
        }
    }
    
    public class ObjectImageInformation
    {
        public ObjectImageInformation(int objectImageIndex)
        {
            this.objectImageIndex = objectImageIndex;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the argument replaces -1 before
        /// any caller can read it.
        /// </summary>
        private int objectImageIndex = -1;
        
        public int ObjectImageIndex
        {
            get { return objectImageIndex; }
            set
            {
                if (value != this.objectImageIndex)
                {
                    this.objectImageIndex = value;
                }
            }
        }
        
        private IObject objectInstance;

        /// <summary>
        /// Only code in this assembly can attach or read the instance, and it stays null until it
        /// is set.
        /// </summary>
        internal IObject ObjectInstance
        {
            get { return objectInstance; }
            set
            {
                if (value != objectInstance)
                {
                    objectInstance = value;
                }
            }
        }

        private PropertyInfo[] properties;

        /// <summary>
        /// Holds reflection metadata for properties, is also limited to this assembly, and stays
        /// null until it is assigned.
        /// </summary>
        internal PropertyInfo[] Properties
        {
            get { return properties; }
            set
            {
                if (value != properties)
                {
                    properties = value;
                }
            }
        }
    }
}
