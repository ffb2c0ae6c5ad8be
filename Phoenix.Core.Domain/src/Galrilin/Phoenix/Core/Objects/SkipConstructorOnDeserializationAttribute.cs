using System;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Attribute to accompany objects. This attribute indicates the constructor should not be 
    /// called when the object is being deserialized so that the constructor does not
    /// well... construct the object we are then going to deserialize "over" the top.
    /// If the attribute is not included then the constructor will be called. If the
    /// you say set SkipConstructor to false, then the constructor will also be called.
    /// Reasons for using this include:
    /// - If you use visual studios serialization solution it will Skip the constructor for you
    /// for the [Serializable] attribute.
    /// - If you don't need stream constructor functionality and slow the deserialization down by calling the constructor
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class SkipConstructorOnDeserializationAttribute : Attribute
    {
        /// <summary>
        /// There is no setter, so the choice is fixed where the attribute is applied.
        /// </summary>
        private bool skip;

        /// <summary>
        /// Default constructor that sets SkipConstructor to true.
        /// </summary>
        public SkipConstructorOnDeserializationAttribute()
            : this(true)
        {
        }

        /// <summary>
        /// Construtor that allows for us to set whether it should Skip the constructor on deserialization.
        /// </summary>
        public SkipConstructorOnDeserializationAttribute(bool skip)
        {
            // The bare attribute means skip, while passing false behaves like omitting it. Because
            // it is inherited and not AllowMultiple, a derived class's own attribute overrides the
            // base class's setting.
            this.skip = skip;
        }

        /// <summary>
        /// Get whether or not to skip the constructor.
        /// </summary>
        public bool Skip
        {
            get { return skip; }
        }
    }
}
