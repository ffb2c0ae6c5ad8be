using System;
using Galrilin.Phoenix.Core.Configuration;
using System.Drawing.Printing;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Printing
{
	/// <summary>
	/// Base print settings class
	/// </summary>
	public interface IPrintSettings : ISerializable
	{
		/// <summary>
		/// The id for the print settings. Only one set of print settings for a given type
		/// can exist at any given tim.e
		/// </summary>
		Guid Id { get; }

		/// <summary>
		/// Page settings for the print settings.
		/// </summary>
		PageSettings PageSettings { get; set; }

		/// <summary>
		/// The object types the print settings supports.
		/// </summary>
		Type[] SupportedTypes { get; }
		
		/// <summary>
		/// Save the print settings for future use
		/// </summary>
		void Save();
		
		/// <summary>
		/// Load print setting. If for some reason the settings are not available, default settings will be used.
		/// </summary>
		void Load();

		/// <summary>
		/// Load the print settings from a specific configuration
		/// </summary>
		/// <param name="config">The configuration to load the print settings from.</param>
		void Load(IConfiguration config);

		/// <summary>
		/// Reset the print settings to default values.
		/// </summary>
		void ResetToDefaults();

	}
}
