/*
 * Adds a parameter name to transformations. It is fetched from the subclass's GetParameterName on
 * first read and cached in a non-serialized field, so it is fetched again after deserialization.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Transformation
{
	[Serializable]
	public abstract class ParameterTransformationBase : TransformationBase, IParameterTransformation
	{
		#region Fields (1) 

		[NonSerialized] private ResourceString parameterName;

		#endregion Fields 

		#region Methods (7) 

		#region Public Methods (2) 

		public override bool Equals(object obj)
		{
			// On top of base equality, both parameter names must render to the same string.
			return base.Equals(obj) && obj is IParameterTransformation && 
				((IParameterTransformation) obj).ParameterName.ToString().Equals(ParameterName.ToString());
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#endregion Public Methods 

		#region Protected Methods (2) 

		protected abstract ResourceString GetParameterName();

		#endregion Protected Methods 

		#endregion Methods
		public ParameterTransformationBase()
		{
		}

		protected ParameterTransformationBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public ResourceString ParameterName
		{
			get
			{
				// A null from GetParameterName is not cached and is requested again on the next
				// read.
				if (parameterName == null)
				{
					parameterName = GetParameterName();
				}
				return parameterName;
			}
		}
	}
}
