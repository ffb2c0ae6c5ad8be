namespace Galrilin.Phoenix.Core.Printing
{
	/// <summary>
	/// Printing handlers are invoked when a printable object is requested to print.
	/// Handlers are specific to objects that are printable.
	/// </summary>
	public interface IPrintingHandler
	{

		#region Methods

		/// <summary>
		/// Prints the object to the printer
		/// </summary>
		/// <param name="objectToPrint">The object to send to the printer</param>
		/// <param name="showDialog">Whether or not to show the print dialog</param>
		/// <param name="startingPageNumber">the staring page number</param>
		/// <returns>The result of the printing operation.</returns>
		PrintResult Print(IPrintable objectToPrint, int startingPageNumber, bool showDialog);

		/// <summary>
		/// Prints the object to the printer
		/// </summary>
		/// <param name="objectToPrint">The object to send to the printer</param>
		/// <param name="startingPageNumber">the staring page number</param>
		/// <param name="settings">The settings to print the object with</param>
		/// <param name="showDialog">Whether or not to show the print dialog</param>
		/// <returns>The result of the printing operation.</returns>
		PrintResult Print(IPrintable objectToPrint, int startingPageNumber, IPrintSettings settings, bool showDialog);

		/// <summary>
		/// Shows a preivew of printing for the object
		/// </summary>
		/// <param name="objectToPrint">The object whose print preview we wish to see.</param>
		void PrintPreview(IPrintable objectToPrint);

		#endregion

	}
}
