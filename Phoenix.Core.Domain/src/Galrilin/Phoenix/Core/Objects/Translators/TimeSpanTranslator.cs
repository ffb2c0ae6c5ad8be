using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Translators
{
	/// <summary>
	/// Formats the timespan.
	/// </summary>
	/// <seealso cref="InformationTranslatorBase{T}" />
	public class TimeSpanTranslator : InformationTranslatorBase<TimeSpan>
	{
		private static TimeSpanTranslator instance;
		private static readonly object lockObject = new object();

		/// <summary>
		/// Prevents a default instance of the <see cref="TimeSpanTranslator" /> class from being created.
		/// </summary>
		private TimeSpanTranslator()
		{
		}

		/// <summary>
		/// Creates this instance.
		/// </summary>
		public static IInformationTranslator Create()
		{
			if (instance == null)
			{
				lock (lockObject)
				{
					if (instance == null)
					{
						instance = new TimeSpanTranslator();
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Performs the translation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>
		/// The translated value.
		/// </returns>
		protected override ResourceString PerformTranslation(TimeSpan value)
		{
			ResourceString translation;
			// The span's ticks become a date so "t" shows the time of day; whole days are dropped
			// here and added back below.
			var dateTime = new DateTime(value.Duration().Ticks);
			// One second or more, or exactly zero, shows as a plain short time; shorter non-zero
			// spans use the milliseconds format instead.
			if (value.Duration().TotalSeconds >= 1 || Math.Abs(value.TotalMilliseconds) < double.Epsilon)
			{
				translation = ResourceString.FromLiteral(dateTime.ToString("t"));
			}
			else
			{
				var format = ResourceStringHelper.GetTranslatorsResourceString("milliseconds.unit");
				translation = ResourceString.FromLiteral(string.Format((string)format, dateTime.Millisecond, format));
			}
			// Prefixes a day count, for example 1.02:30 becomes the single-day caption followed by
			// the time; negative spans get no prefix.
			if (value.Days > 0)
			{
				translation = ResourceString.FromLiteral($"{(value.Days == 1 ? ResourceStringHelper.GetTranslatorsResourceString("day.caption.single", value.Days) : ResourceStringHelper.GetTranslatorsResourceString("day.caption.multiple", value.Days))} {translation}");
			}
			return translation;
		}
	}
}
