using System.Drawing;
namespace Galrilin.Phoenix.Core.Diagramming
{
	#region IDrawableObject
	/// <summary>
	/// Indicates an object as drawable to a graphics surface.
	/// </summary>
	public interface IDrawableObject
	{
		/// <summary>
		/// Draws the a diagram object to a graphics object.
		/// </summary>
		/// <param name="graphics">Graphics object to draw diagram object to.</param>
        void Draw(Graphics graphics);

		/// <summary>
		/// Draws the a diagram object with a new default location to a graphics object.
		/// </summary>
		/// <param name="graphics">Graphics object to draw diagram object to.</param>
		/// <param name="location">Upper left corner of the image</param>
		void Draw(Graphics graphics, Point location);
	}
	#endregion
}
