using System;
using System.Reflection;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Reflection helper methods.
    /// </summary>
    public sealed class ReflectionUtils
    {
        /// <summary>
        /// Private so the class is used only through its static members and never instantiated.
        /// </summary>
        private ReflectionUtils()
        {
        }

        #region Public Methods

        /// <summary>
        /// Checks if the object is marked with the passed attributeType or not.
        /// </summary>
        /// <param name="obj">Object to be checked</param>
        /// <param name="attributeType">Type of the attribute to check</param>
        /// <returns>true,if the object is marked with the passed attributeType else false</returns>
        public static bool IsMarkedWith(object obj, Type attributeType)
        {
            // Throws NullReferenceException when obj is null; the check is made on the runtime
            // type, not the declared type.
            return IsMarkedWith(obj.GetType(), attributeType);
        }

        /// <summary>
        /// Returns true if the object is marked with passed attributeType
        /// </summary>
        /// <param name="objectType">Type of the object being checked</param>
        /// <param name="attributeType">Type of the attribute to check</param>
        /// <returns>True - if the object is marked with passed attributeType</returns>
        public static bool IsMarkedWith(Type objectType, Type attributeType)
        {
            bool isMarked = false;

            // SerializableAttribute is a pseudo-attribute the runtime records as a type flag, so
            // it is checked through Type.IsSerializable instead of GetCustomAttributes.
            if (attributeType == typeof (SerializableAttribute) && objectType.IsSerializable)
            {
                isMarked = true;
            }
            else
            {
                // Inherited attributes count, so a subclass of a marked type is reported as marked
                // too.
                object[] customAttributes = objectType.GetCustomAttributes(attributeType, true);
                if (customAttributes.Length > 0)
                {
                    isMarked = true;

                    // Only the first attribute found is checked, so a ToggleableAttribute that is
                    // switched off makes the type count as unmarked even though the attribute is
                    // present.
                    if (customAttributes[0] is ToggleableAttribute)
                    {
                        isMarked = ((ToggleableAttribute) customAttributes[0]).IsOn;
                    }
                }
            }

            return isMarked;
        }

        /// <summary>
        /// This function returns the property value for the object using reflection.
        /// </summary>
        /// <param name="obj">Object for which the parameter needs to be found</param>
        /// <param name="propertyName">Property name, who's property value needs to be found</param>
        /// <returns>Property value for the passed parameter name</returns>
        public static object GetProperty(object obj, string propertyName)
        {
            object value = null;
            // Only public instance or static properties are found, because GetProperty(name) uses
            // the default binding flags. An unknown name returns null, not an exception.
            PropertyInfo info = obj.GetType().GetProperty(propertyName);
            if (info != null)
            {
                // Passing true allows a non-public getter on a public property, for example one
                // declared with a private get.
                MethodInfo getterMethod = info.GetGetMethod(true);
                if (getterMethod != null)
                    value = getterMethod.Invoke(obj, new object[] {});
            }

            return value;
        }

        /// <summary>
        /// Sets the property on the object using reflection.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetProperty(object obj, string propertyName, object value)
        {
            // An unknown property name or a property with no setter is ignored silently; nothing
            // reports that no value was written.
            PropertyInfo info = obj.GetType().GetProperty(propertyName);
            if (info != null)
            {
                MethodInfo setterMethod = info.GetSetMethod(true);
                if (setterMethod != null)
                {
                    setterMethod.Invoke(obj, new object[] {value});
                }
            }
        }

        /// <summary>
        /// This function returns the field value for the object using reflection.
        /// </summary>
        /// <param name="obj">Object for which the parameter needs to be found</param>
        /// <param name="fieldName">Property name, who's field value needs to be found</param>
        /// <returns>Field value for the passed parameter name</returns>
        public static object GetField(object obj, string fieldName)
        {
            object value = null;
            // Only public fields are found. A missing field returns null, which a caller cannot
            // tell apart from a field whose value is null.
            FieldInfo info = obj.GetType().GetField(fieldName);
            if (info != null)
            {
                value = info.GetValue(obj);
            }

            return value;
        }

        /// <summary>
        /// Sets the field value on the object using reflection.
        /// </summary>
        /// <param name="obj">Object to be changed</param>
        /// <param name="fieldName">Name of the field to be changed</param>
        /// <param name="value">Value to be set for the field</param>
        public static void SetField(object obj, string fieldName, object value)
        {
            // A missing field is ignored silently. SetValue throws ArgumentException if the value
            // cannot be assigned to the field type.
            FieldInfo info = obj.GetType().GetField(fieldName);
            if (info != null)
            {
                info.SetValue(obj, value);
            }
        }

        #endregion
    }
}
