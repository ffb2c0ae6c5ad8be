using System;

namespace Galrilin.Phoenix.Core.UI
{

    /// <summary>
    /// Indicates that the class in which this attribute decorates is not a singleton and needs to be
    /// initialized many times by Unity.
    /// Normally, singletons are not allowed to use this attribute due to the fact that choosing this
    /// option forces the application to be multi-threaded.
    /// An example of usage would be the GridViewDataBinder class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DoNotLockAttribute : Attribute
    {
        /// <summary>
        /// Parameterless, so the attribute has no options and acts only as a marker.
        /// </summary>
        public DoNotLockAttribute()
        {
            
        }
    }
}
