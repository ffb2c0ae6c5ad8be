using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Diagramming.Design;
using Galrilin.Phoenix.Core.Diagramming.Drawing;
using Galrilin.Phoenix.Core.Diagramming.States;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects.Containers;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Event argument class for passing the executable to event handlers
	/// </summary>
	public class ExecutableEventArgs : EventArgs
	{
		/// <summary>
		/// Stored as given, so handlers may receive null if a caller passes null.
		/// </summary>
		private IExecutable executable;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="executable">The executable object</param>
		public ExecutableEventArgs(IExecutable executable)
		{
			this.executable = executable;
		}

		/// <summary>
		/// Gets the executable object
		/// </summary>
		public IExecutable Executable
		{
			get { return this.executable; }
		}
	}

	/// <summary>
	/// Exception class indicating an executable cancelled via the UI
	/// </summary>
	/// <remark>Note that this class needs to be serializable, because
	/// execution of a script may be spawned in a separate thread, and
	/// then exceptions need to passed to the main thread, which requires
	/// that the exception instance be serializable to.</remark>
	[Serializable]
	public class CancelRequestedException : LocalizableException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="resourceMessage">The message to be displayed to the user, some information regarding the cancellation</param>
		public CancelRequestedException(ResourceString resourceMessage)
			: base(resourceMessage)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="resourceMessage">The message to be displayed to the user, some information regarding the cancellation</param>
		/// <param name="innerException">The exception which resulted in the cancellation</param>
		public CancelRequestedException(ResourceString resourceMessage, Exception innerException)
			: base(resourceMessage, innerException)
		{
		}

		/// <summary>
		/// Constructor to satisfy the serialization contract
		/// </summary>
		protected CancelRequestedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The target id must survive rekeying, because it points to another object rather than to a
	/// copied part of this one.
	/// </summary>
	[Serializable]
	class OtherComponentId : SerializableObject, UI.IListItemSupport
	{
		private ResourceString caption;
		[DoNotRekey]
		private Guid otherId = Guid.Empty;
		private bool isVisible = true;

		public OtherComponentId(Guid otherId)
		{
			this.otherId= otherId;
		}

		protected OtherComponentId(SerializationInfo info, StreamingContext context) : base(info, context) {}

		public Guid OtherId
		{
			get { return this.otherId; }
		}

		public IObject OtherObject
		{
			get { return ServiceManager.ObjectBrowserService.GetObject<IObject>(this.otherId); }
		}

		#region IListItemSupport Members

		public ResourceString Caption
		{
			get 
			{
				ResourceString result = caption;
				// A caption that was never set falls back to the target object's name, and to
				// empty when the target cannot be found.
				if (ResourceString.IsNullOrEmpty(result) && OtherObject != null)
				{
					result = ResourceString.FromLiteral(OtherObject.Name);
				}
				return result ?? ResourceString.Empty;
			}
			set
			{
				this.caption = value;
			}
		}

		public int ImageIndex
		{
			get
			{
				// -1 is returned when the target object cannot be found.
				int result = -1;
				if (this.OtherObject != null)
				{
					result = this.OtherObject.ImageIndex;
				}
				return result;
			}
		}

		public bool RequiresUserAction
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not the connection is visible 
		/// (The diagram displays the connection).
		/// </summary>
		public virtual bool Visible
		{
			get { return this.isVisible; }
			set
			{
				if(value != this.isVisible)
				{
					this.isVisible = value;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// A connection class to connect an Executable and an external (story board) object
	/// using a Parameter object on the executable. 
	/// </summary>
	[Serializable()]
	public class ExecutableExternalObjectConnector : ExecutableConnectorBase
	{
		IExecutableComponentId parameterId;
		Guid objectId;

		/// <summary>
		/// Serialization method, should not be used
		/// </summary>
		public ExecutableExternalObjectConnector() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parameterId">Id of the parameter on the ExecutableComponent to which it connects</param>
		/// <param name="objectId">Id of the StoryboardObjectBase to which it connects</param>
		public ExecutableExternalObjectConnector(IExecutableComponentId parameterId, Guid objectId)
		{
			this.parameterId = parameterId;
			this.objectId = objectId;			
		}

		protected ExecutableExternalObjectConnector(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// The id of the parameter on the ExecutableComponent to which the connection is connected
		/// </summary>
		public IExecutableComponentId ParameterId
		{
			get { return parameterId; }
		}

		/// <summary>
		/// The id of the StoryBoardObject to which the connection is connected
		/// </summary>
		public Guid ObjectId
		{
			get { return objectId; }
		}

		/// <summary>
		/// Override to determine equality of connection objects
		/// </summary>
		/// <param name="obj">object to test for equality against this</param>
		/// <returns>boolean representing whether the objects are equal</returns>
		public override bool Equals(object obj)
		{
			bool equal = false;
			// Two connectors are equal only when both end objects, the parameter id and the object
			// id all match; parameter ids are compared with Object.Equals, so two nulls count as
			// equal.
			if (obj != null && obj is ExecutableExternalObjectConnector)
			{
				ExecutableExternalObjectConnector conn = obj as ExecutableExternalObjectConnector;
				equal = conn.StartObject == this.StartObject &&
						conn.EndObject == this.EndObject &&
						Object.Equals(conn.ParameterId, this.parameterId) &&
						Object.Equals(conn.ObjectId, this.objectId);
			}
			return equal;	
		}

		/// <summary>
		/// Override to provide a hash code consisten with the Equals(object) method
		/// </summary>
		/// <returns>A hash code that represents this object</returns>
		public override int GetHashCode()
		{
			// Because XOR is used, identical hash parts cancel each other out, which keeps the
			// hash consistent with Equals but can increase collisions.
			return (this.StartObject != null ? this.StartObject.GetHashCode() : 0) ^ 
				(this.EndObject != null ? this.EndObject.GetHashCode() : 0) ^ 
				(this.parameterId != null ? this.parameterId.GetHashCode() : 0) ^ 
				this.ObjectId.GetHashCode();
		}

		protected override bool DrawNullObjects
		{
			get { return true; }
		}

		public override bool HandleKeyDown(Keys keyCode, Keys modifier)
		{
			bool result = base.HandleKeyDown(keyCode, modifier);

			// Delete with no modifier clears the parameter's input object; the as-cast assumes the
			// id is an IParameterId.
			if (this.parameterId != null && keyCode == Keys.Delete && modifier == Keys.None)
			{
				IParameter parameter = (this.parameterId as IParameterId).GetParameter();
				if (parameter != null)
				{
					parameter.InputObject = null;
					result = true;
				}
			}
			return result;
		}
	}
}
