using System;
using System.Drawing;
using System.Globalization;

using Galrilin.Phoenix.Core.Logging;


namespace Galrilin.Phoenix.Core.Charting.Utils
{
    /// <summary>
    /// Parses colour strings written as "#RRGGBB", "0xRRGGBB", "#AARRGGBB", "0xAARRGGBB" or a known
    /// colour name.
    /// </summary>
    public static class ColorConverter
    {
        /// <summary>
        /// Attempt to convert a string representation of a color to its named or structural equivalent.
        /// </summary>
        /// <param name="source">The string value to be parsed.</param>
        /// <param name="target">When this method returns, contains the Color equivalent of the value when valid, otherwise, Color.Empty.</param>
        /// <returns>True if the value was successfully converted.  False otherwise.</returns>
        public static bool TryConvertFromString(string source, out Color target)
        {
            target = Color.Empty;

            if (string.IsNullOrEmpty(source))
                return false;

            // The six-digit form is tried first. The two forms differ in length, so only one of
            // them can match a given string.
            if (TryConvertHexHtmlString(source, out target) || TryConvertHexArgbString(source, out target))
                return true;

            // Color.FromName gives a colour for unknown names too, so the known-colour check
            // decides whether the name counts as valid.
            target = Color.FromName(source);
            if (!target.IsKnownColor)
                target = Color.Empty;
            return !Color.Empty.Equals(target);

        }

        private static bool TryConvertHexHtmlString(string source, out Color color)
        {
            string hex;
            if (TryParseHexHtmlString(source, out hex))
            {
                try
                {
                    // The "#" is put back because FromHtml needs it for hex input, even when the
                    // source started with "0x".
                    color = System.Drawing.ColorTranslator.FromHtml("#" + hex);
                    return true;
                }
                catch (Exception e)
                {
                    LoggingServiceProxy.LogErrorVerbose(e.Message, e);
                }
            }
            color = Color.Empty;
            return false;
        }

        private static bool TryConvertHexArgbString(string source, out Color color)
        {
            string hex;
            if (TryParseHexArgbString(source, out hex))
            {
                try
                {
                    int hexValue;
                    if (int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hexValue))
                    {
                        // FromArgb(int) reads the top byte as alpha, so "0x80FF0000" gives
                        // half-transparent red. Values above 0x7FFFFFFF still parse as negative
                        // ints, and their bits stay the same.
                        color = System.Drawing.Color.FromArgb(hexValue);
                        return true;
                    }
                }
                catch (Exception e)
                {
                    LoggingServiceProxy.LogErrorVerbose(e.Message, e);
                }
            }
            color = Color.Empty;
            return false;
        }

        private static bool TryParseHexArgbString(string source, out string hex)
        {
            return TryParseHexString(source, 8, out hex);
        }

        private static bool TryParseHexHtmlString(string source, out string hex)
        {
            return TryParseHexString(source, 6, out hex);
        }

        /// <summary>
        /// The prefix is matched without regard to case and the length must be exact. The hex
        /// digits themselves are checked later, not here.
        /// </summary>
        private static bool TryParseHexString(string source, int hexLength, out string hex)
        {
            hex = null;
            if (string.IsNullOrEmpty(source))
                return false;

            if (source.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase) && source.Length == hexLength + 2)
                hex = source.Substring(2);
            else if (source.StartsWith("#") && source.Length == hexLength + 1)
                hex = source.Substring(1);

            return !string.IsNullOrEmpty(hex);
        }
    }
}
