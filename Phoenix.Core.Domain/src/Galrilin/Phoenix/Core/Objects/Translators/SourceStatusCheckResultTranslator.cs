using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Translators
{
    /// <summary>
	/// Translator for the SourceStatusCheckResult
	/// <seealso cref="InformationTranslatorBase{T}" />
	/// </summary>
	public class SourceStatusCheckResultTranslator : InformationTranslatorBase<SourceStatusCheckResult>
	{
		private static object lockObject = new object();

		private static SourceStatusCheckResultTranslator instance;

		/// <summary>
		/// Prevents a default instance of the <see cref="SourceStatusCheckResultTranslator" /> class from being created.
		/// </summary>
		private SourceStatusCheckResultTranslator()
		{
		}

		/// <summary>
		/// Creates this instance.
		/// </summary>
		public static IInformationTranslator Create()
		{
			// Double-checked locking creates one shared instance; the second check stops two
			// threads that passed the first from both constructing one.
			if (instance == null)
			{
				lock (lockObject)
				{
					if (instance == null)
					{
						instance = new SourceStatusCheckResultTranslator();
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Performs the translation.
		/// </summary>
		/// <param name="value">The value to translate.</param>
		/// <returns>
		/// Message that should be presented for the value provided.
		/// </returns>
		protected override ResourceString PerformTranslation(SourceStatusCheckResult value)
		{
			// Set default value
			var message = ResourceString.Empty;

			// Any result other than the three listed falls through and translates to an empty
			// string.
			switch (value.Result)
			{
				case SourceStatusCheckResultType.UpToDate:
					message = ResourceStringHelper.GetTranslatorsResourceString("current.message");
					break;
				case SourceStatusCheckResultType.OutOfDate:
					message = ResourceStringHelper.GetTranslatorsResourceString("out.of.date.message");
					break;
				case SourceStatusCheckResultType.Error:
					message = ResourceStringHelper.GetTranslatorsResourceString("error.message");
					break;
			}

			return message;
		}
	}
}
