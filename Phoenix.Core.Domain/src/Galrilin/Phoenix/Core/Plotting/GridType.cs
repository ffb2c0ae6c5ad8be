/*
 * Chooses major or minor grid lines, with Major as the zero value.
 */
namespace Galrilin.Phoenix.Core.Plotting
{
  public enum GridType
  {
    Major,
    Minor,
  }
}
