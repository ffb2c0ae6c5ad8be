using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// This tells DAL that field should not be traked and it will not be updated when referred key has been changed
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
	public class DoNotRekeyAttribute : Attribute
	{
		/// <summary>
		/// The parameterless constructor leaves this true, so an attribute applied without
		/// arguments reports itself as the default.
		/// </summary>
		private bool isDerived = true;

		public DoNotRekeyAttribute()
		{
		}
        
		public DoNotRekeyAttribute(bool isDerived)
		{
            this.isDerived = isDerived;
		}
	
	
		/// <summary>
		/// Returns the constructor flag, so DoNotRekey(false) is the only form that reports as
		/// non-default.
		/// </summary>
		public override bool IsDefaultAttribute()
		{
			return isDerived;
		}
	}
}
