using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Holds information related to the initiation of the drag for a prerequisite.
	/// </summary>
	[Serializable]
	public class PrerequisiteDragInformation
	{
		/// <summary>
		/// Carries only the identifier, so the drag payload stays serializable.
		/// </summary>
		private ObjectIdentifier prerequisite;

		/// <summary>
		/// Initializes a new instance of the <see cref="PrerequisiteDragInformation"/> class.
		/// </summary>
		/// <param name="prerequisite">The prerequisite.</param>
		public PrerequisiteDragInformation(ObjectIdentifier prerequisite)
		{
			this.prerequisite = prerequisite;
		}

		/// <summary>
		/// The prerequiste being dragged
		/// </summary>
		public ObjectIdentifier Prerequisite
		{
			get
			{
				return prerequisite;
			}
		}
	}
}
