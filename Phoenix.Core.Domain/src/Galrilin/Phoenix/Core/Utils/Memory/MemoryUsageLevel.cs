/*
 * Three memory usage levels valued 0 to 2; Normal is the default value.
 */
namespace Galrilin.Phoenix.Core.Utils.Memory
{
	public enum MemoryUsageLevel
	{
		Normal = 0,
		Warning = 1,
		Critical = 2
	}
}
