/*
 * Keeps an ellipse square so that it draws and hit-tests as a circle. Setting the client rectangle
 * uses the larger side for both sides, and setting either Width or Height writes the same value to
 * both.
 */
using System.Drawing;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
	[System.Serializable]
	public class CircleDiagramObject : EllipseDiagramObject
	{
		public CircleDiagramObject() { }

		protected CircleDiagramObject(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override Rectangle ClientRectangle
		{
			get { return base.ClientRectangle; }
			set
			{
				// The larger side wins and the position is kept, so a 10x30 rectangle at (5,5)
				// becomes 30x30 at (5,5).
				var width = value.Height > value.Width
					? value.Height
					: value.Width;
				base.ClientRectangle = new Rectangle(value.X, value.Y, width, width);
			}
		}

		public override int Width
		{
			get { return base.Width; }
			set
			{
				base.Height = value;
				base.Width = value;
			}
		}

		public override int Height
		{
			get { return base.Height; }
			set
			{
				base.Width = value;
				base.Height = value;
			}
		}
	}
}
