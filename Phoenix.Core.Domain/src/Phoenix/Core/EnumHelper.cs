using System;

namespace Phoenix.Core
{
    /// <summary>
    /// Reads the attributes of enum values used as log tags.
    /// </summary>
    public static class EnumHelper
    {
        public static T GetAttributeOfType<T>(Enum value) where T : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            return field == null ? null : (T)Attribute.GetCustomAttribute(field, typeof(T));
        }

        /// <summary>
        /// The colour of the LogColorAttribute of the value, or null if it has none.
        /// </summary>
        public static ConsoleColor? GetColor(Enum value)
        {
            var attribute = GetAttributeOfType<LogColorAttribute>(value);
            return attribute == null ? (ConsoleColor?)null : attribute.Color;
        }

        public static string AsString(Enum value) => value.ToString();
    }
}
