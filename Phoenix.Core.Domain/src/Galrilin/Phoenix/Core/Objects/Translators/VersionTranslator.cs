using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Translators
{
	/// <summary>
	/// Allows converting of a key into the appropriate information string.
	/// This class is intended to be used in conjunction with the
	/// InformationSystem.
	/// </summary>
	public class VersionTranslator : InformationTranslatorBase<Version>
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="VersionTranslator" /> class.
		/// </summary>
		public VersionTranslator()
		{
		}

		/// <summary>
		/// Performs the translation.
		/// </summary>
		/// <param name="value">The parameter value.</param>
		/// <returns>
		/// The translated value.
		/// </returns>
		protected override ResourceString PerformTranslation(Version value)
        {
            // Gives the usual dotted form, such as "1.2.3"; only as many parts as the version
            // holds.
            return ResourceString.FromLiteral(value.ToString());
        }
    }
}
