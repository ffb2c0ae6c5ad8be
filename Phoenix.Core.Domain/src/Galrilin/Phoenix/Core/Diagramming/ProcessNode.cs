/*
 * Holds one node of a tree built over diagram objects. It records an object, the object it was
 * reached from, a level number given at construction, and a Processed flag that callers set.
 */
namespace Galrilin.Phoenix.Core.Diagramming
{
	public class ProcessNode
	{
		private DiagramObject diagramObject;

		private DiagramObject parentDiagramObject;

		private ProcessNodeCollection children;

		private bool processed;

		private int level;

		public ProcessNode(DiagramObject diagramObject, DiagramObject parentDiagramObject, int level)
		{
			this.diagramObject = diagramObject;
			this.parentDiagramObject = parentDiagramObject;
			this.level = level;
			// Children is created here and never replaced, so it is never null, but it starts
			// empty.
			children = new ProcessNodeCollection();
		}

		public DiagramObject DiagramObject
		{
			get { return diagramObject; }
		}

		public DiagramObject ParentDiagramObject
		{
			get { return parentDiagramObject; }
		}

		public ProcessNodeCollection Children
		{
			get { return children; }
		}

		public bool Processed
		{
			get { return processed; }
			set { processed = value; }
		}

		public int Level
		{
			get { return level; }
		}
	}
}
