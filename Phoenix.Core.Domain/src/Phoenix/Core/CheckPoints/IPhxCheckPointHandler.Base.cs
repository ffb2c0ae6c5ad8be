namespace Phoenix.Core.CheckPoints;

/// <summary>
/// A checkpoint handler whatever its operation and result types.
/// </summary>
public interface IPhxCheckPointHandler
{
}
