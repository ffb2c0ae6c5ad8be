/*
 * Adds a single double parameter to a parameter transformation: its value takes part in Equals,
 * DoReset returns it to 0, and GetTransformationRestriction can null out rows based on it.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Transformation
{
	[Serializable]
	public abstract class NumericParameterTransformationBase : ParameterTransformationBase, INumericParameterTransformation
	{
		#region Fields (1) 

		private double numericParameter;

		#endregion Fields 

		#region Constructors (2) 

		public NumericParameterTransformationBase()
		{
		}

		protected NumericParameterTransformationBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion Constructors 

		#region Methods (7) 

		#region Public Methods (2) 

		public override bool Equals(object obj)
		{
			if (base.Equals(obj) && obj is INumericParameterTransformation)
			{
				// Compared with double.Equals, so two NaN parameters count as equal.
				return ((INumericParameterTransformation) obj).NumericParameter.Equals(NumericParameter);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#endregion Public Methods 

		#region Protected Methods (2) 

		protected override void DoReset()
		{
			numericParameter = 0;
		}

		protected override ResourceString GetParameterName()
		{
			return ResourceStringHelper.GetTransformationResourceString("numeric.parameter.name");
		}

		#endregion Protected Methods 

		#region Private Methods (3)

		protected override bool GetTransformationRestriction(IRow sourceRow, double sourceValue)
		{
			// The parameter is the same for every row, so a parameter of 0 with
			// AllowZeroNumericParameter false makes every row of the new column DBNull.
			if (base.GetTransformationRestriction(sourceRow, sourceValue) ||
			    (numericParameter == 0 && !AllowZeroNumericParameter) ||
			    (numericParameter < 0 && !AllowNegativeNumericParameter))
			{
				return true;
			}

			return false;
		}
		
		#endregion Private Methods 

		#endregion Methods

		public double NumericParameter
		{
			get { return numericParameter; }
			set
			{
				// An unchanged value does not set Modified; since NaN != NaN, assigning NaN always
				// does.
				if (value != numericParameter)
				{
					numericParameter = value;
					Modified = true;
				}
			}
		}

		public virtual bool AllowZeroNumericParameter
		{
			get { return true; }
		}

		public virtual bool AllowNegativeNumericParameter
		{
			get { return true; }
		}
	}
}
