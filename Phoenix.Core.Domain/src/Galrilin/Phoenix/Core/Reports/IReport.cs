namespace Galrilin.Phoenix.Core.Reports
{
	/// <summary>
	/// Provides report definition properties (name, header, footer, etc.) used by a report service.
	/// </summary>
	public interface IReport
	{
		#region Properties

		/// <summary>
		/// Gets or sets the name of the report.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the footer appearance settings.
		/// </summary>
		IFooter Footer { get; set; }

		/// <summary>
		/// Gets or sets the header appearance settings.
		/// </summary>
		IHeader Header { get; set; }

		#endregion
	}
}
