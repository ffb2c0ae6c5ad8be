/*
 * Orders workflow steps by where they are drawn on the diagram. Each step's identifier, without
 * its version, is looked up in the workflow's diagram information, and the two client rectangles
 * are compared with a RectangleComparer. Steps that have no diagram object sort before placed
 * steps, and a step with no identifier throws.
 */
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Workflow
{
    /// <summary>
    /// Orders steps weith respect to the display position.
    /// </summary>
    internal class StepPositionComparer : IComparer<IExecutable>
    {
        private IWorkflow workflow;
        private RectangleComparer rectangleComparer;

        public StepPositionComparer(IWorkflow workflow)
        {
            this.workflow = workflow;
            rectangleComparer = new RectangleComparer();
        }

        public int Compare(IExecutable step1, IExecutable step2)
        {
            int result;

            // Identifiers without versions are the diagram lookup keys, so a null identifier
            // cannot be placed and stops the comparison.
            ObjectIdentifier objectId1 = step1.GetObjectIdentifierWithoutVersion();
            ObjectIdentifier objectId2 = step2.GetObjectIdentifierWithoutVersion();

            if (objectId1 == null || objectId2 == null)
            {
                // Only one identifier is named in the message: when both are null, it reports
                // objectId1.
                string parameterName;
                if (objectId1 == null)
                {
                    parameterName = "objectId1";
                }
                else
                {
                    parameterName = "objectId2";
                }


                throw new LocalizableException(
                    ResourceStringHelper.GetWorkflowResourceString("object.id.is.null", parameterName));
            }

            DiagramObject diagramObject1 = workflow.WorkflowDiagramInformation.GetDiagramObjectForTag(objectId1);
            DiagramObject diagramObject2 = workflow.WorkflowDiagramInformation.GetDiagramObjectForTag(objectId2);

            // A step missing from the diagram sorts before one that has a position, so
            // Compare(unplaced, placed) gives -1 and the reverse gives 1. This keeps the order
            // consistent for sorting.
            if (diagramObject1 == null || diagramObject2 == null)
            {
                if ((diagramObject1 == null) && (diagramObject2 == null))
                {
                    result = 0;
                }
                else if (diagramObject1 == null)
                {
                    result = -1;
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                result = rectangleComparer.Compare(diagramObject1.ClientRectangle, diagramObject2.ClientRectangle);
            }

            return result;
        }
    }
}
