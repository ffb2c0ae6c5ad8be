/*
 * Keeps a rectangle diagram box square by forcing width and height to the same value whenever
 * either one, or the whole client rectangle, is set.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    [Serializable()]
    public class SquareDiagramObject : RectangleDiagramObject
	{
        #region Constructors and Destructors
        public SquareDiagramObject() : base()
		{
		}

        protected SquareDiagramObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
        #endregion

        #region Properties
        public override Rectangle ClientRectangle
        {
            get 
            { 
                return base.ClientRectangle;
            }
            set
            {
                // The larger side wins, so a 30x50 rectangle becomes 50x50 at the same position.
                int size = value.Height > value.Width ? value.Height : value.Width;
                base.ClientRectangle = new Rectangle(value.X, value.Y, size, size);
            }
        }

        public override int Width
        {
            get { return base.Width; }
            set
            {
                // Setting Width or Height assigns the value to both sides.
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
        #endregion
    }
}
