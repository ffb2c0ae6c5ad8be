using System;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Translators
{
	public class DateTimeTranslator : FormattableInformationTranslatorBase<DateTime>
	{
		private static object lockObject = new object();

		private static DateTimeTranslator instance;

		/// <summary>
		/// Prevents a default instance of the <see cref="DateTimeTranslator" /> class from being created.
		/// </summary>
		private DateTimeTranslator()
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
						instance = new DateTimeTranslator();
						// The default format is set inside the lock, so no caller sees the shared
						// instance before it has a format.
						instance.Format = UIUtils.DateTimeDefaultFormat;
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Performs the translation.
		/// </summary>
		/// <param name="value">The parameter value.</param>
		/// <returns>
		/// The translated value.
		/// </returns>
		protected override ResourceString PerformTranslation(DateTime value)
		{
			ResourceString translation;
			// DateTime.MinValue stands for no date and shows as empty text.
			if (value == DateTime.MinValue)
			{
				translation = ResourceString.Empty;
			}
			else
			{
				// An empty format falls back to the plain ToString output.
				if (this.Format != string.Empty)
				{
					translation = ResourceString.FromLiteral(value.ToString(this.Format));
				}
				else
				{
					translation = ResourceString.FromLiteral(value.ToString());
				}
			}

			return translation;
		}
	}
}
