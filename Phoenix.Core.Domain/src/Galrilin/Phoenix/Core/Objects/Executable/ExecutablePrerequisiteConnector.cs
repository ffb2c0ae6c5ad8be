using System;
using System.Drawing;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Diagramming;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// A connector for prerequisites that should have a unique color compared to the connector for children.
	/// </summary>
	[Serializable]
	public class ExecutablePrerequisiteConnector : ExecutableConnectorBase
	{
		private ObjectIdentifier prerequisiteId;
		/// <summary>
		/// The id of the prerequisite
		/// </summary>
		public ObjectIdentifier PrerequisiteId
		{
			get
			{
				return prerequisiteId;
			}
		}

		private ObjectIdentifier dependentId;
		/// <summary>
		/// The id of the dependent
		/// </summary>
		public ObjectIdentifier DependentId
		{
			get
			{
				return dependentId;
			}
		}

		/// <summary>
		/// Default constructor for serialization.
		/// </summary>
		public ExecutablePrerequisiteConnector()
			: base()
		{
		}


		/// <summary>
		/// Initializes an instance of a ExecutablePrerequisiteConnector.
		/// </summary>
		/// <param name="prerequisiteId">The prerequisite id.</param>
		/// <param name="dependentId">The dependent id.</param>
		public ExecutablePrerequisiteConnector(ObjectIdentifier prerequisiteId, ObjectIdentifier dependentId)
			: base()
		{
			this.prerequisiteId = prerequisiteId;
			this.dependentId = dependentId;
		}

		/// <summary>
		/// Initializes a new instance of the class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the class being deserialized.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
		protected ExecutablePrerequisiteConnector(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}


		/// <summary>
		/// True if two objects represent the same connection.
		/// </summary>
		/// <param name="obj">The other object.</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			bool isEqual = false;

			// Equality covers both endpoints and both ids; GetHashCode uses the same four members
			// to stay consistent.
			if (obj != null && obj is ExecutablePrerequisiteConnector)
			{
				ExecutablePrerequisiteConnector other = obj as ExecutablePrerequisiteConnector;

				isEqual = other.StartObject == StartObject &&
					  other.EndObject == EndObject &&
					  Object.Equals(other.PrerequisiteId, prerequisiteId) &&
					  Object.Equals(other.DependentId, dependentId);
			}

			return isEqual;
		}

		/// <summary>
		/// Gets the hash code for the connector.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// XOR of member hashes; null members contribute 0.
			return
				(StartObject != null ? StartObject.GetHashCode() : 0) ^
				(EndObject != null ? EndObject.GetHashCode() : 0) ^
				(prerequisiteId != null ? prerequisiteId.GetHashCode() : 0) ^
				(dependentId != null ? dependentId.GetHashCode() : 0);
		}

        /// <summary>Retrieves the color that should be used when drawing a horizontal line</summary>
		/// <returns>Color</returns>		
		protected override Color GetHorizontalPenColor()
		{
			// Turquoise+
			return Color.FromArgb(22, 170, 109);
		}

		/// <summary>Retrieves the color that should be used when drawing a vertical line</summary>
		/// <returns>Color</returns>
		protected override Color GetVerticalPenColor()
		{
			// Turquoise-
			return Color.FromArgb(15, 118, 79);
		}
	}
}
