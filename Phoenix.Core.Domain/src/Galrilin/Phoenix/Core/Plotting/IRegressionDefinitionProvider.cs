/*
 * Exposes the regression settings held by an object.
 */
namespace Galrilin.Phoenix.Core.Plotting
{
	public interface IRegressionDefinitionProvider
	{
		IRegressionDefinition RegressionDefinition { get; }

	}
}
