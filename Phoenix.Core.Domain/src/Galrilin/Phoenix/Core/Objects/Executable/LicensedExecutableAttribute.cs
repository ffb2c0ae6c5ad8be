using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Specifies licensing criteria including feature and type for executables.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class LicensedExecutableAttribute : Attribute
	{
		/// <summary>
		/// Feature ids map to bits counted from the most significant bit of a 64-bit code.
		/// </summary>
		private byte featureId;

		/// <summary>
		/// Initializes a new instance of the <see cref="LicensedExecutableAttribute"/> class.
		/// </summary>
		/// <param name="featureId">The feature id.</param>
		public LicensedExecutableAttribute(byte featureId)
			: base()
		{
			this.featureId = featureId;
		}	
		
		/// <summary>
		/// License code corresponding to the feature id.
		/// </summary>
		public ulong LicenseCode { get { return Convert.ToUInt64(Math.Pow(2, 63 - featureId)); } }
	}
}
