using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Class to hold simple information about a source column and a destination column
	/// to ensure that a source column is not used with another parameter. 
	/// This is the weakest link in the design...the concept of a "destination column" should perhaps not be
	/// available in the IMappingContext. However, a callback that distinguishes between source and destination 
	/// columns (parent-child relationships) might do the trick.
	/// </summary>
	/// <seealso cref="System.Object"/>
	/// <seealso cref="System.ICloneable"/>
	/// <seealso cref="System.Runtime.Serialization.ISerializable"/>
	[Serializable]
	internal class ContextMappingInformation : SerializableObject
	{
		/// <summary>
		/// Together with mappingContext this makes up the identity used by Equals and GetHashCode.
		/// </summary>
		private IDatasourceParameterId parameterId;
		private IMappingContext mappingContext;

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMappingInformation"/> class.
		/// </summary>
		/// <param name="parameterId">The identifier of the mapped parameter.</param>
		/// <param name="mappingContext">The source column the parameter is mapped to.</param>
		public ContextMappingInformation(IDatasourceParameterId parameterId, IMappingContext mappingContext)
		{
			this.parameterId = parameterId;
			this.mappingContext = mappingContext;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMappingInformation"/> class.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected ContextMappingInformation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Gets  the intrinsic identifier of the parameter to which a source column is mapped.
		/// </summary>
		public IDatasourceParameterId ParameterId
		{
			get { return parameterId; }
		}

		/// <summary>
		/// Gets the source column to which a parameter is mapped.
		/// </summary>
		public IMappingContext MappingContext
		{
			get { return mappingContext; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		public override bool Equals(object obj)
		{
		    var eq = false;
			if (obj is ContextMappingInformation)
			{
				var cmi = obj as ContextMappingInformation;
				// Static Equals lets both sides be null: two nulls match, one null does not.
				eq = Equals(parameterId, cmi.ParameterId) && Equals(mappingContext, cmi.MappingContext);
			}
			return eq;
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// XOR is symmetric, so swapping the two hashes gives the same code; throws if either
			// value is null.
			return MappingContext.GetHashCode() ^ parameterId.GetHashCode();
		}
	}
}
