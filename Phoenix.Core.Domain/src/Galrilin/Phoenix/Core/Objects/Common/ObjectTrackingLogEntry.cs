using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    /// <summary>
    /// Records one registration added to or removed from the project, for replay during a merge.
    /// </summary>
    [Serializable]
    public class ObjectTrackingLogEntry : SerializableObject
    {
        private ProjectRegisteredObjectInfo objectInfo;
        private AddRemoveAction action;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectTrackingLogEntry"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="action">The action.</param>
        public ObjectTrackingLogEntry(ProjectRegisteredObjectInfo info, AddRemoveAction action)
        {
            // Takes a copy of the info, so later edits to the caller's object do not change this
            // log entry. The copy has no parent.
            this.objectInfo = new ProjectRegisteredObjectInfo(info);
            this.action = action;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectTrackingLogEntry"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected ObjectTrackingLogEntry(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Gets the object info.
        /// </summary>
        /// <value>The object info.</value>
        public ProjectRegisteredObjectInfo ObjectInfo
        {
            get { return objectInfo; }
        }

        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>The action.</value>
        public AddRemoveAction Action
        {
            get { return action; }
        }
    }
}
