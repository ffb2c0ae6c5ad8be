/*
 * Typed MvvmCross value converter. The new modifier redeclares the untyped Convert and ConvertBack
 * of the base interface and adds a Convert from TFrom to TTo, so implementers supply both forms.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Phoenix.Core
{
    public interface IMvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        new object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
        new TTo Convert(TFrom value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        new object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
    }
}
