using System.Windows.Forms;
using Galrilin.Phoenix.Core.Types;


namespace Galrilin.Phoenix.Core.Printing
{
	/// <summary>
	/// All print settings controls must implement this interface.
	/// </summary>
	public interface IPrintSettingsControl
	{
		/// <summary>
		/// The print settings to show edit for.
		/// </summary>
		IPrintSettings PrintSettings { get; set; }

		/// <summary>
		/// The display text for this print settings control. This is what will be shown in the 
		/// print settings control container.
		/// </summary>
		ResourceString DisplayCaption { get; }

		/// <summary>
		/// Called by the print setting container to save settings. Allows for validation of
		/// controls on the container and save the settings.
		/// </summary>
		void SaveSettings();
	}

}
