/*
 * Builds one multi-line text report of a workflow and its execution threads, and sends it as a
 * single debug log message. LogWorkflowInformation writes a banner and the workflow's own property
 * block, then one line per thread showing its steps chained by arrows. It then writes a property
 * block for every step it met along the way. Each property block appends the step's prerequisites,
 * resolved to full names through the object browser service, and its datasource and group
 * parameters. All helpers append to the same StringBuilder, and nothing is logged until the whole
 * text is built.
 */
namespace Galrilin.Phoenix.Core.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Galrilin.Phoenix.Core.Logging;
    using Galrilin.Phoenix.Core.Objects;
    using Galrilin.Phoenix.Core.Objects.Executable;
    using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
    using Galrilin.Phoenix.Core.Services;

    internal class WorkflowLogger
    {
        #region Constructors and Destructors

        public WorkflowLogger()
        {
        }

        #endregion

        #region Methods

        public void LogWorkflowInformation(IWorkflow workflow, IList<WorkflowThread> executionPath)
        {
            // Every section goes into this one builder, which is passed down to the helpers so
            // that the report reaches the log as one Debug entry.
            StringBuilder message = new StringBuilder();

            string stepMessage = string.Format("Starting workflow: {0}", workflow.FullName);
            message.Append("\r\n\r\n");
            // The rule above and below the title is exactly as wide as the title text: a workflow
            // named "A.B" gives "Starting workflow: A.B", which is 22 characters, so the rule is
            // 22 '=' characters.
            message.Append('=', stepMessage.Length);
            message.AppendFormat("\r\n{0}\r\n", stepMessage);
            message.Append('=', stepMessage.Length);
            message.Append("\r\n");
            // The workflow itself gets the same property block as each step, placed before the
            // thread listing.
            this.logExecutableProperties(workflow, message);

            stepMessage = string.Format("Execution Flow:  {0} Threads", executionPath.Count);
            message.AppendFormat("\t{0}\r\n\t", stepMessage);
            message.Append('-', stepMessage.Length);
            message.Append("\r\n");

            // Steps are collected in thread order. A step that appears in two threads is added
            // twice, so its property block is written twice.
            List<IExecutable> steps = new List<IExecutable>();
            for (int i = 0; i < executionPath.Count; i++)
            {
                // Thread numbers are zero-based list positions.
                message.AppendFormat("\t\tThread: {0}\t\t", i);
                WorkflowThread thread = executionPath[i];
                for (int j = 0; j < thread.Steps.Count; j++)
                {
                    IExecutable step = thread.Steps[j];
                    steps.Add(step);
                    if (j == 0)
                    {
                        // Indentation by the thread's Level is added only before the first step,
                        // so the whole chain shifts right as a unit.
                        message.Append('\t', thread.Level);
                    }

                    // Steps A, B, C render as "A ---> B ---> C" followed by a line break. Only the
                    // last step ends the line, so a thread with no steps leaves its "Thread: n"
                    // prefix without a line break.
                    if (j != thread.Steps.Count - 1)
                    {
                        message.AppendFormat("{0} ---> ", step.Name);
                    }
                    else
                    {
                        message.AppendFormat("{0}", step.Name);
                        message.Append("\r\n");
                    }
                }
            }

            message.Append("\r\n");
            for (int i = 0; i < steps.Count; i++)
            {
                this.logExecutableProperties(steps[i], message);
            }

            message.Append("\r\n\r\n");
            LoggingServiceProxy.Debug(message.ToString());
        }

        private void logExecutableProperties(IExecutable step, StringBuilder message)
        {
            message.AppendFormat("\t------------------------------\r\n");
            string stepMessage = string.Format("Properties for {0}", step.FullName);
            message.AppendFormat("\t{0}\r\n\t", stepMessage);
            message.Append('-', stepMessage.Length);

            /* DevNote
             * See ISSUE-024858 - .Network causes the FullName to be populated and that forces type resolution.  
             * To avoid that, we're getting the type name from the actual type (i.e. step.GetType().FullName) and no longer using step.CreatorName
             * 
             * Also, see the Logger in the logExecutablePrerequisites method. That one uses step.PrerequisiteStepIds, which does not force resolution.
             */

            message.Append("\r\n");
            message.AppendFormat("\t\tDataType:               {0}\r\n", step.GetType().FullName);
            message.AppendFormat("\t\tHasExecuted:            {0}\r\n", step.HasExecuted);
            message.AppendFormat("\t\tIsInitialWorkflowStep:  {0}\r\n", step.IsInitialWorkflowStep);
            message.AppendFormat("\t\tIsLeafWorkflowStep:     {0}\r\n", step.IsLeafWorkflowStep);
            message.AppendFormat("\t\tResultsOutOfDate:       {0}\r\n", step.ResultsOutOfDate);
            message.Append("\r\n\r\n");
            // Prerequisites come before parameters, and each section ends with its own blank line.
            this.logExecutablePrerequisites(step, message);

            this.logExecutableParameters(step, message);
            message.Append("\r\n");
        }

        private void logExecutablePrerequisites(IExecutable step, StringBuilder message)
        {
            string stepMessage = string.Format("Prerequisites: {0}", step.PrerequisiteStepIds.Count);
            message.AppendFormat("\t\t{0}\r\n\t\t", stepMessage);
            message.Append('-', stepMessage.Length);
            message.Append("\r\n");
            if (step.PrerequisiteStepIds.Count > 0)
            {
                for (int i = 0; i < step.PrerequisiteStepIds.Count; i++)
                {
                    Guid prerequisiteId = step.PrerequisiteStepIds[i];
                    // Each stored id is resolved to its object only to print that object's
                    // FullName.
                    IObject tempObject = ServiceManager.ObjectBrowserService.GetObject(prerequisiteId);
                    message.AppendFormat("\t\t\t{0}\r\n", tempObject.FullName);
                }
            }
            else
            {
                message.Append("\t\t\tNone\r\n");
            }

            message.Append("\r\n");
        }

        private void logExecutableParameters(IExecutable step, StringBuilder message)
        {
            string stepMessage = string.Format("Datasource Parameters: {0}", step.DatasourceParameters.Count);
            message.AppendFormat("\t\t{0}\r\n\t\t", stepMessage);
            message.Append('-', stepMessage.Length);
            message.Append("\r\n");
            if (step.DatasourceParameters.Count > 0)
            {
                for (int i = 0; i < step.DatasourceParameters.Count; i++)
                {
                    this.logParameterDetails(step.DatasourceParameters[i], message, i);
                }
            }
            else
            {
                message.AppendFormat("\t\t\tNone\r\n");
            }

            // Group sections are written only when the step has at least one group. A group that
            // exists but is empty still gets its header followed by "None".
            if (step.ParameterGroups.Count > 0)
            {
                message.Append("\r\n");
                foreach (ParameterGroup group in step.ParameterGroups)
                {
                    stepMessage = string.Format("{0} Parameters: {1}", group.Caption, group.Count);
                    message.AppendFormat("\t\t{0}\r\n\t\t", stepMessage);
                    message.Append('-', stepMessage.Length);
                    message.Append("\r\n");
                    if (group.Count > 0)
                    {
                        for (int i = 0; i < group.Count; i++)
                        {
                            this.logParameterDetails(group[i], message, i);
                        }
                    }
                    else
                    {
                        message.AppendFormat("\t\t\tNone\r\n");
                    }
                }
            }

            message.Append("\r\n");
        }

        /// <summary>
        /// index is the position within its own list, so numbering restarts at 0 for the datasource
        /// parameters and for each group.
        /// </summary>
        private void logParameterDetails(IParameter parameter, StringBuilder message, int index)
        {
            // An exception while reading a parameter is logged as an error and swallowed, so one
            // bad parameter does not stop the report. Lines already appended for that parameter
            // stay in the message, and its trailing blank line is skipped.
            try
            {
                message.AppendFormat("\t\t\t{0}. {1}:\r\n", index, parameter.Name);
                message.AppendFormat("\t\t\t\t- Required:               {0}\r\n", parameter.Required);
                message.AppendFormat("\t\t\t\t- Linked:                 {0}\r\n", parameter.IsLinkedParameter);
                message.AppendFormat("\t\t\t\t- PromoteWhenInternal:    {0}\r\n", parameter.PromoteWhenInternal);
                message.AppendFormat("\t\t\t\t- RequiresUserAction:     {0}\r\n", parameter.RequiresUserAction);
                message.AppendFormat("\t\t\t\t- SupportsInternalSource: {0}\r\n", parameter.SupportsInternalSource);

                if (parameter.InputObject != null)
                {
                    // There are three mapping cases. With an input object and no mapped result, an
                    // internal source prints the short Name and a library object prints the
                    // FullName. With a mapped result, the line prints owner and result names
                    // joined by a dot, for example "Load.Table".
                    if (parameter.MappedResultId == null)
                    {
                        if (parameter.IsMappedToInternalSource)
                        {
                            message.AppendFormat("\t\t\t\t- Is mapped to an internal object named {0}\r\n", (parameter.InputObject as IObject).Name);
                        }
                        else
                        {
                            message.AppendFormat("\t\t\t\t- Is mapped to a library object named {0}\r\n", (parameter.InputObject as IObject).FullName);
                        }
                    }
                    else
                    {
                        message.AppendFormat("\t\t\t\t- Is mapped to the result of an executable. Result full name is {0}.{1}\r\n", parameter.MappedResultId.GetOwner().Name, parameter.MappedResultId.GetResult().Name);
                    }
                }
                else
                {
                    message.Append("\t\t\t\t- Is not mapped\r\n");
                }

                message.Append("\r\n");
            }
            catch (Exception ex)
            {
                LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
            }
        }

        #endregion
    }
}
