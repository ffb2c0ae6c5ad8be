namespace Galrilin.Phoenix.Core.Printing
{
	/// <summary>
	/// Objects that can be printed should implement this interface
	/// </summary>
	public interface IPrintable
	{
		/// <summary>
		/// Prints the object according to default print settings for the object type.
		/// </summary>
		/// <param name="showDialog">True to show print dialog box.</param>
		/// <returns>The result of the printing operation.</returns>
		PrintResult Print(bool showDialog);

		/// <summary>
		/// Prints the object given print settings.
		/// </summary>
		/// <param name="pageStart">The page to begin with for report numbering</param>
		/// <param name="settings">The print setting to use.</param>
		/// <returns>The result of the printing operation.</returns>
		PrintResult Print(int pageStart, IPrintSettings settings);

		/// <summary>
		/// Previews the print output.
		/// </summary>
		void PrintPreview();
	}
}
