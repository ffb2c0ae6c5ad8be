namespace Galrilin.Phoenix.Core.Objects.Translators
{
    /// <summary>
	/// A base class from which other translators can be derived from that perform translations
	/// on a single type.
	/// </summary>
	public abstract class FormattableInformationTranslatorBase<T> : InformationTranslatorBase<T>, IFormattableInformationTranslator
	{
		#region Instance Variables

		/// <summary>
		/// The format.
		/// </summary>
		private string format = string.Empty;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Prevents a default instance of the <see cref="FormattableInformationTranslatorBase{T}" /> class from being created.
		/// </summary>
		protected FormattableInformationTranslatorBase()
		{
		}

		#endregion

		public string Format
		{
			get { return format; }
			set
			{
				// Null is stored as empty, so Format is never null and subclasses can compare
				// against string.Empty.
				if (value == null)
				{
					value = string.Empty;
				}
				format = value;
			}
		}
	}
}
