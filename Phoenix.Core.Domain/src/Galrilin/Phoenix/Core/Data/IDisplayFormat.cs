/*
 * Describes number display through required and optional decimal places, a thousands-separator
 * flag and a format string. ICloneable.Clone returns object, so callers must cast the copy.
 */
using System;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IDisplayFormat : ICloneable
    {
        int RequiredDecimalPlaces { get; set; }
        int OptionalDecimalPlaces { get; set; }

        bool UseThousandsSeparator { get; set; }

        string DisplayFormat { get; set; }
        bool UsesCustomFormat { get; }

        void FromDisplayFormat(IDisplayFormat displayFormat);
    }
}
