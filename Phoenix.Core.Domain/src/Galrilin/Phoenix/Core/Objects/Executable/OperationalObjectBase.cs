using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Plotting;
using Galrilin.Phoenix.Core.Plotting.Mapping;
using Galrilin.Phoenix.Core.Plotting.Specialized;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Lists are created only when not deserializing, so a serialized instance relies on its stored
	/// fields for both id lists.
	/// </summary>
	[Serializable()]
	/// <summary>
	/// Class denoting an executable object, which can run a function or a script,
	/// has logic, or has executed successfully. 
	/// </summary>
	public abstract class OperationalObjectBase : ExecutableBase,
												  IOperationalObject
	{
		/// <summary>
		/// Exclusion ids refer to plot definitions, not to objects owned here, so they keep their
		/// value when a copy is rekeyed.
		/// </summary>
		[DoNotRekey]
		private List<Guid> plotDefinitionExclusions;
		/// <summary>
		/// Ids of plots this object created and still tracks; entries whose object no longer
		/// resolves to a plot are dropped on the next lookup.
		/// </summary>
		private List<Guid> renderedPlotIds;
		/// <summary>
		/// Constructor
		/// </summary>
		public OperationalObjectBase()
			: this(Guid.NewGuid())
		{
		}

		/// <summary>
		/// Guid.Empty means no plot result group exists yet; the first setup creates the group and
		/// stores its id here.
		/// </summary>
		private Guid plotResultGroupId = Guid.Empty;

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="id"></param>
		public OperationalObjectBase(Guid id)
			: base(id)
		{

		}

		/// <summary>
		/// Constructor for serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected OperationalObjectBase(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Gets the list of plot definition id exclusions 
		/// </summary>
		public ReadOnlyCollection<Guid> PlotDefinitionExclusions
		{
			get { return plotDefinitionExclusions.AsReadOnly(); }
		}

		/// <summary>
		/// Adds plot definition ids to the list of plot definition exclusions
		/// </summary>
		/// <param name="definitionId">id of the definition to be excluded</param>
		public void AddPlotDefinitionExclusion(Guid definitionId)
		{
			// Duplicates are not checked, so adding the same id twice leaves two entries and one
			// Remove call clears only one of them.
			plotDefinitionExclusions.Add(definitionId);
			SetModifiedOutOfDate();
		}

		/// <summary>
		/// Removes plot definition id from the list of plot definition exclusions
		/// </summary>
		/// <param name="definitionId">id of the definition</param>
		public void RemovePlotDefinitionExclusion(Guid definitionId)
		{
			plotDefinitionExclusions.Remove(definitionId);
			SetModifiedOutOfDate();
		}

		/// <summary>
		/// Overrides the default InitializeObject child-class call back to
		/// initialize the plot id lists. 
		/// </summary>
		protected override void InitializeObject()
		{
			base.InitializeObject();

			// On deserialization the lists come from the stream, and replacing them here would
			// discard stored exclusions and rendered plot ids.
			if (Deserializing == false)
			{
				plotDefinitionExclusions = new List<Guid>();
				renderedPlotIds = new List<Guid>();
			}
		}

		/// <summary>
		/// Rendered plots are kept when results are cleared, so a later run can find and refresh
		/// them instead of creating duplicates.
		/// </summary>
		protected override Guid[] GetPlotIdsToIgnoreDuringClear()
		{
			return renderedPlotIds.ToArray();
		}

		/// <summary>
		/// Override to add plot result definition id's which should be ignored
		/// during the rekey procedure.
		/// </summary>
		/// <param name="keyCollection">Collection to be ignored during rekey</param>
		/// <param name="topLevelCopiedObject">top level copied object when this items key is being ignored</param>
		protected override void PopulateKeysToIgnoreDuringRekey(List<Guid> keyCollection, IObject topLevelCopiedObject)
		{
			// Definition ids of existing plot results and all exclusions must keep their values in
			// a copy, or the copy could no longer match its results to definitions.
			base.PopulateKeysToIgnoreDuringRekey(keyCollection, topLevelCopiedObject);

			ResultGroup plotResultGroup = GetPlotResultGroup();
			if (plotResultGroup != null)
			{
				foreach (IResult result in plotResultGroup)
				{
					PlotResult plotResult = result as PlotResult;
					if (plotResult != null)
					{
						keyCollection.Add(plotResult.PlotDefinitionId);
					}
				}
			}
			//add paird definition exclusions to ignore
			keyCollection.AddRange(plotDefinitionExclusions);
		}

		/// <summary>
		/// Overriding to handle the plotting of this operational object after it
		/// has executed successfully
		/// </summary>
		protected override void OnExecutionSuccess()
		{
			base.OnExecutionSuccess();

			// create Plot object and add it to result group
			this.CreatePlots();
		}

		/// <summary>
		/// Sets up the result group and individual PlotResults based on the given PlotDefinitions.
		/// Will create a new result folder if needed, and the plot definitions will always be returned in alphabetical order.
		/// </summary>
		protected virtual void SetupInitialPlotResults()
		{
			// The returned list is never null; it is empty when the plotting or object browser
			// service is unavailable or the type does not support plotting.
			List<IPlotDefinitionBase> plotDefinitionBases = this.getPlotDefinitionBases();

			if (plotDefinitionBases != null && plotDefinitionBases.Count > 0)
			{
				ResultGroup group = null;
				// The group is created once and found again by id afterwards, so repeated setup
				// calls do not create a second plot group.
				if (plotResultGroupId == Guid.Empty || GetPlotResultGroup() == null)
				{
					group = new ResultGroup(this.Id, ResourceStringHelper.GetExecutableResourceString("operational.plot.result.group.caption"));
					plotResultGroupId = group.Id;
				}
				else
					group = GetPlotResultGroup();

				// A result is added only for a definition that has none yet, so running setup
				// again adds no duplicates.
				foreach (IPlotDefinitionBase defBase in plotDefinitionBases)
				{
					PlotResult plotResult = getPlotResult(group, defBase);
					if (plotResult == null)
					{
						plotResult = new PlotResult(ResourceString.FromLiteral(defBase.Name), this);
						plotResult.PlotDefinitionId = defBase.DefinitionId;
						group.Add(plotResult);
					}
				}
				//the group may have been created in this run of setup intial plot results so add it
				//if it is not already in the result groups.
				if (!ResultGroups.Contains(group))
				{
					ResultGroups.Add(group);
				}
			}
		}

		private PlotResult getPlotResult(ResultGroup group, IPlotDefinitionBase plotDefinitionBase)
		{
			PlotResult plotResult = null;

			//were having some issues with Null Plot Results being added to the group.  Generally it happens
			//when a form is being loaded in the analysis browser.  While they are loaded its possible that.
			//running Setup plot results is getting called after a route has been completed and this will result in group being null
			//which is BAD
			if (group != null)
			{
				foreach (IResult result in group)
				{
					PlotResult check = result as PlotResult;
					if ((check != null) && (check.PlotDefinitionId == plotDefinitionBase.DefinitionId))
					{
						plotResult = check;
						break;
					}
				}
			}
			return plotResult;
		}

		private List<IPlotDefinitionBase> getPlotDefinitionBases()
		{
			List<IPlotDefinitionBase> plotDefinitionBases = new List<IPlotDefinitionBase>();
			// The object browser service is required because later steps resolve plots by id
			// through it.
			if (ServiceManager.IsPlottingServiceAvailable && ServiceManager.IsObjectBrowserServiceAvailable &&
				ServiceManager.PlottingService.DoesTypeSupportPlotting(GetType()))
			{
				plotDefinitionBases.AddRange(ServiceManager.PlottingService.GetPlotDefinitions(GetType(), this));
				List<IPlotDefinitionBase> defaultExclusionsPlotDefinitions =
					ServiceManager.PlottingService.GetDefaultExcludedPlotDefinitions(this.GetType(), this);

				//remove these always from the list.  These Definitions can not be excluded
				foreach (IPlotDefinitionBase def in defaultExclusionsPlotDefinitions)
				{
					plotDefinitionBases.Remove(def);
				}

				//Now remove the exclude definitions
				foreach (Guid id in plotDefinitionExclusions)
				{
					IPlotDefinitionBase pDef = null;

					foreach (IPlotDefinitionBase defBase in plotDefinitionBases)
					{
						if (defBase.DefinitionId == id)
						{
							pDef = defBase;
						}
					}

					if (pDef != null)
					{
						plotDefinitionBases.Remove(pDef);
					}
				}
			}
			return plotDefinitionBases;
		}

		/// <summary>
		/// The Default and plot plan excluded plot result definitions should not be in the result folder,
		/// they are deleted from the result folder here for older forms and old project data.
		/// </summary>
		private void deleteExcludedPlotsFromResultFolder()
		{
			ResultGroup group = GetPlotResultGroup();

			List<IPlotDefinitionBase> definitions = getExcludedDefinitions();
			List<PlotResult> resultsToRemove = new List<PlotResult>();
			if (group != null)
			{
				foreach (IResult result in group)
				{
					// Linked results are skipped, so only results owned by this group are changed.
					if (result is PlotResult && !result.IsLinkedResult)
					{
						IPlotBase plot = ((PlotResult)result).GetResultPlotObject();
						if (plot is IPlot)
						{
							foreach (IPlotDefinitionBase definitionBase in definitions)
							{
								if (((IPlot)plot).Definition.DefinitionId == definitionBase.DefinitionId)
								{
									// A result that matches an excluded definition stays in the
									// group, but its plot object is detached.
									result.ResultObject = null;
									break;
								}
							}
						}
						else if (plot is IScatterPlotMatrix)
						{
							foreach (IPlotDefinitionBase definitionBase in definitions)
							{
								if (((IScatterPlotMatrix)plot).Definition.DefinitionId == definitionBase.DefinitionId)
								{
									result.ResultObject = null;
									break;
								}
							}
						}
						else if (plot == null) //think this is old data which has regular results in the plot result group
						{
							// Items are collected and removed after the loop, because removing
							// them while enumerating the group would break the enumeration.
							resultsToRemove.Add(result as PlotResult);
						}
					}
				}
				foreach (PlotResult result in resultsToRemove)
				{
					group.Remove(result);
				}
			}
		}

		private List<IPlotDefinitionBase> getExcludedDefinitions()
		{
			List<IPlotDefinitionBase> definitions = new List<IPlotDefinitionBase>();
			definitions.AddRange(ServiceManager.PlottingService.GetDefaultExcludedPlotDefinitions(this.GetType(), this));

			foreach (IPlotDefinitionBase def in ServiceManager.PlottingService.GetPlotDefinitions(this.GetType(), this))
			{
				if (this.PlotDefinitionExclusions.Contains(def.DefinitionId))
				{
					definitions.Add(def);
				}
			}
			return definitions;
		}

		protected override void OnParentChanged(bool loadingIntoRepository)
		{
			base.OnParentChanged(loadingIntoRepository);

			// Setup runs only on a real reparent, not while loading into a repository, and the
			// copy cache stays locked until setup ends, even if it throws.
			if (loadingIntoRepository == false && this.Repository != null)
			{
				Services.ServiceManager.ObjectBrowserService.LockObjectBrowserCopyCache();
				try
				{
					Services.ServiceManager.ObjectBrowserService.AddObjectToCopyCache(this);
					this.SetupInitialPlotResults();
				}
				finally
				{
					Services.ServiceManager.ObjectBrowserService.UnlockObjectBrowserCopyCache();
				}
			}
		}

		/// <summary>
		/// Creates this operational object's Plot objects based on the given plot definition bases.
		/// Then adds these Plot objects to the plot result group
		/// </summary>
		protected virtual void CreatePlots()
		{
			if (ServiceManager.IsPlottingServiceAvailable && ServiceManager.PlottingService.DoesTypeSupportPlotting(GetType()))
			{
				// This runs first so the group exists and old entries are removed before plots are
				// attached.
				updatePlotResults();

				//add all the plot definitions to the result folder
				if (this.plotResultGroupId != Guid.Empty)
				{
					ResultGroup group = GetPlotResultGroup();
					if (group != null)
					{
						List<IPlotDefinitionBase> plotDefinitionBases = getPlotDefinitionBases();

						if (plotDefinitionBases.Count > 0)
						{
							UIUtils.PostMainApplicationStatusMessage(ResourceStringHelper.GetExecutableResourceString("creating.plots.status.message", Name));

							foreach (IPlotDefinitionBase defBase in plotDefinitionBases)
							{
								// Each plot is built from a copy, so changes made while rendering
								// do not alter the shared definition from the service.
								IPlotDefinitionBase defBaseCopy = defBase.Copy() as IPlotDefinitionBase;

								ObjectUtils.SetObjectDisplayCaptionAndName(defBaseCopy, defBase.Name);

								PlotResult plotResult = getPlotResult(group, defBaseCopy);
								if (plotResult == null)
								{
									plotResult = new PlotResult(ResourceString.FromLiteral(defBaseCopy.Name), this);
									plotResult.PlotDefinitionId = defBaseCopy.DefinitionId;
									group.Add(plotResult);
								}
								createPlotForResult(plotResult, defBaseCopy);
							}
						}
					}
				}
			}
		}

		public ResultGroup GetPlotResultGroup()
		{
			ResultGroup group = null;

			if (plotResultGroupId != Guid.Empty)
			{
				// There is no early break, so if several groups share the id, the last one wins.
				foreach (ResultGroup g in this.ResultGroups)
				{
					if (g.Id == this.plotResultGroupId)
					{
						group = g;
					}
				}
			}

			return group;
		}

		private void createPlotForResult(PlotResult result, IPlotDefinitionBase plotDefinitionBase)
		{
			if (ServiceManager.IsPlottingServiceAvailable)
			{
				IPlotBase plot = getPlotFromRenderedPlots(plotDefinitionBase);

				try
				{
					// A new plot id is recorded only after CreatePlot returns; if it throws,
					// nothing is recorded and the error is only logged.
					if (plot == null)	//need to create it.
					{
						plot = ServiceManager.PlottingService.CreatePlot(plotDefinitionBase, this);
						renderedPlotIds.Add(plot.Id);
					}
					else
					{
						ServiceManager.PlottingService.SetPlotSettingsFromExecutable(plot, this);
					}

					plot.Invalidate();	//as with PlotResult above, ensure plot recalculations
					// The plot is renamed for this result folder, but it is only reparented when
					// it has no parent yet.
					if (plot.Parent != this.ResultFolder)
					{
						ObjectUtils.SetObjectDisplayCaptionAndName(plot, plotDefinitionBase.DisplayCaption, this.ResultFolder);
						if (plot.Parent == null)
						{
							plot.Parent = this.ResultFolder;
						}
					}
					result.ResultObject = plot;
					result.Modified = true;
				}
				catch(Exception e)
				{
					if (ServiceManager.IsLoggingServiceAvailable)
					{
						Logging.LoggingServiceProxy.Error("Plot failed to render", e);
					}
				}
			}
		}

		private IPlotBase getPlotFromRenderedPlots(IPlotDefinitionBase plotDefinitionBase)
		{
			IPlotBase plot = null;

			//need to get rid of orphaned ids.
			List<Guid> invalidIds = new List<Guid>();
			// Orphans are collected first and removed afterwards, because removing from a list
			// while enumerating it throws.
			foreach (Guid id in renderedPlotIds)
			{
				if (!(ServiceManager.ObjectBrowserService.GetObject(id) is IPlotBase))
				{
					invalidIds.Add(id);
				}
			}
			foreach (Guid id in invalidIds)
			{
				renderedPlotIds.Remove(id);
			}

			// Only plot and scatter plot matrix definitions can match; any other definition type
			// returns null, which makes the caller create a new plot.
			if (plotDefinitionBase is IPlotDefinition)
			{
				IPlot tPlot = null;
				foreach (Guid plotId in renderedPlotIds)
				{
					tPlot = ServiceManager.ObjectBrowserService.GetObject(plotId) as IPlot;
					if ((tPlot != null) && (tPlot.Definition.DefinitionId == plotDefinitionBase.DefinitionId))
					{
						break;
					}
					tPlot = null;
				}
				plot = tPlot;
			}
			else if (plotDefinitionBase is IScatterPlotMatrixDefinition)
			{
				IScatterPlotMatrix tPlot = null;
				foreach (Guid plotId in renderedPlotIds)
				{
					tPlot = ServiceManager.ObjectBrowserService.GetObject(plotId) as IScatterPlotMatrix;
					if ((tPlot != null) && (tPlot.Definition.DefinitionId == plotDefinitionBase.DefinitionId))
					{
						break;
					}
					tPlot = null;
				}
				plot = tPlot;
			}
			return plot;
		}

		private void updatePlotResults()
		{
			SetupInitialPlotResults();

			//Some older projects did not prevent the deletion of stock plot definition.  This happens in old tschemes 
			//and can (does) have null result objects in the result group.  As the projects get opened delete those
			//entries from the Result group
			deleteExcludedPlotsFromResultFolder();
		}
	}
}
