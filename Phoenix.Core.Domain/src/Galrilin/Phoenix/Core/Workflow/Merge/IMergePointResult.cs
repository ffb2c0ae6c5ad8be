/*
 * Outcome of evaluating a merge point: a ResultDefinition, or a failure recorded through Fail with
 * a message, an exception or both.
 */
#region

using System;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Workflow.Merge
{
  public interface IMergePointResult
  {
    IMergeInsertionDefinition ResultDefinition { get; }
    Exception Exception { get; }
    ResourceString ErrorMessage { get; }
    void Fail(ResourceString errorMessage);
    void Fail(Exception exception);
    void Fail(ResourceString errorMessage, Exception exception);
    bool Successful { get; }
  }
}
