using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Workflow.Merge;

namespace Galrilin.Phoenix.Core.Workflow
{
    ///<summary>
    /// Separate the workflow into individual threads that can be run in parallel
    /// 
    /// A thread in is defined to be a list of linked tasks that has the following characteristics
    /// 1) the tasks must be linked by a) one task must be listed as a prerequisite for the other 
    /// or b) the result of one task must be listed as the source for one of more parameters of another task
    /// 2) each thread can only have one independent task (a thread must have a last step)
    /// 3) each thread cant have more than one lead step (a thread have only begining step)
    /// 3)a thread can have multiple prerequisite steps (we;ll call them leading tasks) as long as they lead into to the same task
    /// 4) each thread can have multiple result tasks (also called independent tasks) as long as they are dependent on the same task
    /// 5) every step must be part of a thread
    /// 6) a minimum of two tasks are required for a thread
    /// 7) Multiple Steps that output thier results into a multiresult datasource are separate steps with the dependent step of the multiresult data source as thier output
    /// </summary>
    internal class WorkflowPathGenerator
    {
        /// <summary>
        /// Workflow whose descendants are the only steps followed forward; per-step workflows are
        /// used for position sorting instead.
        /// </summary>
        private readonly IWorkflow workflow;
        /// <summary>
        /// Maps each step already placed to its thread; a step in this map is never placed twice,
        /// which also stops recursion through includeStep.
        /// </summary>
        private readonly Dictionary<IExecutable, WorkflowThread> executableThreads;
        /// <summary>
        /// Work queue: GeneratePath and processForward loop until includeStep or processForward
        /// removes each entry, so an entry that is never removed would loop forever.
        /// </summary>
        private readonly List<IExecutable> availableSteps;
        private readonly List<WorkflowThread> path;

        /// <summary>
        /// Memo of beginning and ending checks; isBeginningOfThread and isEndOfThread call each
        /// other, and the cache keeps repeated checks from recomputing.
        /// </summary>
        private readonly Dictionary<IExecutable, bool> checkedStepsForBeginning;
        private readonly Dictionary<IExecutable, bool> checkedStepsForEnding;
        /// <summary>
        /// Memo of sorted neighbour lists so each step's links are looked up and sorted once per
        /// GeneratePath call.
        /// </summary>
        private readonly Dictionary<IExecutable, List<IExecutable>> previousSteps;
        private readonly Dictionary<IExecutable, List<IExecutable>> nextSteps;

        public WorkflowPathGenerator(IWorkflow workflow)
        {
            this.workflow = workflow;

            executableThreads = new Dictionary<IExecutable, WorkflowThread>();
            availableSteps = new List<IExecutable>();
            path = new List<WorkflowThread>();
            checkedStepsForBeginning = new Dictionary<IExecutable, bool>();
            checkedStepsForEnding = new Dictionary<IExecutable, bool>();
            previousSteps = new Dictionary<IExecutable, List<IExecutable>>();
            nextSteps = new Dictionary<IExecutable, List<IExecutable>>();
        }

        /// <summary>
        /// Builds the ordered thread list for the given steps. When processToEnd is true, every
        /// step reachable forward from them is also placed. All state is reset first, so one
        /// instance can be reused but not called concurrently.
        /// </summary>
        public List<WorkflowThread> GeneratePath(IExecutable[] steps, bool processToEnd)
        {
            executableThreads.Clear();
            availableSteps.Clear();
            path.Clear();
            checkedStepsForBeginning.Clear();
            checkedStepsForEnding.Clear();
            previousSteps.Clear();
            nextSteps.Clear();

            //add in all the steps to be processed
            availableSteps.AddRange(steps);
            //process every step which is added to available steps
            while (availableSteps.Count > 0)
            {
                // includeStep removes the step from the queue; steps it reaches through earlier
                // links are removed as well, so the queue shrinks by at least one each pass.
                includeStep(availableSteps[0]);
            }

            //now process forward if desired
            if (processToEnd)
            {
                //add in all the steps to be processed
                availableSteps.AddRange(steps);
                //process every step which is added to available steps
                while (availableSteps.Count > 0)
                {
                    // The queue is empty after the first loop, so refilling it lets every original
                    // step also be the start of a forward walk.
                    processForward(availableSteps[0]);
                }
            }

			//use Sort to make sure that we get right order even when we are executing multidest datasource
			//Note:  Observed that WorkflowThread has ThenBy parameters so just a simple sort seems 
            // to work here
            path.Sort();


            // The sort relies on WorkflowThread's own ordering, which is expected to respect merge
            // levels, so required threads come before the threads that depend on them.
            return path;
        }

        /// <summary>
        /// Places the step if needed, then walks its following steps recursively. A following step
        /// that also lists this step as one of its next steps is skipped, which keeps a two-way
        /// link from recursing forever.
        /// </summary>
        private void processForward(IExecutable step)
        {
	        if (ServiceManager.IsLoggingServiceAvailable)
	        {
	        LoggingServiceProxy.Debug("Entering processForward with step " + step.FullName);
	        }

            //if this step is not part of a thread, include it in the path
            if (!executableThreads.ContainsKey(step))
            {
                includeStep(step);
            }

            foreach (IExecutable nextStep in getNextThreadSteps(step))
            {
                //if this step isnt the beginning of the next thread include all the next steps
                //otherwise, the next step will be included when the path creation for the thread
                //is addressed
                if (!getNextThreadSteps(nextStep).Contains(step))
                {
                    processForward(nextStep);
                }
            }

            if (availableSteps.Contains(step))
            {
                availableSteps.Remove(step);
            }
        }

        /// <summary>
        /// Returns the thread for a step, creating it if needed. A thread beginning gets a new
        /// thread whose level is one more than the highest required thread; for example, previous
        /// levels 0 and 2 give level 3. Any other step joins the thread of its single predecessor.
        /// </summary>
        private WorkflowThread includeStep(IExecutable step)
        {
            WorkflowThread currentThread;

            if (executableThreads.ContainsKey(step))
            {
                currentThread = executableThreads[step];
            }
            else
            {
                // Is this step the beginning of the thread?
                if (isBeginningOfThread(step, true))
                {
                    //check the level to see if the step is a merge point
                    int level = 0;
                    currentThread = new WorkflowThread();

                    //find all previous steps in the thread
                    List<IExecutable> prevSteps = getPreviousThreadSteps(step);
                    if (prevSteps.Count != 0)
                    {
                        int maxLevel = 0;
                        bool hasPreviousThread = false;
                        foreach (IExecutable prevStep in prevSteps)
                        {
                            //steps in the same thread must either require execution or be already included
                            if (canProcessStep(prevStep) || (step is IMergePoint))
                            {
                                //found at least one prev thread
                                hasPreviousThread = true;
                                //add the thread connecting this thread to the previous thread
                                WorkflowThread prevThread = executableThreads.ContainsKey(prevStep)
                                                                ? executableThreads[prevStep]
                                                                : includeStep(prevStep);
                                if (prevThread.Level > maxLevel)
                                {
                                    maxLevel = prevThread.Level;
                                }
                                if (!currentThread.RequiredThreads.Contains(prevThread))
                                {
                                    currentThread.RequiredThreads.Add(prevThread);
                                }
                            }
                        }

                        //set the merge level
                        if (hasPreviousThread)
                        {
                            level = maxLevel + 1;
                        }
                    }

                    currentThread.Level = level;
                    // The thread is added to the path before its first step so the step can be
                    // found by findStepThread during later recursion.
                    path.Add(currentThread);
                    currentThread.AddStep(step);
                }
                else
                {
                    //find all previous steps in the thread
                    List<IExecutable> prevSteps = getPreviousThreadSteps(step);
                    // A step that does not begin a thread must have exactly one predecessor to
                    // join; zero or several means the linkage rules were broken.
                    if (prevSteps.Count != 1)
                    {
                        throw new LocalizableException(
                            ResourceStringHelper.GetWorkflowResourceString("unexpected.error.building.path.previous"));
                    }

                    currentThread = executableThreads.ContainsKey(prevSteps[0])
                                        ? executableThreads[prevSteps[0]]
                                        : includeStep(prevSteps[0]);
                    currentThread.AddStep(step);
                }

                // Dictionary.Add throws on a duplicate, so a step reached again through recursion
                // must already have returned at the ContainsKey check above.
                executableThreads.Add(step, currentThread);

                if (availableSteps.Contains(step))
                {
                    availableSteps.Remove(step);
                }
            }

            return currentThread;
        }

        /// <summary>
        /// Find the thread (if any)for an executable.
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        private WorkflowThread findStepThread(IExecutable step)
        {
            WorkflowThread stepThread = null;

            if (step.IsPartOfWorkflow && step.Workflow != null)
            {
                foreach (WorkflowThread thread in path)
                {
                    //if the thread contains the step
                    if (thread.Steps.Contains(step))
                    {
                        stepThread = thread;
                    }

                    if (stepThread != null)
                    {
                        break;
                    }
                }
            }

            return stepThread;
        }

        /// <summary>
        /// A step counts if it will run, has already been placed, or is still waiting in the queue.
        /// </summary>
        private bool canProcessStep(IExecutable step)
        {
            return step.RequiresExecution || findStepThread(step) != null || availableSteps.Contains(step);
        }

        /// <summary>
        /// A step begins a thread if it is a workflow start or has two or more distinct
        /// predecessors. With exactly one predecessor, it also begins one when that predecessor
        /// needs no execution or ends its own thread. checkLastStep false stops the mutual
        /// recursion with isEndOfThread after one hop.
        /// </summary>
        private bool isBeginningOfThread(IExecutable step, bool checkLastStep)
        {
            //see if step has already been checked
            bool isBeginningOfThread;
            if (checkedStepsForBeginning.ContainsKey(step))
            {
                isBeginningOfThread = checkedStepsForBeginning[step];
            }
            else
            {
                //if this is the beginning of the entire workflow it is the beginning of the thread
                if (step.IsInitialWorkflowStep)
                {
                    isBeginningOfThread = true;
                }
                else
                {
                    //find all (unique steps that lead to this step)
                    Dictionary<IExecutable, object> linkedSteps = new Dictionary<IExecutable, object>();

                    isBeginningOfThread = checkLinkageForBeginningOfThread(step, linkedSteps);
                    if (!isBeginningOfThread)
                    {
                        //if there is only one step leading to this step
                        if (linkedSteps.Count == 1)
                        {
                            if (checkLastStep)
                            {
                                //and that previous step leads to only this step
                                IExecutable prevStep = new List<IExecutable>(linkedSteps.Keys)[0];
                                isBeginningOfThread = !prevStep.RequiresExecution || isEndOfThread(prevStep, false);
                            }
                        }
                        else
                        {
                            // Reached when no predecessor was found at all for a step that is not
                            // an initial workflow step.
                            throw new LocalizableException(
                                ResourceStringHelper.GetWorkflowResourceString(
                                    "unexpected.error.finding.beginning.of.thread"));
                        }
                    }
                }

                checkedStepsForBeginning.Add(step, isBeginningOfThread);
            }

            return isBeginningOfThread;
        }

        /// <summary>
        /// See if a step is the end of a workflow thread
        /// </summary>
        /// <param name="step"></param>
        /// <param name="checkLastStep"></param>
        /// <returns></returns>
        private bool isEndOfThread(IExecutable step, bool checkLastStep)
        {
            //see if step has already been checked
            bool isEndOfThread;
            if (checkedStepsForEnding.ContainsKey(step))
            {
                isEndOfThread = checkedStepsForEnding[step];
            }
            else
            {
                //if this is the end of the entire workflow it is the end of the thread
                if (step.IsLeafWorkflowStep)
                {
                    isEndOfThread = true;
                }
                else
                {
                    //find all unique steps this step leads to
                    Dictionary<IExecutable, object> linkedSteps = new Dictionary<IExecutable, object>();

                    isEndOfThread = checkLinkageForEndingOfThread(step, linkedSteps);
                    if (!isEndOfThread)
                    {
                        //if there is only one step leading from this step
                        if (linkedSteps.Count == 1)
                        {
                            if (checkLastStep)
                            {
                                //and that subsequent step only comes from this step
                                IExecutable nextStep = new List<IExecutable>(linkedSteps.Keys)[0];
                                isEndOfThread = isBeginningOfThread(nextStep, false);
                            }
                        }
                        else
                        {
                            // Reached when a non-leaf step has no following step in any link kind.
                            throw new LocalizableException(
                                ResourceStringHelper.GetWorkflowResourceString(
                                    "unexpected.error.finding.ending.of.thread"));
                        }
                    }
                }

                checkedStepsForEnding.Add(step, isEndOfThread);
            }

            return isEndOfThread;
        }

        /// <summary>
        /// Get the unique previous steps defined by the step
        /// 
        /// Note: Sorted by display position
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        private List<IExecutable> getPreviousThreadSteps(IExecutable step)
        {
            List<IExecutable> previousTheadSteps;
            if (previousSteps.ContainsKey(step))
            {
                previousTheadSteps = previousSteps[step];
            }
            else
            {
                //get all the steps this step is dependent on

                Dictionary<IExecutable, object> foundSteps = new Dictionary<IExecutable, object>();
                IWorkflow workflow = step.Workflow;

                //get the source steps
                //  (steps listed as prerequisites)
                findUniquePrerequisites(step, foundSteps);
                //  (datasources)
                findUniqueDataSources(step, foundSteps);
                //  (steps that are sources for parameters)
                findUniqueSources(step, foundSteps);

                previousTheadSteps = new List<IExecutable>(foundSteps.Keys);

                // Sorted with the step's own workflow diagram, not the generator's workflow.
                previousTheadSteps.Sort(new StepPositionComparer(workflow));

                //added sorted version into hastable
                previousSteps.Add(step, previousTheadSteps);
            }

            return previousTheadSteps;
        }

        /// <summary>
        /// Get the steps in the current thread that follow a step
        /// 
        /// Note: Sorted by display position
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        private List<IExecutable> getNextThreadSteps(IExecutable step)
        {
            if (ServiceManager.IsLoggingServiceAvailable)
            {
	            LoggingServiceProxy.Debug("Entering getNextThreadSteps with step "+step.FullName);
            }

            List<IExecutable> nextThreadSteps;
            if (nextSteps.ContainsKey(step))
            {
                nextThreadSteps = nextSteps[step];
            }
            else
            {
                //get all the steps dependent on this step

                Dictionary<IExecutable, object> foundSteps = new Dictionary<IExecutable, object>();
                IWorkflow workflow = step.Workflow;

                //get the source steps
                //  (steps listed as subsequent)
                findUniqueSubsequentSteps(step, foundSteps, this.workflow);
                //  (for steps that output datasources)
                findUniqueDataResults(step, foundSteps, this.workflow);
                //  (for steps that output results)
                findUniqueResults(step, foundSteps, this.workflow);

                nextThreadSteps = new List<IExecutable>(foundSteps.Keys);

                nextThreadSteps.Sort(new StepPositionComparer(workflow));

                //added sorted version into hastable
                nextSteps.Add(step, nextThreadSteps);
            }

            return nextThreadSteps;
        }

        /// <summary>
        /// Check for linkage defining that step is the start of the thread
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkLinkageForBeginningOfThread(IExecutable step,
                                                             Dictionary<IExecutable, object> linkedSteps)
        {
            bool beginningOfThread = checkPrerequisiteForBeginningOfThread(step, linkedSteps);
            if (!beginningOfThread)
            {
                beginningOfThread = checkDatasourceParametersForBeginningOfThread(step, linkedSteps);
                if (!beginningOfThread)
                {
                    beginningOfThread = checkParametersForBeginningOfThread(step, linkedSteps);
                }
            }

            return beginningOfThread;
        }

        /// <summary>
        /// Checks all of a steps is in thread.  prerequisites
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkPrerequisiteForBeginningOfThread(IExecutable step,
                                                                  Dictionary<IExecutable, object> linkedSteps)
        {
            bool beginningOfThread = false;

            foreach (ObjectIdentifier prerequisiteStepId in step.PrerequisiteStepIds)
            {
                IExecutable prerequisiteStep =
                    ServiceManager.ObjectBrowserService.GetObject<IExecutable>(prerequisiteStepId);
                if (prerequisiteStep.IsPartOfWorkflow && !linkedSteps.ContainsKey(prerequisiteStep))
                {
                    linkedSteps.Add(prerequisiteStep, null);
                    // A second distinct workflow predecessor is enough to make this step a merge,
                    // so the scan stops early.
                    if (linkedSteps.Count > 1)
                    {
                        beginningOfThread = true;
                        break;
                    }
                }
            }

            return beginningOfThread;
        }

        /// <summary>
        /// checks all of a steps data source parameters
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkDatasourceParametersForBeginningOfThread(IExecutable step,
                                                                          Dictionary<IExecutable, object>
                                                                              linkedSteps)
        {
            bool beginningOfThread = false;
            // Nothing is ever added here, so only linkedSteps affects the count.
            Dictionary<IExecutable, object> nonWorkflowSteps = new Dictionary<IExecutable, object>();

            foreach (IDatasourceParameter datasourceParameter in step.DatasourceParameters)
            {
                if (datasourceParameter.MappedResultId != null)
                {
                    IExecutable source = datasourceParameter.MappedResultId.GetExecutable();
                    if (source.IsPartOfWorkflow)
                    {
                        if (!linkedSteps.ContainsKey(source))
                        {
                            linkedSteps.Add(source, null);
                            if ((linkedSteps.Count + nonWorkflowSteps.Count) > 1)
                            {
                                beginningOfThread = true;
                                break;
                            }
                        }
                    }
                }
            }

            return beginningOfThread;
        }

        /// <summary>
        /// checks all of a steps regular parameters
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkParametersForBeginningOfThread(IExecutable step,
                                                                Dictionary<IExecutable, object> linkedSteps)
        {
            bool beginningOfThread = false;

            foreach (ParameterGroup parameterGroup in step.ParameterGroups)
            {
                foreach (IParameter parameter in parameterGroup)
                {
                    if (parameter.MappedResultId != null)
                    {
                        IExecutable source = parameter.MappedResultId.GetExecutable();
                        if (source != null)
                        {
                            if (source.IsPartOfWorkflow)
                            {
                                if (!linkedSteps.ContainsKey(source))
                                {
                                    linkedSteps.Add(source, null);
                                    if (linkedSteps.Count > 1)
                                    {
                                        beginningOfThread = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (beginningOfThread)
                {
                    break;
                }
            }

            return beginningOfThread;
        }

        /// <summary>
        /// Check for linkage defining that step with our rule matching the end and beginning rules.
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkLinkageForEndingOfThread(IExecutable step,
                                                          Dictionary<IExecutable, object> linkedSteps)
        {
            bool endOfThread = checkSubsequentStepsForEndingOfThread(step, linkedSteps);
            if (!endOfThread)
            {
                endOfThread = checkDatasourceResultsForEndingOfThread(step, linkedSteps);
                if (!endOfThread)
                {
                    endOfThread = checkResultsForEndingOfThread(step, linkedSteps);
                }
            }

            return endOfThread;
        }

        /// <summary>
        /// checks all of a steps subsequent steps
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkSubsequentStepsForEndingOfThread(IExecutable step,
                                                                  Dictionary<IExecutable, object> linkedSteps)
        {
            bool endOfThread = false;

            foreach (ObjectIdentifier subsequentStepId in step.SubsequentStepIds)
            {
                IExecutable subsequentStep =
                    ServiceManager.ObjectBrowserService.GetObject<IExecutable>(subsequentStepId);
                if (subsequentStep.IsPartOfWorkflow && !linkedSteps.ContainsKey(subsequentStep))
                {
                    linkedSteps.Add(subsequentStep, null);
                    if (linkedSteps.Count > 1)
                    {
                        endOfThread = true;
                        break;
                    }
                }
            }

            return endOfThread;
        }

        /// <summary>
        /// checks all of a steps datasource results
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkDatasourceResultsForEndingOfThread(IExecutable step,
                                                                    Dictionary<IExecutable, object> linkedSteps)
        {
            bool endOfThread = false;
            foreach (IDatasourceResult datasourceResult in step.DatasourceResults)
            {
                // Dependents that cannot be loaded are collected and removed after the loop,
                // because removing them while enumerating the collection would throw.
                List<IParameterId> unloadableDependentParameters = new List<IParameterId>();
                foreach (IParameterId dependentParameterId in datasourceResult.DependentParameters)
                {
                    IExecutable dependent = dependentParameterId.GetExecutable();
                    if (dependent == null)
                    {
                        unloadableDependentParameters.Add(dependentParameterId);
                    }
                    else if (!linkedSteps.ContainsKey(dependent))
                    {
                        linkedSteps.Add(dependent, null);
                        if (linkedSteps.Count > 1)
                        {
                            endOfThread = true;
                            break;
                        }
                    }
                }

                //watch for Parameters no longer ancestors
                foreach (IParameterId unloadableDependentParameter in unloadableDependentParameters)
                {
                    // This check changes the result's stored dependent list as a side effect.
                    datasourceResult.DependentParameters.Remove(unloadableDependentParameter);
                }
            }

            return endOfThread;
        }

        /// <summary>
        /// checks all of a steps regular results
        /// </summary>
        /// <param name="step"></param>
        /// <param name="linkedSteps"></param>
        /// <returns></returns>
        private static bool checkResultsForEndingOfThread(IExecutable step, Dictionary<IExecutable, object> linkedSteps)
        {
            bool endOfThread = false;
            foreach (ResultGroup resultGroup in step.ResultGroups)
            {
                foreach (IResult result in resultGroup)
                {
                    foreach (IParameterId dependentParameterId in result.DependentParameters)
                    {
                        IExecutable dependent = dependentParameterId.GetExecutable();
                        // A dependent that cannot be loaded is skipped, as in the datasource check.
                        if (dependent != null && !linkedSteps.ContainsKey(dependent))
                        {
                            linkedSteps.Add(dependent, null);
                            if (linkedSteps.Count > 1)
                            {
                                endOfThread = true;
                                break;
                            }
                        }
                    }

                    if (endOfThread)
                    {
                        break;
                    }
                }

                if (endOfThread)
                {
                    break;
                }
            }

            return endOfThread;
        }


        /// <summary>
        /// Add non included steps that match the pre-requisite list to the list of found steps
        /// </summary>
        /// <param name="step"></param>
        /// <param name="foundSteps"></param>
        private static void findUniquePrerequisites(IExecutable step,
                                                    Dictionary<IExecutable, object> foundSteps)
        {
            foreach (ObjectIdentifier prerequisiteStepId in step.PrerequisiteStepIds)
            {
                IExecutable prerequisiteStep =
                    ServiceManager.ObjectBrowserService.GetObject<IExecutable>(prerequisiteStepId);
                if (!foundSteps.ContainsKey(prerequisiteStep) && prerequisiteStep.IsPartOfWorkflow)
                {
                    foundSteps.Add(prerequisiteStep, null);
                }
            }
        }

        /// <summary>
        /// Add non included steps that match the datasource parameter list to thelist of found steps
        /// 
        /// Note:  The mapped result step is from a ual node, use the datasource parameter step
        ///         This happens when the source of a linked parameter has been severed.
        /// </summary>
        /// <param name="step"></param>
        /// <param name="foundSteps"></param>
        private static void findUniqueDataSources(IExecutable step,
                                                  Dictionary<IExecutable, object> foundSteps)
        {
            foreach (IDatasourceParameter datasourceParameter in step.DatasourceParameters)
            {
                if (datasourceParameter.MappedResultId != null)
                {
                    IExecutable source =
                        getWorkflowGeneratorExecutableStep((datasourceParameter.MappedResultId.GetExecutable()), step);
                    if (
                        !foundSteps.ContainsKey(source) &&
                        source.IsPartOfWorkflow &&
                        source.Workflow != step
                        )
                    {
                        foundSteps.Add(source, null);
                    }
                }
            }
        }

        /// <summary>
        /// Add non included steps that match the source parameter list to thelist of found steps
        /// 
        /// Note:  The mapped result step is from a ual node, use the datasource parameter step
        ///         This happens when the source of a linked parameter has been severed.
        /// </summary>
        /// <param name="step"></param>
        /// <param name="foundSteps"></param>
        private static void findUniqueSources(IExecutable step,
                                              Dictionary<IExecutable, object> foundSteps)
        {
            foreach (ParameterGroup parameterGroup in step.ParameterGroups)
            {
                foreach (IParameter parameter in parameterGroup)
                {
                    IExecutable sourceOrNull = parameter.MappedResultId?.GetExecutable();
                    // Parameters whose mapped source cannot be loaded are ignored.
                    if (parameter.MappedResultId != null && sourceOrNull != null)
                    {
                        IExecutable source =
                            getWorkflowGeneratorExecutableStep((parameter.MappedResultId.GetExecutable()), step);
                        if (!foundSteps.ContainsKey(source) && source.IsPartOfWorkflow)
                        {
                            foundSteps.Add(source, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add non included steps that match the subsequent list to the list of found steps
        /// </summary>
        /// <param name="step"></param>
        /// <param name="foundSteps"></param>
        private static void findUniqueSubsequentSteps(IExecutable step,
                                                      Dictionary<IExecutable, object> foundSteps, IWorkflow workflow)
        {
            foreach (ObjectIdentifier subsequentStepId in step.SubsequentStepIds)
            {
                IExecutable subsequentStep =
                    ServiceManager.ObjectBrowserService.GetObject<IExecutable>(subsequentStepId);
                if (subsequentStep != null)
                {
                    if (
                        !foundSteps.ContainsKey(subsequentStep) &&
                        subsequentStep.IsPartOfWorkflow &&
                        subsequentStep.IsDescendentOf(workflow)
                        )
                    {
                        foundSteps.Add(subsequentStep, null);
                    }
                }
            }
        }

        /// <summary>
        /// Add non included steps that match the datasource result list to thelist of found steps
        /// </summary>
        /// <param name="step"></param>
        /// <param name="foundSteps"></param>
        private static void findUniqueDataResults(IExecutable step,
                                                  Dictionary<IExecutable, object> foundSteps, IWorkflow workflow)
        {
            foreach (IDatasourceResult datasourceResult in step.DatasourceResults)
            {
                foreach (IParameterId dependentParameterId in datasourceResult.DependentParameters)
                {
                    IExecutable foundStep = getWorkflowGeneratorExecutableStep((dependentParameterId.GetExecutable()),
                                                                               step);
                    if (foundStep != null)
                    {
                        // Excludes the step itself and its own children, so a single-step workflow
                        // does not follow itself, and keeps only steps inside the generator's
                        // workflow.
                        if (
                            !foundSteps.ContainsKey(foundStep) &&
                            foundStep != step &&
                            !foundStep.IsDescendentOf(step) &&
                            foundStep.IsPartOfWorkflow &&
                            foundStep.IsDescendentOf(workflow)
                            )
                        {
                            foundSteps.Add(foundStep, null);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Add non included steps that match the result list to the list of found steps
        /// </summary>
        /// <param name="step"></param>
        /// <param name="foundSteps"></param>
        private static void findUniqueResults(IExecutable step,
                                              Dictionary<IExecutable, object> foundSteps, IWorkflow workflow)
        {
            foreach (ResultGroup resultGroup in step.ResultGroups)
            {
                foreach (IResult result in resultGroup)
                {
                    foreach (IParameterId dependentParameterId in result.DependentParameters)
                    {
                        IExecutable foundStep =
                            getWorkflowGeneratorExecutableStep((dependentParameterId.GetExecutable()), step);
                        if (
                            foundStep != null && !foundSteps.ContainsKey(foundStep) &&
                            foundStep.IsPartOfWorkflow &&
                            foundStep != step &&
                            !foundStep.IsDescendentOf(step)
                            && foundStep.IsPartOfWorkflow &&
                            foundStep.IsDescendentOf(workflow)
                            )
                        {
                            foundSteps.Add(foundStep, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the defining step that will be in the workflow path for the actual step.
        /// 
        /// If the participating step is in another workflow that is treated as a single step return
        /// the workflow step, otherwise return the step itself.
        /// </summary>
        /// <param name="executable"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        private static IExecutable getWorkflowGeneratorExecutableStep(IExecutable executable, IExecutable step)
        {
            IWorkflow executableEncapsulatingWorkflow = findEncapsulatingWorkflow(executable);
            IWorkflow stepEncapsulatingWorkflow = findEncapsulatingWorkflow(step);

            //if the executable inside a separately encapsulated workflow but the executable is NOT in that workflow and the workflow is NOT the step
            if (
                (executableEncapsulatingWorkflow != null) && 
                (stepEncapsulatingWorkflow != executableEncapsulatingWorkflow) &&
                (executableEncapsulatingWorkflow != step)
               )
            {
                return executableEncapsulatingWorkflow;
            }
            else
            {
                return executable;
            }
        }

        /// <summary>
        /// Find the workflow that encapsulates an executable
        /// </summary>
        /// <param name="executable"></param>
        /// <returns></returns>
        private static IWorkflow findEncapsulatingWorkflow(IExecutable executable)
        {
            IWorkflow executableWorkflow = executable?.Workflow;

            if (executableWorkflow != null)
            {
                if (executableWorkflow.TreatAsSingleStep)
                {
                    return executableWorkflow;
                }
                else
                {
                    return findEncapsulatingWorkflow(executableWorkflow);
                }
            }
            else
            {
                return null;
            }
        }
    }
}
