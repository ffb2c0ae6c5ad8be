using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Jobs;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    /// <summary>
    /// Carries the work a merge must apply: registration changes, objects to update, executables to
    /// unlock and the resulting job.
    /// </summary>
    [Serializable]
    public class MergeInstructions : SerializableObject
    {
        private List<ObjectTrackingLogEntry> objectRegistrationUpdates;
        private List<Guid> objIdsToUpdate;
        private List<Guid> executablesToUnlock;
        private IJob resultJob;

        public MergeInstructions()
        {
            // The lists start empty, so callers can add to them without a null check.
            objectRegistrationUpdates = new List<ObjectTrackingLogEntry>();
            objIdsToUpdate = new List<Guid>();
            executablesToUnlock = new List<Guid>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MergeInstructions"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected MergeInstructions(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Gets the object registration updates.
        /// </summary>
        /// <value>The object registration updates.</value>
        public List<ObjectTrackingLogEntry> ObjectRegistrationUpdates
        {
            // Returns the live list, so callers change this instance's contents directly.
            get { return objectRegistrationUpdates; }
        }

        /// <summary>
        /// Gets the obj ids to update.
        /// </summary>
        /// <value>The obj ids to update.</value>
        public List<Guid> ObjIdsToUpdate
        {
            get { return objIdsToUpdate; }
        }

        /// <summary>
        /// Gets the executables to unlock.
        /// </summary>
        /// <value>The executables to unlock.</value>
        public List<Guid> ExecutablesToUnlock
        {
            get { return executablesToUnlock; }
        }

        /// <summary>
        /// Gets or sets the result job.
        /// </summary>
        /// <value>The result job.</value>
        public IJob ResultJob
        {
            get { return resultJob; }
            // Stores an update copy of the job made by AsUpdateCopy, not the job passed in; null
            // clears the value.
            set { resultJob = value == null ? null : value.AsUpdateCopy(); }
        }
    }
}
