using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines the interface for an object that defines styling properties for other objects.
	/// </summary>
	public interface IStyleBase : IModifiable
	{
		// ---------------------------------------------------------------------
		/// <summary>
		/// Applies clones of this style object's styles (according to precedence of their property settings) to its <see cref="IStyleBase.ConfigurationTag">
		/// <see cref="IStyleBase.ConfigurationTag"/></see> object.
		/// </summary>
		void ApplyStyles();

		// ---------------------------------------------------------------------
		bool HasCustomValue(string property);

		// ---------------------------------------------------------------------
		void RemoveCustomValue(string property);

		// ---------------------------------------------------------------------
		void ClearCache();
	}
}
