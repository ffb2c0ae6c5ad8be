/*
 * Names a job's outcome: None, Successful, Failed, Cancelled or AssemblyVersionMismatch.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public enum JobResultType
	{
		None,
		Successful,
		Failed,
		Cancelled,
		AssemblyVersionMismatch
	}
}
