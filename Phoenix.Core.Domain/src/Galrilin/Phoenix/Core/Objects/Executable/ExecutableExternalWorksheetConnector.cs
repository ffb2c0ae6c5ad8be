/*
 * Connects a workflow parameter to an external worksheet on a diagram, identified by the parameter
 * id and worksheet id given at construction. Two connectors are equal when they share the very
 * same start and end objects and have equal ids, and the hash combines those same four values.
 * Pressing Delete first goes to the base class, and then detaches the parameter from its input
 * object.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	[Serializable]
	public class ExecutableExternalWorksheetConnector : ExecutableConnectorBase
	{
		#region Private Fields
		private IExecutableComponentId parameterId;
		private Guid worksheetId;
		#endregion

		public ExecutableExternalWorksheetConnector()
		{
		}

		public ExecutableExternalWorksheetConnector(IExecutableComponentId parameterId, Guid worksheetId)
		{
			this.parameterId = parameterId;
			this.worksheetId = worksheetId;
		}

		protected ExecutableExternalWorksheetConnector(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#region IDiagramRendererConnector Implementation
		public IExecutableComponentId ParameterId
		{
			get
			{
				return parameterId;
			}
		}

		public Guid WorksheetId
		{
			get
			{
				return worksheetId;
			}
		}

		public override bool Equals(object obj)
		{
			var connectorEqual = false;
			if (obj != null && obj is ExecutableExternalWorksheetConnector)
			{
				var connectorObj = obj as ExecutableExternalWorksheetConnector;
				// Endpoints compare by reference rather than by their own Equals, while the two
				// ids use value equality.
				connectorEqual = (ReferenceEquals(connectorObj.StartObject, StartObject)
					&& ReferenceEquals(connectorObj.EndObject, EndObject)
					&& Equals(connectorObj.ParameterId, parameterId)
					&& Equals(connectorObj.WorksheetId, worksheetId));
            }
			return connectorEqual;
		}

		public override int GetHashCode()
		{
			// XORs the member hashes, with null members counting as 0, so connectors that are
			// equal under Equals get the same hash.
			return (StartObject != null ? StartObject.GetHashCode() : 0)
				^ (EndObject != null ? EndObject.GetHashCode() : 0)
				^ (parameterId != null ? parameterId.GetHashCode() : 0)
				^ worksheetId.GetHashCode();
		}
		#endregion

		protected override bool DrawNullObjects
		{
			get { return true; }
		}

		public override bool HandleKeyDown(Keys keyCode, Keys modifier)
		{
			var handled = base.HandleKeyDown(keyCode, modifier);

			// Only a plain Delete with no modifier keys clears the link. The parameter's
			// InputObject is set to null, and handled becomes true even if the base class declined
			// the key.
			if (parameterId != null && keyCode == Keys.Delete && modifier == Keys.None)
			{
				var param = (parameterId as IParameterId).GetParameter();
				if (param != null)
				{
					param.InputObject = null;
					handled = true;
				}
			}
			return handled;
		}
	}
}
