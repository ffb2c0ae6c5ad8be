/*
 * An insertion definition ties one executable to a list of insertion points. Each point places an
 * IResult, optionally with a ResultGroup, at an integer Index. Definitions create their points
 * through the CreateInsertionPoint overloads.
 */
namespace Galrilin.Phoenix.Core.Workflow.Merge
{
  #region

  using System.Collections.Generic;
  using Galrilin.Phoenix.Core.Objects;
  using Galrilin.Phoenix.Core.Objects.Executable;

  #endregion

  public interface IMergeInsertionDefinition : IModifiable
  {
    IExecutable Executable { get; }
    IList<IMergeInsertionPoint> InsertionPoints { get; }
    IMergeInsertionPoint CreateInsertionPoint(IResult result, int index);
    IMergeInsertionPoint CreateInsertionPoint(IResult result, ResultGroup resultGroup, int index);
  }

  public interface IMergeInsertionPoint : IModifiable
  {
    IExecutable Executable { get; }
    IResult Result { get; set; }
    ResultGroup ResultGroup { get; set; }
    int Index { get; set; }
  }
}
