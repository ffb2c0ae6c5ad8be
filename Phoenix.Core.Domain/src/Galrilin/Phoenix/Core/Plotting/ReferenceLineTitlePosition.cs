namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines the possible options for displaying the reference line titles.
	/// </summary>
	public enum ReferenceLineTitlePosition
	{
		/// <summary>
		/// Displays the reference line title text vertically positioned not overlapping with anything else.
		/// </summary>
		StartStart,

		/// <summary>
		/// Displays the reference line title text on top of the reference line (as if centered along the reference line).
		/// </summary>
		CenterStart,

		/// <summary>
		/// Displays the reference line title text at the end of the reference line (top for vertical lines, left for horizontal).
		/// </summary>
		EndStart,

		/// <summary>
		/// Displays the reference line title text vertically positioned to the right of the reference line (top for verticaly lines, left for horizontal).
		/// </summary>
		StartCenter,

		/// <summary>
		/// Displays the reference line title text vertically positioned not overlapping with anything else.
		/// </summary>
		Center,

		/// <summary>
		/// Displays the reference line title text at the end of the reference line (top for vertical lines, left for horizontal).
		/// </summary>
		EndCenter,

		/// <summary>
		/// Displays the reference line title text vertically positioned not overlapping with anything else.
		/// </summary>
		StartEnd,

		/// <summary>
		/// Displays the reference line title text on top of the reference line (as if centered along the reference line).
		/// </summary>
		CenterEnd,

		/// <summary>
		/// Displays the reference line title text at the end of the reference line (top for vertical lines, left for horizontal).
		/// </summary>
		EndEnd
	}
}
