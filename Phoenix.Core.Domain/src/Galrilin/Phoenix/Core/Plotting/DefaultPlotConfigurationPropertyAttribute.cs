using System;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Marks a plot configuration property with the name of the property it takes its default from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class DefaultPlotConfigurationPropertyAttribute : Attribute
    {
        public string PropertyName { get; set; }

        /// <summary>
        /// After calculating the default property name for this property and caching the value, does
        /// not re-calculate the value for other properties of the same type--but instead simply uses the 
        /// cached value. By default, a value of True is assumed.
        /// </summary>
        public bool AllowTypeBasedCaching { get; set; }

        /// <summary>
        /// Type-based caching is on unless turned off here.
        /// </summary>
        public DefaultPlotConfigurationPropertyAttribute(string propertyName, bool allowTypeBasedCaching = true)
        {
            PropertyName = propertyName;
            AllowTypeBasedCaching = allowTypeBasedCaching;
        }
    }
}
