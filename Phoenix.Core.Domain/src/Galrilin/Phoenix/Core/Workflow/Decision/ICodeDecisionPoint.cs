/*
 * Decision point whose logic is written as code. Code holds the source, Language its language, and
 * RequiredNamespaces the namespaces it needs. It repeats the base interfaces of IDecisionPoint, so
 * it adds only these three members.
 */
#region

using System.Collections.Generic;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Workflow.Decision
{
  public interface ICodeDecisionPoint
    : IDecisionPoint,
      IExecutable,
      IHelpInfoProvider,
      ITaskListProvider,
      IDiagrammableObject,
      IDiagramInformationProvider
  {
    string Code { get; set; }
    IList<string> RequiredNamespaces { get; }
    CodeLanguageType Language { get; set; }
  }
}
