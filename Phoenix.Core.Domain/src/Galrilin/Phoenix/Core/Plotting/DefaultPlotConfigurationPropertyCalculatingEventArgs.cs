using System;
using System.Reflection;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// A class that encapsulates properties that are related to the event args for the PlotConfigurationBase.DefaultPlotConfigurationPropertyCalculating event
    /// </summary>
    public class DefaultPlotConfigurationPropertyCalculatingEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Property that indicates the property that default value is being calculated for
        /// </summary>
        public PropertyInfo TargetProperty { get; protected set; }

        /// <summary>
        /// Set through the constructor without raising the change flag, so the flag reflects only
        /// later changes.
        /// </summary>
        private string _configurationPropertyName;
        /// <summary>
        /// Property indicating the property name of the source PlotConfigurationBase object that is 
        /// supplying the value to set as the default value on the target object. (We check to see if 
        /// the TargetProperty Name properties of both objects are the same--this is the source object's
        /// property name.)
        /// </summary>
        public string ConfigurationPropertyName
        {
            get { return _configurationPropertyName; }
            set
            {
                // Assigning the same value leaves IsConfigurationPropertyNameChanged unset.
                if (_configurationPropertyName == value)
                {
                    return;
                }

                _configurationPropertyName = value;
                IsConfigurationPropertyNameChanged = true;
            }
        }

        /// <summary>
        /// Flag that specifies if the caller changed the ConfigurationPropertyName property from its
        /// initial property name. What this means is that it is being set to something different from
        /// the target object's property name.
        /// </summary>
        public bool IsConfigurationPropertyNameChanged { get; protected set; }

        #endregion
        #region Constructors and Destructors

        public DefaultPlotConfigurationPropertyCalculatingEventArgs(PropertyInfo targetProperty, string configurationPropertyName)
        {
            TargetProperty = targetProperty;
            _configurationPropertyName = configurationPropertyName;
        }
        #endregion
    }
}
