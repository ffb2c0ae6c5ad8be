/*
 * Names the two process types a job can report: JMS or RPS.
 */
#region Namespaces
#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public enum JobProcessType
	{
		JMS,
		RPS,
	}
}
