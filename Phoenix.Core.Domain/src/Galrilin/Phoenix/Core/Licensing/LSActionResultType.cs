namespace Galrilin.Phoenix.Core.Licensing
{
	using System;

	/// <summary>
	/// The available license types in Phoenix. Licenses may be combined
	/// with possible combination types. E.g. Floating | Commuter.
	/// </summary>
	[Flags]
	public enum LicenseType
	{
		/// <summary>
		/// The values are single bit powers of two, so they can be combined under the Flags
		/// attribute. For example, Floating | Commuter gives 6. Any new value must use the next
		/// unused bit, which is 64.
		/// </summary>
		Local = 1,
		Floating = 2,
		Commuter = 4,
		Redundant = 8,
		TimeTamperEnabled = 16,
		GraceEnabled = 32
	}

	/// <summary>
	/// Result codes for license request and release actions. Ok is zero, and every other value
	/// marks a warning, an error or a replacement.
	/// </summary>
	public enum LSActionResultType
	{
		Ok = 0,
		RequestPrereqNotMet = 1,
		ReleasePrereqNotMet = 2,
		LicenseDuplicationWarning = 3,
		LicenseDuplicationError = 4,
		AlreadyAcquired = 5,
		NotAcquired = 6,
		NotCommuterLicense = 7,
		NoCommuterLocalPrereqWarning = 8,
		NoCommuterLocalPrereqError = 9,
		GeneralLicenseManagerError = 10,
		/// <summary>
		/// The new license replaced an earlier license. The caller may need to release the earlier
		/// one or tell the user about it.
		/// </summary>
		ReplacedLicense = 11
	}
}
