/*
 * Pairs a dragged object with caller data. The diagram object is fetched once at construction and
 * stays null for objects that are not IDiagrammableObject, while IsDiagrammable tests the type on
 * each read.
 */
using Galrilin.Phoenix.Core.Diagramming;

namespace Galrilin.Phoenix.Core.Objects
{
	public class ObjectDragInformation
	{
		private IObject obj;
		private DiagramObject diagramObject;
		private object data;

		public ObjectDragInformation(IObject obj, object data)
		{
			this.obj = obj;
			this.data = data;

			if (obj != null && obj is IDiagrammableObject)
				diagramObject = ((IDiagrammableObject)obj).GetDiagramObjectForObject();
		}

		public IObject Obj 
		{
			get { return obj; } 
		}

		public bool IsDiagrammable
		{
			get { return obj is IDiagrammableObject; }		
		}

		public DiagramObject DiagramObject 
		{ 
			get { return diagramObject; } 
		}

		public object Data
		{
			get { return data; }
			set { data = value; }
		}
	}	
}
