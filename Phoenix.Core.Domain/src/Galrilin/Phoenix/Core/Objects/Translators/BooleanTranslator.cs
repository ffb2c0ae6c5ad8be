using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Translators
{
	/// <summary>
	/// Translates a boolean value to "Yes" or "No".
	/// </summary>
	public class BooleanTranslator : InformationTranslatorBase<Boolean>
	{
		private static object lockObject = new object();

		private static BooleanTranslator instance;

		/// <summary>
		/// Prevents a default instance of the <see cref="BooleanTranslator" /> class from being created.
		/// </summary>
		private BooleanTranslator()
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
						instance = new BooleanTranslator();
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
		protected override ResourceString PerformTranslation(Boolean value)
		{
			// Both values come from resource keys, so the shown words follow the resource text.
			if (!value)
			{
				return ResourceStringHelper.GetTranslatorsResourceString("boolean.false.value");
			}
			return ResourceStringHelper.GetTranslatorsResourceString("boolean.true.value");
		}
	}
}
