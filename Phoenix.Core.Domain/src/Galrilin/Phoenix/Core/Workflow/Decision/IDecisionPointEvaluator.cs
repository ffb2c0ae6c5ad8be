/*
 * Evaluates a decision point into the given result object and returns an object.
 */
namespace Galrilin.Phoenix.Core.Workflow.Decision
{
  public interface IDecisionPointEvaluator
  {
    object PerformEvaluation(IDecisionPoint decisionPoint, IDecisionPointResult evaluationResult);
  }
}
