using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    /// <summary>
    /// Identifies a registered project object by id, full name, type and class type, with an
    /// optional project root.
    /// </summary>
    [Serializable]
    public class ProjectRegisteredObjectInfo : SerializableObject
    {
        private Guid objectId;
        private string objectFullName;
        private string objectType;
        private string objectClassType;
        private ProjectRootObject parent;


        public ProjectRegisteredObjectInfo(Guid objectId, string objectFullName, string objectType, string objectClassType)
        {
            this.objectId = objectId;
            this.objectFullName = objectFullName;
            this.objectType = objectType;
            this.objectClassType = objectClassType;
        }
            
        /// <summary>
        /// The copy leaves out parent, so a copy cannot resolve its class type.
        /// </summary>
        public ProjectRegisteredObjectInfo(ProjectRegisteredObjectInfo info)
        {
            objectId = info.objectId;
            objectFullName = info.objectFullName;
            objectType = info.objectType;
            objectClassType = info.objectClassType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectRegisteredObjectInfo"/> class.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <param name="objectFullName">Full name of the object.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectClassType">Type of the object class.</param>
        /// <param name="projectParent">The project parent.</param>
        public ProjectRegisteredObjectInfo(Guid objectId, string objectFullName, string objectType, string objectClassType, ProjectRootObject projectParent)
            : this(objectId, objectFullName, objectType, objectClassType)
        {
            parent = projectParent;
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected ProjectRegisteredObjectInfo(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Gets or sets the object id.
        /// </summary>
        /// <value>The object id.</value>
        public Guid ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        /// <summary>
        /// Gets or sets the object full name.
        /// </summary>
        /// <value>The full name of the object.</value>
        public string ObjectFullName
        {
            get { return objectFullName; }
            set { objectFullName = value; }
        }

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public string ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public ProjectRootObject Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Gets or sets the type of the object class.
        /// </summary>
        /// <value>The type of the object class.</value>
        public string ObjectClassType
        {
            get
            {
                // A class type without a comma lacks an assembly name; it is rebuilt from the live
                // object. That needs parent to be set and the object to exist.
                if (objectClassType.IndexOf(",") == -1)
                {
                    resetObjectClassType();
                }
                return objectClassType;
            }
            set { objectClassType = value; }
        }

        /// <summary>
        /// Resets the type of the object class.
        /// </summary>
        private void resetObjectClassType()
        {
            IObject realObject = parent.GetObjectById(objectId);
            // Builds a name of the form "Full.Type, AssemblyName", so the comma check above passes
            // on later reads.
            objectClassType = Assembly.CreateQualifiedName(realObject.GetType().Assembly.GetName().Name, realObject.GetType().FullName);
            // Saves the project, so reading this property can write the project to storage.
            parent.Save();
        }

    }
}
