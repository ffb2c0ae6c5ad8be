using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Galrilin.Phoenix.Core.Utils.ExtensionMethods;
using Galrilin.Phoenix.Core.Objects;
// ReSharper disable InconsistentNaming

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Utility class for type specific methods
    /// </summary>
    public sealed class TypeUtils
    {

        #region Fields

        /// <summary>
        /// This is the only regex that can handle all those different formats that Guids can be in.
        /// </summary>
        public static readonly Regex GuidFormat = 
            new Regex(@"^[A-Fa-f0-9]{32}$|" +
                        "^({|\\()?[A-Fa-f0-9]{8}-([A-Fa-f0-9]{4}-){3}[A-Fa-f0-9]{12}(}|\\))?$|" +
                        "^({)?[0xA-Fa-f0-9]{3,10}(, {0,1}[0xA-Fa-f0-9]{3,6}){2}, {0,1}({)([0xA-Fa-f0-9]{3,4}, {0,1}){7}[0xA-Fa-f0-9]{3,4}(}})$",
                      RegexOptions.Compiled);

        /// <summary>
        /// Shared across threads; every access is made while holding a lock on this dictionary,
        /// since Dictionary does not support concurrent writes.
        /// </summary>
        private static readonly Dictionary<Type, string> FriendlyNameCache = new Dictionary<Type, string>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks if the passed string value is null or an empty string
        /// </summary>
        /// <param name="value">string value to be checked</param>
        /// <returns>true, if the passed string value is null or an empty string</returns>
        public static bool IsStringNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Return whether the obj is a numeric value and equalt to zero.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsValueZero(object obj)
        {
            // The value is compared as a number, read in the culture IsNumeric parses text with, so
            // the decimal 0.00 and the text "0.0" count as zero too.
            return IsNumeric(obj) && (obj.ToDouble() == 0);
        }

        /// <summary>
        /// Determine whether the expression is a valid number.  This method will properly identify
        /// strings that contain stuff like E+1 which are not intended to be evaluated as numbers.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static bool IsNumeric(object expression)
        {
            // DateTime is excluded outright, presumably because some of its text forms could parse
            // as numbers.
            if (expression == null || expression is DateTime)
                return false;

            Type type = expression.GetType();

            if (IsTypeNumeric(type))
                return true;

            return IsNumeric(expression.ToString());
        }

        /// <summary>
        /// Determine whether the expression is a valid number.  This method will properly identify
        /// strings that contain stuff like E+1 which are not intended to be evaluated as numbers.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNumeric(string value)
        {
            // Text in parentheses is rejected first, because elsewhere "(-1)" stands for a type
            // name and not a number. A null string throws.
            return !HasParentheses(value) && value.IsDouble(NumberStyles.Float);
        }

        /// <summary>
        /// Return true if the target type is a numeric type: Byte, SByte, Int16, UInt16, Int32, UInt32, Int64, UInt64, Double, Float, Decimal
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsTypeNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.Double:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.SByte:
                case TypeCode.Single:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Whether the value has parentheses. Sometimes we use a numeric (0, -1, etc) to represent a type name. Those types
        /// will aways be in the form "(-1)" or similar.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool HasParentheses(string input)
        {
            return input.Any(character => character == '(' || character == ')');
        }

        /// <summary>
        /// This method handles parsing all of kinds of Guid strings that the runtime Guid.Parse(str) will throw an exception for. 
        /// Examples of such Guid strings are:
        /// 
        /// 1 ”E48E8E88FB344968B2F1B707D1EDD735”
        /// 2 “E48E8E88-FB34-4968-B2F1-B707D1EDD735”
        /// 3 “{E48E8E88-FB34-4968-B2F1-B707D1EDD735}”
        /// 4 “(E48E8E88-FB34-4968-B2F1-B707D1EDD735)”
        /// 5 “{0xE48E8E88,0xFB34,0x4968,{0xB2,0xF1,0xB7,0x07,0xD1,0xED,0xD7,0x35}}”
        /// </summary>
        /// <param name="s"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool GuidTryParse(string s, out Guid result)
        {
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }

            // The regex screens out inputs before calling the Guid constructor, and
            // FormatException is still caught for shapes that pass the regex but are rejected by
            // it.
            if (GuidFormat.Match(s).Success)
            {
                try
                {
                    result = new Guid(s);
                    return true;
                }
                catch (FormatException)
                {
                }
            }

            result = Guid.Empty;
            return false;
        }

        /// <summary>
        /// Attempts to fetch the friendly name of a Type. Looks for a FriendlyNameAttribute.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetFriendlyName(Type type)
        {
            if (type == null)
            {
                throw new ArgumentException("Type cannot be null");
            }

            // Cached per type, including the plain type name when no attribute is present.
            lock (FriendlyNameCache)
            {
                if (FriendlyNameCache.ContainsKey(type))
                {
                    return FriendlyNameCache[type];
                }
            }

            var friendlyName = type.Name;
            var attribute = type.GetCustomAttributes(typeof(FriendlyNameAttribute), false);
            if (attribute.Length > 0)
            {
                // Only attributes declared on the type itself count, since inherit is false; an
                // attribute whose cast yields null falls back to the type name.
                friendlyName = (attribute[0] as FriendlyNameAttribute)?.DisplayText.ToString() ?? type.Name;
            }

            lock (FriendlyNameCache)
            {
                FriendlyNameCache[type] = friendlyName;
            }
            return friendlyName;
        }
        #endregion

    }
}
