/*
 * Orders job priority from Lowest (0) to Highest (4), so larger values mean higher priority.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public enum JobPriorityLevel
	{
		Lowest		= 0,
		Low			= 1,
		Normal		= 2,
		High		= 3,
		Highest		= 4
	}
}
