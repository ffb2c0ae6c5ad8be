/*
 * Pairs an executable's Guid with its ExecutionState as a serializable, read-only snapshot; both
 * values are fixed by the public constructor and exposed only through getters.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Jobs
{
    /// <summary>
    /// Summary description for ExecutableStatus.
    /// </summary>
    [Serializable]
    public class ExecutableStatus : SerializableObject
    {
        private Guid executableId;
        private ExecutionState status;

        public ExecutableStatus(Guid executableId, ExecutionState status)
        {
            this.executableId = executableId;
            this.status = status;
        }

        /// <summary>
        /// This constructor itself reads nothing from info.
        /// </summary>
        protected ExecutableStatus(SerializationInfo info, StreamingContext context)
        {
        }

        public Guid ExecutableId
        {
            get { return executableId; }
        }

        public ExecutionState Status
        {
            get { return status; }
        }
    }
}
