#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Galrilin.Phoenix.Core.Common.Settings;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Diagramming.UI;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Messaging;
using Galrilin.Phoenix.Core.Objects.Actions;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Behaviors;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Common.Behaviors;
using Galrilin.Phoenix.Core.Objects.Common.Text;
using Galrilin.Phoenix.Core.Objects.Data;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.Executable.Parameters;
using Galrilin.Phoenix.Core.Objects.Executable.Preview;
using Galrilin.Phoenix.Core.Objects.OfflineTransfering.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI.Help;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;
using Galrilin.Phoenix.Core.XmlSerialization;

#endregion

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	///	Abstract class for all steps in the system
	/// </summary>
	public abstract partial class ExecutableBase : ObjectBase, IExecutable
	{
		private ResultFolderObject GetResultFolder()
		{
			// if the object has any child folders, check if one of these is the resultFolder
			if (_resultFolder == null)
			{
				// An empty id means no folder has ever been assigned, so a new one is created
				// straight away without any lookup.
				if (resultFolderId != Guid.Empty)
				{
					_resultFolder = ServiceManager.ObjectBrowserService.GetObject(resultFolderId) as ResultFolderObject;
					
					// if folder was not found, check if one of our child folders has the correct id
					if (_resultFolder == null)
					{
						// This fallback covers a folder that is a child of this step but is not
						// yet registered with the object browser.
						for (var i = 0; i < Children.Count; i++)
						{
							if (Children[i]?.Id == resultFolderId)
							{
								_resultFolder = Children[i] as ResultFolderObject;
								break;
							}
						}
					}

					// last attempt...manually create a new one and add it to the workflow
					if (_resultFolder == null)
					{
						// If the stored id cannot be resolved, a new folder with a new id replaces
						// it, and resultFolderId is overwritten. CreateResultFolder subscribes its
						// own handlers and then the block below subscribes again, so a newly
						// created folder raises results changed twice for each change.
						CreateResultFolder();
					}

					// watch for when results are added/removed
					if (_resultFolder != null)
					{
						_resultFolder.Children.ObjectAdded += ResultObjectAdded;
						_resultFolder.Children.ObjectRemoved += ResultObjectRemoved;
					}
				}
				else
				{
					CreateResultFolder();
				}
			}

			return _resultFolder;
		}

		private void ResultObjectRemoved(object sender, ObjectEventArgs e)
		{
			FireResultsChangedEvent();
		}

		private void ResultObjectAdded(object sender, ObjectEventArgs e)
		{
			FireResultsChangedEvent();
		}

		private void FireResultsChangedEvent()
		{
			_resultsChanged?.Invoke(this, EventArgs.Empty);
		}

		private void CreateResultFolder()
		{
			_resultFolder = new ResultFolderObject(Guid.NewGuid())
			{
				OwnerId = Id,
				Parent = this
			};
			// The new id is stored so the next load resolves this same folder rather than creating
			// another.
			resultFolderId = _resultFolder.Id;

			// watch for when results are added/removed
			_resultFolder.Children.ObjectAdded += ResultObjectAdded;
			_resultFolder.Children.ObjectRemoved += ResultObjectRemoved;
		}

		private void CreateInternalDatasourceFolder()
		{
			_internalDatasourceFolder = new InternalDatasourceFolderObject(Guid.NewGuid())
			{
				Parent = this
			};
			internalDatasourceFolderId = _internalDatasourceFolder.Id;
		}

		#region workflow changing code
		private void FireAddedToWorkflow()
		{
			OnAddedToWorkflow();
			_addedToWorkflow?.Invoke(this, EventArgs.Empty);
		}

		private void FireRemovedFromWorkflow(IWorkflow oldParent)
		{
			OnRemovedFromWorkflow();
			_removedFromWorkflow?.Invoke(this, new ObjectEventArgs(oldParent));
		}

		/// <summary>
		/// This method is called right before the executable is saved. This method exists so that the internal datasources are given a chance to save their stuff before
		/// this executable tries to saves. This allows the cases where the executable was set as modified because of an internal datasource change to get reset during the save
		/// but before the save starts loops over the children 
		/// </summary>
		private void CheckInternalSourcesForSave()
		{
			// Saving is skipped during deserialization because the children may not be fully
			// loaded yet.
			if (Deserializing)
			{
				return;
			}

			var internalFolder = GetInternalDatasourceFolder();
			if (internalFolder != null)
			{
				for (int i = 0; i < internalFolder.Children.Count; i++)
				{
					// Only internal datasources that are modified and already in the repository
					// are saved. New ones are left to the normal save.
					if (internalFolder.Children[i] != null && internalFolder.Children[i].Modified && internalFolder.Children[i].InRepository)
					{
						internalFolder.Children[i].Save();
					}
				}
			}
		}

		private bool DetermineIsInitialWorkflowStep()
		{
			bool result = false;
			// Prerequisites declared on the enclosing workflow count against this step as well. A
			// step outside any workflow inherits none.
			var inheritedPrereqs = 0;
			if (IsPartOfWorkflow)
			{
				// get the prereq number from the workflow
				inheritedPrereqs = Workflow.PrerequisiteStepIds.Count;
			}

			// this executable is truly initial if it has no directly assigned prereqs, the workflow also has no prereqs and no parameters are mapped 
			//	to the results of other executables outside of this workflow
			if (prerequisiteStepIds.Count == 0 && inheritedPrereqs == 0)
			{
				// All() is true on an empty sequence, so a step with no mapped datasource
				// parameters counts as initial here. A mapped result whose executable resolves to
				// null would throw on IsDescendentOf.
				result = DatasourceParameters.Where(parameter => parameter.DatasourceMapping.MappedDatasourceResultId != null).Select(parameter => parameter.MappedResultId.GetExecutable()).All(sourceExecutable => sourceExecutable.IsDescendentOf(this as IWorkflow));
			
				// no dependencies based on datasource parameters were found, also check the data parameters
				if (result)
				{
					foreach (var parameterCollection in ParameterGroups)
					{
						// Any mapped non-datasource parameter, even one mapped inside the same
						// workflow, makes the step non-initial. The datasource check above, by
						// contrast, accepts mappings that stay inside this workflow.
						if (parameterCollection.Any(nonDataParameter => nonDataParameter.MappedResultId != null))
						{
							// we found a mapped parameter not a datasource parameter, thus we are not the inital executable in the system
							result = false;
						}

						if (result == false)
						{
							break;
						}
					}
				}
			}

			return result;
		}

		private bool DetermineIsLeafWorkflowStep()
		{
			bool result = false;

			if (subsequentStepIds.Count == 0)
			{
				result = true;
				// check for other references to the datasource results
				foreach (var datasourceResult in DatasourceResults)
				{
					// A dependent parameter whose owning executable is part of any workflow makes
					// this step a non-leaf. A parameter id that does not resolve (GetParameter
					// returning null) would throw here, because this check is not inside the try
					// below.
					if (datasourceResult.DependentParameters.Select(parameterId => parameterId.GetParameter()).Select(parameter => parameter.ParameterId.GetExecutable()).Any(nextExecutableToProcess => nextExecutableToProcess != null && nextExecutableToProcess.IsPartOfWorkflow))
					{
						result = false;
						break;
					}
				}

				// no dependency found, check the results
				if (result)
				{
					foreach (var resultCollection in ResultGroups)
					{
						// check the cached execution graph values to also check child workflow parameters
						try
						{
							// Only dependents in the same workflow, or in a workflow nested inside
							// it, stop this step from being a leaf.
							if (resultCollection.Any(nonDataResult => nonDataResult.DependentParameters.Select(parameterId => parameterId.GetParameter()).Select(parameter => parameter.ParameterId.GetOwner()).Any(parameterExecutable => parameterExecutable.IsPartOfWorkflow && (parameterExecutable.Workflow == Workflow || parameterExecutable.IsDescendentOf(Workflow)))))
							{
								result = false;
								break;
							}
						}
						catch (Exception ex)
						{
							LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
						}
					}
				}
			}

			return result;
		}

		protected void SetAllModifiedOutOfDate()
		{
			// Each value is assigned only when it differs, so change notifications are not raised
			// again for a value already set.
			if (!Modified)
			{
				Modified = true;
			}

			if (Status != ObjectStatusType.OutOfDate)
			{
				Status = ObjectStatusType.OutOfDate;
			}

			// A workflow also marks every nested step, at any depth, as modified and out of date.
			if (this is IWorkflow)
			{
				SetAllModifiedOutOfDate(this as IWorkflow);
			}
		}

		protected void SetAllModifiedOutOfDate(IWorkflow workflow)
		{
			// The children are copied with ToList so changing status cannot disturb the
			// enumeration. Nested workflows are set directly and then recursed into; plain steps
			// go through SetModifiedOutOfDate.
			foreach (var executable in workflow.Children.Cast<IObject>().ToList())
			{
				if (executable is IWorkflow)
				{
					executable.Modified = true;
					executable.Status = ObjectStatusType.OutOfDate;
					SetAllModifiedOutOfDate(executable as IWorkflow);
				}
				else
				{
					(executable as ExecutableBase)?.SetModifiedOutOfDate();
				}
			}
		}
		#endregion

		#region IExecutableBase Members

		#region partial execution code

		public void NotifyOfPartialExecutionComplete(ExecutionResult partialExecutionResult)
		{
			_partialExecutionComplete?.Invoke(this, new ExecuteCompleteEventArgs(partialExecutionResult));
		}

		public List<IExecutable> GetDownStreamExecutables()
		{
			var dependentExecutables = new List<IExecutable>();

			foreach (var datasourceResult in DatasourceResults)
			{
				foreach (var parameterId in datasourceResult.DependentParameters)
				{
					var executable = parameterId.GetExecutable();
					// Dependents nested inside this executable are skipped, because they run as
					// part of it rather than downstream of it. Both the parameter's executable and
					// its owner are added, and the list is kept free of duplicates.
					if (executable != null && !dependentExecutables.Contains(executable) && !executable.IsDescendentOf(this))
					{
						dependentExecutables.Add(executable);
					}

					executable = parameterId.GetOwner();
					if (executable != null && !dependentExecutables.Contains(executable) && !executable.IsDescendentOf(this))
					{
						dependentExecutables.Add(executable);
					}
				}
			}

			foreach (var resultGroup in ResultGroups)
			{
				foreach (var result in resultGroup)
				{
					foreach (var parameterId in result.DependentParameters)
					{
						var executable = parameterId.GetExecutable();
						if (executable != null && !dependentExecutables.Contains(executable) && !executable.IsDescendentOf(this))
						{
							dependentExecutables.Add(executable);
						}

						executable = parameterId.GetOwner();
						if (executable != null && !dependentExecutables.Contains(executable) && !executable.IsDescendentOf(this))
						{
							dependentExecutables.Add(executable);
						}
					}
				}
			}

			return dependentExecutables;
		}

		public TextObjectResult SettingsResult => settingsResult;

		/// <summary>
		///	Gets the warnings Result
		/// </summary>
		/// <returns>The result</returns>
		public TextObjectResult WarningsErrorsResult => warningsErrorsResult;

		public ResultGroup TextOutputResultGroup => textOutputResultGroup;

		#endregion

		/// <summary>
		/// A property to override in derived classes to change when settings results creation shows up
		/// for executables.
		/// </summary>
		protected virtual bool ShouldCreateSettingsResult()
		{
			return true;
		}

		/// <summary>
		/// A property to override in derived classes to change when settings results creation shows up and when
		/// to exclude executable mappings in Settings results
		/// </summary>
		protected virtual bool ShouldPrependMappingsToSettingsResult()
		{
			return true;
		}

		/// <summary>
		/// A property to override in derived classes to change when warnings/errors results creation shows up
		/// for executables.
		/// </summary>
		protected virtual bool ShouldCreateWarningsErrorsResult()
		{
			return true;
		}

		/// <summary>
		///	Gets the text for this objects settings
		/// </summary>
		/// <returns>The settings text</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Text generated must not be a property")]
		public string GetSettingsVersionText()
		{
			// The build line is prepended so stored settings text shows which application version
			// produced it.
			return "Phoenix Build " + Application.ProductVersion + "\r\n" + GetSettingsText();
		}

		#endregion

		#region Shortcut methods for saving results
		/// <summary>
		///	Gets the settings text
		/// </summary>
		/// <returns>The settings text</returns>
		/// <remarks>The derived object overrides this method to create the text that should be placed in the settings result</remarks>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Text generated must not be a property")]
		public virtual string GetSettingsText()
		{
			return "No settings provided";
		}

		/// <summary>
		/// Gets or sets the description comment of the object.
		/// </summary>
		public virtual string DescriptionComment { get; set; }
		
		/// <summary>
		///	Creates the settings result if it does not already exist
		/// </summary>
		private void CreateSettingsResult()
		{
			if (ShouldCreateSettingsResult() && settingsResult == null)
			{
				settingsResult = new TextObjectResult(ResourceStringHelper.GetExecutableResourceString("settings.result.object.caption"));
				// The group is created before Add because the field is null until
				// CreateTextOutputResultGroup assigns it.
				CreateTextOutputResultGroup();
				textOutputResultGroup.Add(settingsResult);
			}
		}

		/// <summary>
		/// Creates the TextOutputResultGroup result group if either the settings result object or warnings errors object needs to be created
		/// </summary>
		private void CreateTextOutputResultGroup()
		{
			if (ShouldCreateSettingsResult() || ShouldCreateWarningsErrorsResult())
			{
				if (textOutputResultGroup == null)
				{
					// check all executable result groups first, there could already be a "Execution Information" group already
					foreach (var group in ResultGroups)
					{
						// A group whose caption already matches the localized caption is reused,
						// which avoids creating a second group after a reload. Matching depends on
						// the current resource text.
						if (@group.Caption == ResourceStringHelper.GetExecutableResourceString("settings.result.group.caption"))
						{
							textOutputResultGroup = group;
							break;
						}
					}

					if (textOutputResultGroup == null)
					{
						textOutputResultGroup = new ResultGroup(Id, ResourceStringHelper.GetExecutableResourceString("settings.result.group.caption"));
						ResultGroups.Add(textOutputResultGroup);
					}
				}
			}
		}

		/// <summary>
		///	Creates the warnings result if it does not already exist
		/// </summary>
		private void CreateWarningsErrorsResult()
		{
			if (ShouldCreateWarningsErrorsResult() && warningsErrorsResult == null)
			{
				warningsErrorsResult = new TextObjectResult(ResourceStringHelper.GetExecutableResourceString("warning.errors.result.object.caption"));
				CreateTextOutputResultGroup();
				textOutputResultGroup.Add(warningsErrorsResult);
			}
		}

		/// <summary>
		///	Sets the data on the settings result object
		/// </summary>
		private void SetSettingsResult()
		{
			if (ShouldCreateSettingsResult())
			{
				var tempObject = new TextObject(Guid.NewGuid());
				tempObject.SetObjectDisplayCaptionAndName(ResourceStringHelper.GetExecutableResourceString("settings.result.object.caption"));

				var resultText = new StringBuilder();
				resultText.AppendLine(GetSettingsDateTime());
				resultText.AppendLine(GetSettingsUser());

				if (ShouldPrependMappingsToSettingsResult())
				{
					resultText.AppendLine(MappingUtils.GetMappingsDescriptions(this).ToString());
				}

				// A failure in derived GetSettingsText is swallowed. The settings result then
				// holds only the date, user and mappings.
				try
				{
					resultText.AppendLine(GetSettingsVersionText());
				}
				catch (Exception)
				{
					//sometimes the GetSettingsText() blows up.
				}

				tempObject.SetText(resultText.ToString());

				settingsResult.ResultObject = tempObject;
			}
		}
		/// <summary>
		///	Builds the settings date time text
		/// </summary>
		/// <returns>Text containing the current date and time</returns>
		private static string GetSettingsDateTime()
		{
			var currentTime = DateTime.Now;
			return "Date: " + UIUtils.ToAdjustedString(currentTime);
		}
		/// <summary>
		///	Builds the settings user settings
		/// </summary>
		/// <returns>Text containing the User name</returns>
		private static string GetSettingsUser()
		{
			return "User: " + Environment.UserName;
		}

		/// <summary>
		///	Sets the data on the warnings result
		/// </summary>
		/// <param name="executionResult">The result of execution</param>
		private void SetWarningsErrorsResult(ExecutionResult executionResult)
		{
			if (ShouldCreateWarningsErrorsResult())
			{
				// The warnings result is shown only on failure or when there are warnings. A clean
				// run removes it from the group but keeps the object for reuse.
				if (executionResult.Result == false || executionResult.HasWarnings)
				{
					if (warningsErrorsResult == null)
					{
						CreateWarningsErrorsResult();
					}

					// The result may have been removed by an earlier clean run, so it is added
					// back before it is updated.
					if (!textOutputResultGroup.Contains(warningsErrorsResult))
					{
						textOutputResultGroup.Add(warningsErrorsResult);
					}

					var tempObject = new TextObject(Guid.NewGuid());
					tempObject.SetObjectDisplayCaptionAndName(ResourceStringHelper.GetExecutableResourceString("warning.errors.result.object.caption"));

					if (executionResult.HasWarnings)
					{
						// Add the warning message to the text object.
						var resultText = executionResult.WarningMessage;
						// Two newlines separate the warnings from an error message that may be
						// appended below them.
						resultText += Environment.NewLine;
						resultText += Environment.NewLine;

						tempObject.SetText(resultText);
					}
					else
					{
						tempObject.SetText(string.Empty);
					}

					if (!executionResult.Result)
					{
						tempObject.AppendText(executionResult.ErrorMessage);
						// On failure the warnings result is marked primary so it is the result
						// shown first.
						warningsErrorsResult.IsPrimaryResult = true;
					}
					else
					{
						warningsErrorsResult.IsPrimaryResult = false;
					}

					warningsErrorsResult.ResultObject = tempObject;
				}
				else
				{
					// No warning

					if (warningsErrorsResult != null)
					{
						// Remove the warning/error result from the result list.
						textOutputResultGroup.Remove(warningsErrorsResult);
					}
				}
			}
		}

		private void CleanUpTaskItems()
		{
			// Workflows keep their task items; only plain steps clear their mapping tasks.
			if (this is IWorkflow)
				return;
			var mappingTaskCaption = ResourceStringHelper.GetExecutableResourceString("mapping.task.caption").EnglishText;
			// The last four characters of the English caption are dropped so the prefix match
			// catches every mapping task item whatever its trailing state text is. A caption
			// shorter than four characters would make Substring throw.
			mappingTaskCaption = mappingTaskCaption.Substring(0, mappingTaskCaption.Length - 4); //we want to clear out all mapping tasks whether they are still being worked on or not so we strip off the 'cue'.
			// Only mapping task items flagged as auto-cleared when prerequisites are met are
			// removed; manually added task items whose caption matches the mapping prefix stay.
			var itemsToRemove = taskItems.Cast<ITaskItem>().Where(t => t.Caption.EnglishText.StartsWith(mappingTaskCaption)).Where(ti => ti.IsPrerequisiteAutoClearedTaskItem).ToList();
			foreach (var taskItem in itemsToRemove)
			{
				taskItems.Remove(taskItem);
			}
		}

		/// <summary>
		/// This method is responsible for building a list of GUIDs for the executables in the graph
		/// </summary>
		/// <see cref="GetExecutingGraphObjects"/>
		/// <see cref="GetExecutionGraph()"/>
		private void BuildExecutingGraphIds()
		{
			var tempGraph = GetExecutionGraph();
			// convert to guid lists in place of providing object references
			_executingGraphIds = new List<Guid>();
			foreach (var executable in tempGraph)
			{
				_executingGraphIds.Add(executable.Id);
			}
		}

		/// <summary>
		/// This method is responsible for returning the execution graph objects.  It will use the executing graph ids if they are available, otherwise it will utilize
		/// the GetExecutionGraph() method to generate the object graph.
		/// </summary>
		/// <param name="rebuild">This parameter will rebuild the Executable Graph</param>
		/// <see cref="GetExecutingGraphObjects()"/>
		private IList<IObject> GetExecutingGraphObjects(bool rebuild)
		{
			IList<IObject> objects = new List<IObject>();
			if (rebuild)
			{
				BuildExecutingGraphIds();				
			}

			if (_executingGraphIds != null)
			{
				foreach (var executableId in _executingGraphIds)
				{
					// An id that no longer resolves adds null to the list.
					objects.Add(ServiceManager.ObjectBrowserService.GetObject(executableId));
				}
			}
			else
			{
				objects = GetExecutionGraph();
			}
			return objects;
		}

		/// <summary>
		/// Gets the top most sources for this Executable. 
		/// </summary>
		/// <returns>A list of all top most sources for this Executable.</returns>
		/// <remarks>A source is considered top most if it does not have any sources above it. Direction Sources and Datasource Sources do not count, only Mapping Sources.</remarks>
		public IList<IObject> GetTopMostSources()
		{
			var result = new List<IObject>();
			foreach (ObjectInfo info in SourceObjects)
			{
				if (info.Object is IExecutable executable)
				{
					// Executable sources are walked upward until non-executable sources are
					// reached. Each of those is added only once. A cycle among sources would
					// recurse without end.
					foreach (var obj in executable.GetTopMostSources())
					{
						if (!result.Contains(obj))
						{
							result.Add(obj);
						}
					}
				}
				else
				{
					if (!result.Contains(info.Object))
					{
						result.Add(info.Object);
					}
				}
			}
			return result;
		}

		/// <summary>
		///	A method that should be overridden to provide the data required for the object to run in another location (as in Console mode)
		/// </summary>
		/// <returns>The list of guids</returns>
		/// <see cref="ExecutableExecutionContext"/>
		public List<Guid> GetGuidsRequiredForMerge()
		{
			var result = new List<Guid>();
			// The ids of this step, its whole child tree and every executable in the graph are
			// collected, each only once, so everything can be transferred to another location.
			GetChildIds(this, result);

			// get the execution graph but do not empty the cache
			var graph = GetExecutionGraph();
			foreach (var executable in graph)
			{
				GetChildIds(executable, result);
			}

			return result;
		}

		private static void GetChildIds(IObject obj, IList<Guid> list)
		{
			// Each child id is added here and again at the top of the recursive call; the Contains
			// check keeps the list unique. The check is linear, so large trees cost quadratic
			// time.
			if (!list.Contains(obj.Id))
			{
				list.Add(obj.Id);
			}

			for (var i = 0; i < obj.Children.Count; i++)
			{
				if (!list.Contains(obj.Children[i].Id))
				{
					list.Add(obj.Children[i].Id);
				}

				GetChildIds(obj.Children[i], list);
			}
		}

		/// <summary>
		///	Returns a list of parents and source objects
		/// </summary>
		/// <returns>The list of objects</returns>
		public IList<IObject> GetExecutionGraph()
		{
			return GetExecutionGraph(new List<IObject>());
		}

				/// <summary>
		///	Returns a list of parents and source objects
		/// </summary>
		/// <param name="executables">A list to work in</param>
		/// <returns>The list of objects</returns>
		public IList<IObject> GetExecutionGraph(IList<IObject> executables)
		{
			// The shared list serves as the visited set; checking it before recursing stops cycles
			// between sources and dependents.
			if (!executables.Contains(this))
			{
				executables.Add(this);
			}

			if (this is IWorkflow)
			{
				AddStepExecutables(this as IWorkflow, executables);
			}

			// Both sources upstream and dependents downstream are gathered, so the graph is the
			// whole connected set reachable through these links.
			AddSourceExecutables(executables);
			AddDependentExecutables(executables);

			return executables;
		}

		private static void AddStepExecutables(IWorkflow workflow, IList<IObject> executables)
		{
			foreach (var executable in workflow.Steps)
			{
				// recurse 
				executable.GetExecutionGraph(executables);
			}
		}

		/// <summary>
		///	Adds the source executables to the collection
		/// </summary>
		/// <param name="result">The results collected so far as the execution graph</param>
		private void AddSourceExecutables(IList<IObject> result)
		{
			foreach (ObjectInfo info in SourceObjects)
			{
				// React only when the source executable is in the execution path that example is a Transform in route of Profile.
				if (info.Object is IExecutable executableBase && !result.Contains(executableBase) && CanIncludeExecutableInExecutionGraph(executableBase))
				{
					result.Add(executableBase);

					// recourse it to make sure we get the non-parent stuff
					foreach (var executable1 in executableBase.GetExecutionGraph(result).Cast<IExecutable>())
					{
						if (!result.Contains(executable1))
						{
							result.Add(executable1);
						}
					}
				}
			}
		}

		/// <summary>
		///	Adds the dependent executables to the collection
		/// </summary>
		/// <param name="result">The results collected so far as the execution graph</param>
		private void AddDependentExecutables(IList<IObject> result)
		{
			foreach (ObjectInfo info in DependentObjects)
			{
				if (info.Object is IExecutable executableBase && !result.Contains(executableBase) && CanIncludeExecutableInExecutionGraph(executableBase))
				{
					result.Add(executableBase);

					// recourse it to make sure we get the non-parent stuff
					foreach (var executable1 in executableBase.GetExecutionGraph(result).Cast<IExecutable>())
					{
						if (!result.Contains(executable1))
						{
							result.Add(executable1);
						}
					}
				}
			}
		}

		/// <summary>
		///	Returns a flag indicating if an executable should be included in the execution graph
		/// </summary>
		/// <param name="executable">The executable info</param>
		/// <returns></returns>
		private static bool CanIncludeExecutableInExecutionGraph(IExecutable executable)
		{
			// Workflows whose step list can still change are left out, so only workflows with a
			// fixed step list are expanded into the graph.
			return (executable is IWorkflow) == false || ((IWorkflow)executable).AllowStepListChanges == false;
		}

		/// <summary>
		/// Tells all workflow virtual results inside this executable (if it is a workflow) that an update is needed because the
		/// results were update
		/// </summary>
		public void SyncWorkflowVirtualResults()
		{
			// update datasource results
			foreach (var datasourceResult in DatasourceResults)
			{
				AddDatasourceResultToWorkflow(datasourceResult);
			}

			foreach (var resultCollection in ResultGroups)
			{
				foreach (var result in resultCollection)
				{
					AddResultToWorkflow(result);
				}
			}
		}

		#region output parameters stuff

		/// <summary>
		/// This method is used to determine if the column names (output parameters) for this step can be determine before executed.  This is not
		/// necessarily step type dependent, though it often is.  For example, the stepwise regression executable can determine it's output results
		/// because the output is based on the list of parameters specified.  However, the step wise regression with an unknown number of independents
		/// cannot.
		/// </summary>
		public virtual bool OutputColumnsRequireExecutionForValidation => false;

		/// <summary>
		/// Determines if the input executables from which the output columns originate have output columns that require execution for validation.
		/// </summary>
		/// <remarks>If, however, any of the input executables have output columns that require execution we need to return "output columns require execution = true" even if 
		/// the current executable is defined to generate output columns itself. An example would be a transform type of executable that takes in a profile and some other datasource 
		/// but the other datasource is outputqueries type of executable. (which requires execution)
		/// </remarks>
		public bool GetInputExecutablesOutputColumnsRequireExecutionForValidation(IExecutable executableBase)
		{			
			var inputExecutablesScanned = new List<IExecutable>();
			// The parameters are copied first so the loop is not disturbed if the collection
			// changes during the scan.
			foreach (var datasourceParameter in new List<IDatasourceParameter>(executableBase.DatasourceParameters.ToArray()))
			{
				if (datasourceParameter.MappedResultId != null)
				{
					var executable = datasourceParameter.MappedResultId.GetExecutable();

					// Inputs that are nested inside the executable are ignored, because they are
					// not external sources.
					if (!executable.IsDescendentOf(executableBase)) // if  we are not descendant of each other.
					{
						if (executable.OutputColumnsRequireExecutionForValidation)
						{
							return true;
						}
						// We need this list so we don;t call the output columns requre execution recursively
						if (!inputExecutablesScanned.Contains(executable))
						{
							inputExecutablesScanned.Add(executable);
						}
					}
				}
			}

			// Recursion continues into each distinct external input, so one input that needs
			// execution anywhere upstream makes the result true. Cycles are not tracked across the
			// levels of recursion.
			return inputExecutablesScanned.Any(GetInputExecutablesOutputColumnsRequireExecutionForValidation);
		}
		#endregion

		public virtual bool CanExecuteRemotely()
		{
			return true;
		}

		public virtual bool RequiresConsoleModeForRemoteExecution()
		{
			return false;
		}

		// Hack to use for export results in different thread
		public bool IsDirectRpsExecution
		{
			get => isDirectRpsExecution;
			set => isDirectRpsExecution = value;
		}

		public bool SuspendOutOfDateEvents
		{
			get => SuspendStatusEvents;
			set => SuspendStatusEvents = value;
		}

		public void ShowResultsPanel()
		{
			RequestShowResultsPanel?.Invoke(this, null);
		}

		public virtual bool ShowProgressLogFiles()
		{
			return false;
		}

		public void WatchFiles(params string[] files)
		{
			try
			{
				logProgressViewer?.AddFiles(files);
			}
			catch (Exception ex)
			{
				LoggingServiceProxy.Error("Exception adding watch files ", ex);
				throw;
			}
		}

		public void ForceUpdateWatchedFiles()
		{
			try
			{
				logProgressViewer?.UpdateLogs();
			}
			catch (Exception ex)
			{
				LoggingServiceProxy.Error("Exception updating watched files ", ex);
				throw;
			}
		}

		/// <summary>
		/// Notes for derived classes:
		///  whether shortcut rules for results should be shown in configuration options
		/// </summary>
		public virtual bool HasResultShortcutRules => false;

		/// <summary>
		/// Returns a shortcut rules collection on the config.  Override HasResultShortcutRules
		/// </summary>
		public ResultOutputShortcutRules ResultShortcutRules
		{
			get
			{
				if (HasResultShortcutRules)
				{
					if (resultShortcutRules == null)
					{
						resultShortcutRules = new ResultOutputShortcutRules();
						resultShortcutRules.RulesChanged += ResultShortcutRules_RulesChanged;
					}
				}
				return resultShortcutRules;
			}
		}
		
		private void ResultShortcutRules_RulesChanged(object sender, EventArgs e)
		{
			SetModifiedOutOfDate();
		}

		/// <summary>
		/// This bool controls whether the executable should hide parameters that are currently mapped.  The intent behind
		/// this is to hide parameters that, in the context of the mappings they have are most likely not useful for further editing and
		/// would probably be confusing as most people would think they should use the "not mapped" parameters. Exceptions will include internal
		/// mappable parameters (Example: assignments on object step) and listbox parameters(ability to map additional columns or execute with the list of 
		/// columns as set by the mapping source)
		/// The Hidden parameters are switchable, so the setting is read from the workflow.
		/// </summary>
		public virtual bool HideInternallyMappedParameters => Workflow == null || Workflow.HideInternallyMappedParameters;
		public virtual bool CustomResultGrouping => false;
		public virtual ResourceString GetGroupNameForResult(IResult result)
		{
			return ResourceString.Empty;
		}

		public override void ForceStatusOutOfDate()
		{
			// The flag is forced on so the status change applies even while deserializing. The old
			// value is restored afterwards, and the change propagates up through the parent chain.
			var deserializeTemp = ForceStatusUpdateDuringDeserialization;
			ForceStatusUpdateDuringDeserialization = true;

			Status = ObjectStatusType.OutOfDate;
			(Parent as ObjectBase)?.ForceStatusOutOfDate();

			ForceStatusUpdateDuringDeserialization = deserializeTemp;
		}

		public bool IsUnloaded => _isUnloaded;

		public virtual void Unload()
		{
			_isUnloaded = true;
		}

		public string ObjectSettingsName { get; set; }

		public static bool ExecutionCancelRequested => _executionCancelRequested;

		public static void RequestExecutionCancel()
		{
			// The cancel flag is shared by all executables. The lock only orders writers; readers
			// of ExecutionCancelRequested read the field without taking it.
			lock (_cancelExecutionLock)
			{
				_executionCancelRequested = true;
			}
		}

		public static void ResetExecutionCancel()
		{
			lock (_cancelExecutionLock)
			{
				_executionCancelRequested = false;
			}
		}

		protected void Cancel()
		{
			// The progress message is sent only when a presentation service exists and is not in
			// console mode.
			if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
			{
				MessageHelper.SendOperationProgressTextChangedMessage(OperationProgressType.Current, "User Cancel Requested");
			}

			OnBeforeCancel();
			// Cancel always ends by throwing, so callers of CheckForCancel never continue past a
			// pending cancel. OnBeforeCancel runs first so derived classes can release work before
			// the stack unwinds.
			throw new CancelRequestedException(ResourceStringHelper.GetExecutableResourceString("executable.execution.canceled.message"));
		}

		/// <summary>
		/// Checks to see if execution should be canceled and if so performs the following:
		/// 1) Resets the execution request flag so that an exception is not generated in the "catch" parts of User Interface code
		/// 2) Throws a cancel exception
		/// </summary>
		protected void CheckForCancel()
		{
			if (ExecutionCancelRequested)
			{
				// The flag is cleared before throwing so that UI code catching the cancel
				// exception does not see the request still set and raise a second cancel. The flag
				// is static, so this also clears the request for every other executable.
				ResetExecutionCancel();
				Cancel();
			}
		}
		
		/// <summary>
		/// This property returns whether or not the object has requested that execution be canceled.
		/// </summary>
		public bool IsExecutionCancelRequested => ExecutionCancelRequested;

		protected virtual void OnBeforeCancel()
		{
		}

		public IExecutionLock ExecutionLock
		{
			get => _executionLock;
			set => _executionLock = value;
		}

		public AsynchronousExecutionCompleteHandler AsynchronousExecutionComplete
		{
			get => _asynchronousExecutionComplete;
			set => _asynchronousExecutionComplete = value;
		}

		public AsynchronousPreviewPreparedHandler AsynchronousPreviewPrepared
		{
			get => _asynchronousPreviewPrepared;
			set => _asynchronousPreviewPrepared = value;
		}

		public void ExecuteAsync()
		{
			lock (_asynchronousLock)
			{
				// The worker is created lazily and disposed when it completes. While it is busy,
				// further calls are ignored rather than queued.
				if (_asynchronousProcessor == null)
				{
					_asynchronousProcessor = new BackgroundWorker
					{
						WorkerReportsProgress = false
					};
					_asynchronousProcessor.DoWork += ExecuteAsync;
					_asynchronousProcessor.RunWorkerCompleted += asynchronousProcessor_RunWorkerCompleted;
				}

				if (!_asynchronousProcessor.IsBusy)
				{
					ServiceManager.ObjectBrowserService.NotifyExecutableAsynchronousExecutionStarted(this);
					_asynchronousProcessor.RunWorkerAsync();
				}
			}
		}

		public void PreviewResultsAsync()
		{
			// Unlike ExecuteAsync, this path takes no lock, so concurrent callers could each
			// create a worker.
			if (_asyncPreviewProcessor == null)
			{
				_asyncPreviewProcessor = new BackgroundWorker
				{
					WorkerReportsProgress = false
				};
				_asyncPreviewProcessor.DoWork += asyncPreviewProcessorDoWork;
				_asyncPreviewProcessor.RunWorkerCompleted += asyncPreviewProcessor_RunWorkerCompleted;
			}

			if (!_asyncPreviewProcessor.IsBusy)
			{
				_asyncPreviewProcessor.RunWorkerAsync();
			}
		}

		private void asynchronousProcessor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (_asynchronousExecutionComplete != null)
			{
				// A worker that returns no ExecutionResult is reported as success.
				var result = e.Result as ExecutionResult ?? ExecutionResult.Success;
				_asynchronousExecutionComplete.Invoke(this, new ExecuteCompleteEventArgs(result));
			}

			if (_asynchronousProcessor != null)
			{
				_asynchronousProcessor.Dispose();
				_asynchronousProcessor = null;
			}

			ServiceManager.ObjectBrowserService.NotifyExecutableAsynchronousExecutionCompleted(this);
		}

		protected virtual void OnExecuting()
		{
			ExecutionState = ExecutionState.ExecutingUnchangeable;
		}

		/// <summary>
		/// Clears the validation counting and it should be called in ValidateBeforeExecute of derived classes.
		/// </summary>
		private void ValidationCountingClear()
		{
			// Reset counter values.
			_numberOfErrorMessages = 0;
			_numberOfMessages = 0;
			// The counters and the tools builder must be reset together so the next validation
			// does not count messages from the previous run.
			_executableToolsBuilder.Clear();
			_numberOfTools = 0;
		}
		

		#endregion
	}
}
