/*
 * Outcome of evaluating a decision point: the result branches, or a failure. A failure is recorded
 * through one of three Fail overloads taking a message, an exception or both, and Successful
 * reports the outcome.
 */
#region

using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Workflow.Decision
{
  public interface IDecisionPointResult
  {
    IList<IDecisionPointBranch> ResultBranches { get; }
    Exception Exception { get; }
    ResourceString ErrorMessage { get; }
    void Fail(ResourceString errorMessage);
    void Fail(Exception exception);
    void Fail(ResourceString errorMessage, Exception exception);
    bool Successful { get; }
  }
}
