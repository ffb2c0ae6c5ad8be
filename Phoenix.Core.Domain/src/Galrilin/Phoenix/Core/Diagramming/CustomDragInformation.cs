using System.Drawing;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Provides a class that holds information for use when doing
	/// a drag and drop with an alternate image.  Generally this
	/// class should be instantiated and returned from the GetCustomDragInformation
	/// method of the DiagramObject that will be used for the drag operation. 
	/// </summary>
	public class CustomDragInformation
	{
		#region Member Variables

		private Image dragImage;
		private object data;
		private DiagramObject diagramObject;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor that creates an instance of this class with the given
		/// DragImage is "dragImage" and the tag data is "data".
		/// </summary>
		/// <param name="dragImage">
		/// The image to use as the alternate drag image for the drag
		/// operation.
		/// </param>
		/// <param name="data">
		/// The custom data that should be passed to the drag and drop
		/// operation.
		/// </param>
		public CustomDragInformation(Image dragImage, object data)
		{
            // DiagramObject is left null here and must be set separately by the caller.
            this.dragImage = dragImage;
            this.data = data;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The Image that will be used as the drag image for the drag
		/// operation.
		/// </summary>
		public Image DragImage
		{
			get { return this.dragImage; }
		}
		
		/// <summary>
		/// Gets the custom data that is to be passed to the drag and
		/// drop operation.  Generally this would be an identifer that
		/// the receiving object could lookup and retrieve the associated
		/// object from.
		/// </summary>
		public object Data
		{
			get { return this.data; }
		}

		/// <summary>
		/// Property that let's you set the diagram object that is to 
		/// be used during the drag and drop operation.
		/// </summary>
		/// <remarks>
		/// This should be set to <span class="code">null</span> when
		/// not in use.  Also after a drag and drop completes then
		/// this should once again be set to <span class="code">
		/// null</span>.
		/// </remarks>
		public DiagramObject DiagramObject
		{
			// Should be cleared back to null after each drag and drop completes, as the remarks
			// below require.
			get { return this.diagramObject; }
			set
			{
				if ( value != this.diagramObject )
				{
					this.diagramObject = value;
				}
			}
		}
		#endregion
	}
}
