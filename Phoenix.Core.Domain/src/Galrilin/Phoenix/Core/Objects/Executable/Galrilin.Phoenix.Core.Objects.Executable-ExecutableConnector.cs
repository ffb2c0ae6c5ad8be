/*
 * A diagram connector that links a result to a parameter through their component identifiers. Two
 * connectors are equal when they join the very same start and end objects and carry equal
 * parameter and result identifiers. Pressing Delete on a connector clears the parameter's input,
 * but only while the parameter is still mapped to this connector's result.
 */
using System;
using Galrilin.Phoenix.Core.Diagramming;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    [Serializable]
    public class ExecutableConnector : ExecutableConnectorBase
    {
        private IExecutableComponentId parameterId;
        private IExecutableComponentId resultId;

        public ExecutableConnector() {}

        public ExecutableConnector(IExecutableComponentId parameterId, IExecutableComponentId resultId)
        {
            this.parameterId = parameterId;
            this.resultId = resultId;
        }

        protected ExecutableConnector(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public IExecutableComponentId ParameterId
        {
            get { return parameterId; }
        }

        public IExecutableComponentId ResultId
        {
            get { return resultId; }
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj != null && obj is ExecutableConnector)
            {
                ExecutableConnector other = obj as ExecutableConnector;
                // Start and end objects are compared by reference, the identifiers through their
                // own Equals.
                result = ((object)other.StartObject == (object)StartObject &&
                        (object)other.EndObject == (object)EndObject &&
                        Object.Equals(other.ParameterId, parameterId) &&
                        Object.Equals(other.ResultId, resultId));
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Missing parts contribute zero, so connectors with null ends or identifiers still
            // produce a hash.
            return (
                (StartObject != null ? StartObject.GetHashCode() : 0) ^
                (EndObject != null ? EndObject.GetHashCode() : 0) ^
                (parameterId != null ? parameterId.GetHashCode() : 0) ^
                (resultId != null ? resultId.GetHashCode() : 0));
        }

        protected override bool DrawNullObjects
        {
            get
            {
                return true;
            }
        }

        public override bool HandleKeyDown(Keys keyCode, Keys modifier)
        {
            bool fHandled = base.HandleKeyDown(keyCode, modifier);

            // Only an unmodified Delete on a connector with a parameter identifier is handled
            // here, after the base has had its turn.
            if (parameterId != null
                && keyCode == Keys.Delete
                && modifier == Keys.None)
            {
                // Validate that we are the actual mapped result on the mapped parameter.
                var parameter = (parameterId as IParameterId).GetParameter();
                // The comparison is by reference: the input is cleared only if the parameter's
                // mapped result identifier is this very instance, so deleting a connector leaves
                // any other mapping alone.
                if ((object)parameter.MappedResultId == (object)resultId)
                {
                    parameter.InputObject = null;
                    fHandled = true;
                }
            }

            return fHandled;
        }      
    }
}
