using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;

using static System.FormattableString;

namespace Galrilin.Phoenix.Core.Utils
{
    public static class EnumHelper
    {
        public static readonly IEnumParser EnumParser = new EnumParser();

        /// <summary>
        ///     Gets the display attribute name of an enumerated value. If no display attribute is defined
        ///     for the enumerated value, its description is returned instead.
        /// </summary>
        /// <param name="value">Value.</param>
        public static string GetDisplayName(this Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            var displayAttribute = value.GetAttribute<DisplayAttribute>();
            return displayAttribute?.Name ?? value.GetDescription();
        }

        /// <summary>
        ///     Gets the description attribute value of an enumerated type. If no description attribute is defined
        ///     for the enumerated value, the value.ToString() method is called, thus providing a default value.
        /// </summary>
        /// <param name="value">Value.</param>
        public static string GetDescription(this Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            var descAttribute = value.GetAttribute<DescriptionAttribute>();
            return descAttribute?.Description ?? value.ToString();
        }

        /// <summary>
        ///     Attempts to the retrieve the value of an enumerated field by its description.
        /// </summary>
        /// <param name="description"></param>
        /// <typeparam name="T">The type of enumerated value that has been defined with a description attribute.</typeparam>
        /// <returns>
        ///     The first value of T whose description matches that given, or null if no match
        ///     is found.
        /// </returns>
        public static Enum GetValueForDescription<T>(string description)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                // T is not constrained to Enum, so the check happens at run time.
                throw new ArgumentException("not an enumerated type: " + type);
            }
            // The match is an ordinal, case-sensitive string comparison against GetDescription.
            // That means values without a Description attribute match on their field name. For
            // duplicate descriptions, the first value in Enum.GetValues order wins.
            return Enum.GetValues(type).Cast<Enum>().FirstOrDefault(e => e.GetDescription().Equals(description));
        }

        /// <summary>
        ///     Get an extended attribute in Enum
        /// </summary>
        /// <param name="value">enumerable</param>
        /// <typeparam name="T">
        ///     Atrribute class
        /// </typeparam>
        /// <returns></returns>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            var type = value.GetType();
            // For a combined flags value or an undefined number, ToString gives no single field
            // name. GetField then returns null and this returns null, which makes GetDescription
            // fall back to ToString.
            var fieldName = value.ToString();
            var fi = type.GetField(fieldName);
            // Only attributes declared directly on the enum field are read; inherit is false. With
            // several matching attributes, the first one returned is used.
            var attributes = (T[]) fi?.GetCustomAttributes(typeof(T), false);
            return attributes != null ? attributes.FirstOrDefault() : null;
        }

        /// <summary>
        ///     Gets a list of the given enum's values as KeyValuePairs where the key is the enum value, and the value is the
        ///     description.
        /// </summary>
        public static List<KeyValuePair<Enum, string>> ToList<T>(Func<Enum, string> getDescriptionFunc)
        {
            return ToList<T>(getDescriptionFunc, enumSortComparer: null);
        }

        public static List<KeyValuePair<Enum, string>> ToList<T>(Func<Enum, string> getDescriptionFunc, IComparer<Enum> enumSortComparer)
        {
            CheckEnumTypeParameter<T>();
            // Without a comparer, values keep Enum.GetValues order, which is sorted by underlying
            // value, not by declaration order.
            var enumValues = Enum.GetValues(typeof(T)).Cast<Enum>().ToArray();
            if (enumSortComparer != null)
            {
                // Array.Sort is unstable, so values that the comparer ranks as equal may appear in
                // any order.
                Array.Sort(enumValues, enumSortComparer);
            }

            return ToList<T>(getDescriptionFunc, enumValues.Cast<T>());    
        }

        public static List<KeyValuePair<Enum, string>> ToList<T>(Func<Enum, string> getDescriptionFunc, IEnumerable<T> enumValues)
        {
            CheckEnumTypeParameter<T>();
            // A null function falls back to the Description-based text here. The ComboBox
            // overloads pass GetDisplayName first, so they prefer Display over Description.
            var descriptionFunc = getDescriptionFunc ?? GetDescription;
            // Values are taken in the caller's order. Duplicates are kept, and an empty sequence
            // gives an empty list.
            return enumValues.Cast<Enum>()
                .Select(value => new KeyValuePair<Enum, string>(value, descriptionFunc(value)))
                .ToList();
        }

        private static void CheckEnumTypeParameter<T>()
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
        }

        /// <summary>
        ///     Takes in an enumeration type and a combobox, then populates
        ///     the combo box with values that represent the available enum choices.
        ///     The name of the enum value is used unless a Display or Description attribute is
        ///     assigned, in which case that is shown
        /// </summary>
        public static void BindEnumToComboBox<T>(ComboBox comboBox)
        {
            BindEnumToComboBox<T>(comboBox, getDescriptionFunc: null, enumSortComparer: null);
        }

        public static void BindEnumToComboBox<T>(ComboBox comboBox, IEnumerable<T> enumValues)
        {
            BindEnumToComboBox<T>(comboBox, getDescriptionFunc: null, enumValues: enumValues);
        }

        /// <summary>
        /// Bind an enum to a DataGridViewComboBox column. This uses DisplayName attribute if defined, otherwise its uses
        /// Description attribute (DescriptionName). If neither attributes are defined, then the .ToString() value of the
        /// enum is used.
        /// </summary>
        /// <typeparam name="T">Enumerated type</typeparam>
        /// <param name="column"></param>
        public static void BindEnumToComboBox<T>(DataGridViewComboBoxColumn column)
        {
            BindEnumToComboBox<T>(column, GetDisplayName);
        }

        public static void BindEnumToComboBox<T>(DataGridViewComboBoxColumn column, Func<Enum, string> getDescriptionFunc)
        {
            if (column == null)
            {
                throw new ArgumentNullException(nameof(column));
            }
            // A null getDescriptionFunc reaches ToList as is. That makes this column fall back to
            // GetDescription and ignore Display attributes, unlike the ComboBox overloads.
            column.DataSource = ToList<T>(getDescriptionFunc);
            // "Key" and "Value" are the property names of KeyValuePair. The selected value is
            // therefore the enum value itself and the shown text is the description.
            column.ValueMember = "Key";
            column.DisplayMember = "Value";
        }

        public static void BindEnumToComboBox<T>(ComboBox comboBox, IComparer<Enum> enumSortComparer)
        {
            BindEnumToComboBox<T>(comboBox, getDescriptionFunc: null, enumSortComparer: enumSortComparer);
        }

        public static void BindEnumToComboBox<T>(ComboBox comboBox, Func<Enum, string> getDescriptionFunc)
        {
            BindEnumToComboBox<T>(comboBox, getDescriptionFunc, enumSortComparer: null);
        }

        public static void BindEnumToComboBox<T>(ComboBox comboBox, Func<Enum, string> getDescriptionFunc, IComparer<Enum> enumSortComparer)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(nameof(comboBox));
            }
            // DataSource is set before ValueMember and DisplayMember, so the combo box briefly
            // shows the pair's ToString and may raise selection events in between.
            comboBox.DataSource = ToList<T>(getDescriptionFunc ?? GetDisplayName, enumSortComparer);
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
        }

        public static void BindEnumToComboBox<T>(ComboBox comboBox, Func<Enum, string> getDescriptionFunc, IEnumerable<T> enumValues)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(nameof(comboBox));
            }
            comboBox.DataSource = ToList<T>(getDescriptionFunc ?? GetDisplayName, enumValues);
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
        }

        /// <summary>
        /// Test if an enum value contains a specific flag i.e I am value and you are flag, returns true if I have you.
        /// </summary>
        /// <typeparam name="T">Type of enum value, must be an Enum</typeparam>
        /// <param name="value">This will usually be the type that extends the enum</param>
        /// <param name="lookingForFlag">The flag that we are looking for</param>
        /// <returns></returns>
        public static bool ContainsFlag<T>(this T value, T lookingForFlag) where T : struct
        {
            // Boxing then unboxing to int only works when the enum's underlying type is int. Other
            // underlying types throw InvalidCastException.
            int intValue = (int)(object)value;
            int intFlag = (int)(object)lookingForFlag;
            // A zero flag always yields true. For example, value 0b0110 with flag 0b0010 gives
            // 0b0010 and returns true, while flag 0b1010 gives 0b0010 and returns false.
            return (intValue & intFlag) == intFlag;
        }
    }
}
