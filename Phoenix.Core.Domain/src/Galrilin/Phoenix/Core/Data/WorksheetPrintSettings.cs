/*
 * Print settings for worksheets: header and footer text with on/off flags, on top of the page
 * settings held by PrintSettingsBase. The base is given a fixed Guid, a config name and IWorksheet
 * as the only supported type. PerformLoadFromSettings copies values from another
 * WorksheetPrintSettings and ignores settings of any other kind.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Printing;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for WorksheetPrintSettings.
	/// </summary>
	[Serializable]
	public class WorksheetPrintSettings : PrintSettingsBase
	{
		#region Fields
		[NonSerialized]
		private static readonly Guid WorksheetPrintSettingsId = new Guid("7B2A66D5-1D48-4852-85AE-F03BFFDED42A");

		[NonSerialized]
		private static readonly string ConfigName = "WorksheetPrintSettings";

		/// <summary>
		/// Defaults use tokens from WorksheetPrintSettingsConstants: object name then date here,
		/// and page number in the footer.
		/// </summary>
		private string headerText = "&O &D";
		private string footerText = "Page &P";
		private bool printHeader = true;
		private bool printFooter = true;
		#endregion

		#region Constructors
		public WorksheetPrintSettings(bool doLoad) : base(doLoad)
		{
		}

		public WorksheetPrintSettings()
		{
		}

		protected WorksheetPrintSettings(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion

		#region Properties
		public string FooterText
		{
			get => footerText;
			// Null is stored as an empty string, so the text is never null after a set.
			set => footerText = value ?? string.Empty;
		}

		public string HeaderText
		{
			get => headerText;
			set => headerText = value ?? string.Empty;
		}

		public bool PrintHeader
		{
			get => printHeader;
			set => printHeader = value;
		}

		public bool PrintFooter
		{
			get => printFooter;
			set => printFooter = value;
		}
		#endregion

		#region PrintSettingsBase Members

		protected override Type[] GetSupportedTypes()
		{
			return new[] { typeof(IWorksheet) };
		}

		public override Guid Id => WorksheetPrintSettingsId;

		protected override string GetConfigName()
		{
			return ConfigName;
		}

		protected override void PerformLoadFromSettings(IPrintSettings settings)
		{
			var wSettings = settings as WorksheetPrintSettings;

			// Settings of another type leave this instance unchanged.
			if (wSettings != null)
			{
				HeaderText = wSettings.HeaderText;
				FooterText = wSettings.FooterText;

				PrintFooter = wSettings.PrintFooter;
				PrintHeader = wSettings.PrintHeader;

				// Cloned so this instance and the source do not share one PageSettings object.
				PageSettings = wSettings.PageSettings.Clone() as System.Drawing.Printing.PageSettings;
			}
		}
		#endregion
	}
}
