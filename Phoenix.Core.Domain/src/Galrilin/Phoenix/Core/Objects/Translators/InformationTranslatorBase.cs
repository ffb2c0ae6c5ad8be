using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Translators
{

    /// <summary>
	/// A base class from which other translators can be derived from that perform translations
	/// on a single type.
	/// </summary>
	public abstract class InformationTranslatorBase<T> : IInformationTranslator
	{

		#region Constructors and Destructor

		/// <summary>
		/// Prevents a default instance of the <see cref="InformationTranslatorBase{T}" /> class from being created.
		/// </summary>
		protected InformationTranslatorBase()
		{
		}

		#endregion

		#region Members of IInformationTranslator

		/// <summary>
		/// Performs the translation.
		/// </summary>
		/// <param name="value">The parameter value.</param>
		/// <returns>
		/// The translated value.
		/// </returns>
		protected abstract ResourceString PerformTranslation(T value);

		public ResourceString Translate(object value)
		{
			// Null is rejected unless a subclass overrides AllowNull; if allowed, it translates to
			// empty text without calling PerformTranslation.
			if (value == null && !AllowNull)
			{
				throw new TranslationException(ResourceStringHelper.GetTranslatorsResourceString("nulls.not.allowed"));
			}

			// Derived types pass this check, so the cast below always succeeds for non-null
			// values.
			if (value != null && !AllowableType.IsAssignableFrom(value.GetType()))
			{
				throw new TranslationException(ResourceStringHelper.GetTranslatorsResourceString("value.wrong.type", value?.GetType().FullName ?? "null", typeof(T).FullName));
			}

			// Set default return value.
			ResourceString returnResourceString = ResourceString.Empty;
			if (value != null)
			{
				returnResourceString = PerformTranslation((T)value);
			}

			return returnResourceString;
		}

		public Type AllowableType
		{
			get
			{
				return typeof(T);
			}
		}

		/// <summary>
		/// Override to return true when a null value should translate to empty text instead of
		/// throwing.
		/// </summary>
		public virtual bool AllowNull
		{
			get
			{
				return false;
			}
		}

		#endregion
	}
}
