/*
 * Holds a single DiagramObject reference in a serializable class. The object is given at
 * construction and can be replaced through the property.
 */
using System;

namespace Galrilin.Phoenix.Core.Diagramming
{
	[Serializable]
	public class DiagramObjectDragInfo
	{
		private DiagramObject diagramObject;

		public DiagramObjectDragInfo(DiagramObject diagramObject)
		{
			this.diagramObject = diagramObject;
		}

		public DiagramObject DiagramObject
		{
			get { return diagramObject; }
			set { diagramObject = value; }
		}
	}
}
