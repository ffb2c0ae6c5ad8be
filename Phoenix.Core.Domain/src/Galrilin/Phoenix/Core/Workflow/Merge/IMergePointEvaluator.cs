/*
 * Evaluates a merge point and writes the outcome into the given result instead of returning it.
 */
#region

#endregion

namespace Galrilin.Phoenix.Core.Workflow.Merge
{
  public interface IMergePointEvaluator
  {
    void PerformEvaluation(IMergePoint mergePoint, IMergePointResult evaluationResult);
  }
}
