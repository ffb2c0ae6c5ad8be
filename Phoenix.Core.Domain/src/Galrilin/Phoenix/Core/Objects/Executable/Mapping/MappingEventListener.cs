/*
 * Relays change notifications from one executable's object graph as its own events, so a consumer
 * subscribes once instead of walking datasource parameters, context mappings, dependent mapping
 * contexts, datasource mappings, mapped contexts and columns itself. SetExecutable hooks the
 * executable and then every existing item down the graph, and the collection Added, Removed,
 * Replaced and Clearing handlers hook or unhook items as the graph changes, so each add path has a
 * remove path that must stay in step with it. Each relay first checks that the repository's root
 * object is not unloading and that the matching event has subscribers, then wraps the source args
 * together with the executable and the owning datasource parameter. Column events and output sort
 * index events can be narrowed per subscriber through contextInclusions, which is keyed by each
 * delegate's Target. DetachEvents drops all subscribers and, during disposal, unhooks the graph.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Collections;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
	[Serializable]
	public sealed class MappingEventListener : SerializableObject
	{
		/// <summary>
		/// The executable whose graph is hooked, placed into every relayed args object; null means
		/// the listener is attached to nothing, and isNotUnloading then always allows relaying.
		/// </summary>
		[NonSerialized]
		private IExecutable executable = null;
		/// <summary>
		/// A collection of objects that are allowed to receive column events only
		/// for certain contexts.
		/// </summary>
		[NonSerialized]
		private Dictionary<object, Dictionary<IMappingContext, object>> contextInclusions = new Dictionary<object, Dictionary<IMappingContext, object>>();

		#region Events
		#region DatasourceParameter events
		/// <summary>
		/// Each public event stores its subscribers in one of these plain delegate fields, so the
		/// handlers below can test for null, invoke directly or walk GetInvocationList for
		/// filtering, and DetachEvents can clear them by assignment.
		/// </summary>
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<DatasourceChangedEventArgs> mappedDatasourceChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<DatasourceResultChangedEventArgs> mappedDatasourceResultChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<EventArgs> datasourceParameterDisplayTextChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<EventArgs> datasourceParameterInputObjectChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<EventArgs> datasourceParameterInputObjectChanging;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> datasourceParameterModifiedChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<EventArgs> primaryDatasourceParameterChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<EventArgs> datasourceMappingIsMappedToDatasourceChanged;

		/// <summary>
		/// Explicit add and remove accessors keep the subscriber list in the private field rather
		/// than in a compiler-generated one, which is what lets the filtering code read the
		/// invocation list of the same delegate.
		/// </summary>
		public event MappingDatasourceParameterEventHandler<DatasourceChangedEventArgs> MappedDatasourceChanged { add { this.mappedDatasourceChanged += value; } remove { this.mappedDatasourceChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<DatasourceResultChangedEventArgs> MappedDatasourceResultChanged { add { this.mappedDatasourceResultChanged += value; } remove { this.mappedDatasourceResultChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<EventArgs> DatasourceParameterDisplayTextChanged { add { this.datasourceParameterDisplayTextChanged += value; } remove { this.datasourceParameterDisplayTextChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<EventArgs> DatasourceParameterInputObjectChanged { add { this.datasourceParameterInputObjectChanged += value; } remove { this.datasourceParameterInputObjectChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<EventArgs> DatasourceParameterInputObjectChanging { add { this.datasourceParameterInputObjectChanging += value; } remove { this.datasourceParameterInputObjectChanging -= value; } }
		public event MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> DatasourceParameterModifiedChanged { add { this.datasourceParameterModifiedChanged += value; } remove { this.datasourceParameterModifiedChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<EventArgs> PrimaryDatasourceParameterChanged { add { this.primaryDatasourceParameterChanged += value; } remove { this.primaryDatasourceParameterChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<EventArgs> DatasourceMappingIsMappedToDatasourceChanged { add { this.datasourceMappingIsMappedToDatasourceChanged += value; } remove { this.datasourceMappingIsMappedToDatasourceChanged -= value; } }
		#endregion
		#region ContextMapping events
		/// <summary>
		/// Context mapping collection events are relayed with collection args that carry the owning
		/// datasource parameter and the collection itself.
		/// </summary>
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemEventArgs<IContextMapping>, GenericCollection<IContextMapping>> contextMappingAdded;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemEventArgs<IContextMapping>, GenericCollection<IContextMapping>> contextMappingRemoved;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemReplacedEventArgs<IContextMapping>, GenericCollection<IContextMapping>> contextMappingReplaced;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<EventArgs, GenericCollection<IContextMapping>> contextMappingsClearing;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ModifiedChangedEventArgs, GenericCollection<IContextMapping>> contextMappingsModifiedChanged;
		/// <summary>
		/// Relays the collection's ItemModifiedChanged, so it carries only the datasource parameter
		/// and not the collection, unlike ContextMappingsModifiedChanged.
		/// </summary>
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> contextMappingModifiedChanged;
		/// <summary>
		/// Raised for IsRequiredChanged on a single context mapping; its args hold only the
		/// mapping, with no executable or parameter.
		/// </summary>
		[NonSerialized]
		private EventHandler<ContextMappingEventArgs> contextMappingIsRequiredChanged;

		public event MappingParameterCollectionEventHandler<ItemEventArgs<IContextMapping>, GenericCollection<IContextMapping>> ContextMappingAdded { add { this.contextMappingAdded += value; } remove { this.contextMappingAdded -= value; } }
		public event MappingParameterCollectionEventHandler<ItemEventArgs<IContextMapping>, GenericCollection<IContextMapping>> ContextMappingRemoved { add { this.contextMappingRemoved += value; } remove { this.contextMappingRemoved -= value; } }
		public event MappingParameterCollectionEventHandler<ItemReplacedEventArgs<IContextMapping>, GenericCollection<IContextMapping>> ContextMappingReplaced { add { this.contextMappingReplaced += value; } remove { this.contextMappingReplaced -= value; } }
		public event MappingParameterCollectionEventHandler<EventArgs, GenericCollection<IContextMapping>> ContextMappingsClearing { add { this.contextMappingsClearing += value; } remove { this.contextMappingsClearing -= value; } }
		public event MappingParameterCollectionEventHandler<ModifiedChangedEventArgs, GenericCollection<IContextMapping>> ContextMappingsModifiedChanged { add { this.contextMappingsModifiedChanged += value; } remove { this.contextMappingsModifiedChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> ContextMappingModifiedChanged { add { this.contextMappingModifiedChanged += value; } remove { this.contextMappingModifiedChanged -= value; } }
		public event EventHandler<ContextMappingEventArgs> ContextMappingIsRequiredChanged { add { this.contextMappingIsRequiredChanged += value; } remove { this.contextMappingIsRequiredChanged -= value; } }
		#endregion
		#region MappedContext events
		/// <summary>
		/// Mapped context events use dictionary args and report the mapping context with an item
		/// index of -1.
		/// </summary>
		[NonSerialized]
		private MappingParameterDictionaryEventHandler<ItemEventArgs<IMappingContext>, MappedContextDictionary> mappedContextAdded;
		[NonSerialized]
		private MappingParameterDictionaryEventHandler<ItemEventArgs<IMappingContext>, MappedContextDictionary> mappedContextRemoved;

		public event MappingParameterDictionaryEventHandler<ItemEventArgs<IMappingContext>, MappedContextDictionary> MappedContextAdded { add { this.mappedContextAdded += value; } remove { this.mappedContextAdded -= value; } }
		public event MappingParameterDictionaryEventHandler<ItemEventArgs<IMappingContext>, MappedContextDictionary> MappedContextRemoved { add { this.mappedContextRemoved += value; } remove { this.mappedContextRemoved -= value; } }
		#endregion
		#region DependentMappingContext events
		/// <summary>
		/// Dependent mapping context events are relayed at collection level only; the individual
		/// contexts in the collection are never hooked.
		/// </summary>
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemEventArgs<IMappingContext>, GenericCollection<IMappingContext>> dependentMappingContextAdded;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemEventArgs<IMappingContext>, GenericCollection<IMappingContext>> dependentMappingContextRemoved;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemReplacedEventArgs<IMappingContext>, GenericCollection<IMappingContext>> dependentMappingContextReplaced;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<EventArgs, GenericCollection<IMappingContext>> dependentMappingContextsClearing;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ModifiedChangedEventArgs, GenericCollection<IMappingContext>> dependentMappingContextsModifiedChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> dependentMappingContextModifiedChanged;

		public event MappingParameterCollectionEventHandler<ItemEventArgs<IMappingContext>, GenericCollection<IMappingContext>> DependentMappingContextAdded { add { this.dependentMappingContextAdded += value; } remove { this.dependentMappingContextAdded -= value; } }
		public event MappingParameterCollectionEventHandler<ItemEventArgs<IMappingContext>, GenericCollection<IMappingContext>> DependentMappingContextRemoved { add { this.dependentMappingContextRemoved += value; } remove { this.dependentMappingContextRemoved -= value; } }
		public event MappingParameterCollectionEventHandler<ItemReplacedEventArgs<IMappingContext>, GenericCollection<IMappingContext>> DependentMappingContextReplaced { add { this.dependentMappingContextReplaced += value; } remove { this.dependentMappingContextReplaced -= value; } }
		public event MappingParameterCollectionEventHandler<EventArgs, GenericCollection<IMappingContext>> DependentMappingContextsClearing { add { this.dependentMappingContextsClearing += value; } remove { this.dependentMappingContextsClearing -= value; } }
		public event MappingParameterCollectionEventHandler<ModifiedChangedEventArgs, GenericCollection<IMappingContext>> DependentMappingContextsModifiedChanged { add { this.dependentMappingContextsModifiedChanged += value; } remove { this.dependentMappingContextsModifiedChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> DependentMappingContextModifiedChanged { add { this.dependentMappingContextModifiedChanged += value; } remove { this.dependentMappingContextModifiedChanged -= value; } }
		#endregion
		#region DatasourceMapping events
		/// <summary>
		/// Raised when a datasource mapping's modified state changes, with the parameter taken from
		/// the mapping named in the args.
		/// </summary>
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> datasourceMappingModifiedChanged;

		public event MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> DatasourceMappingModifiedChanged { add { this.datasourceMappingModifiedChanged += value; } remove { this.datasourceMappingModifiedChanged -= value; } }
		#endregion
		#region ColumnInformation events
		/// <summary>
		/// Added, Removed, Replaced and ColumnInformationModifiedChanged are filtered through
		/// contextInclusions; Clearing and the collection-level ModifiedChanged always go to every
		/// subscriber.
		/// </summary>
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> columnInformationAdded;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> columnInformationRemoved;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ItemReplacedEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> columnInformationReplaced;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<EventArgs, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> columnInformationsClearing;
		[NonSerialized]
		private MappingParameterCollectionEventHandler<ModifiedChangedEventArgs, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> columnInformationsModifiedChanged;
		[NonSerialized]
		private MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> columnInformationModifiedChanged;
		/// <summary>
		/// Raised from a column's OutputSortInformation.SortIndexChanged with the sort information
		/// object as sender, and filtered by whether the column is mapped to one of a subscriber's
		/// included contexts.
		/// </summary>
		[NonSerialized]
		private EventHandler<ContextSortIndexChangedEventArgs> dataSortContextIndexChanged;
		/// <summary>
		/// Raised from OutputSortInformation.SortDirectionChanged with the column as sender; no
		/// context filtering applies.
		/// </summary>
		[NonSerialized]
		private EventHandler<ContextSortDirectionChangedEventArgs> dataSortContextDirectionChanged;
		/// <summary>
		/// Raised both from SortInformation.SortIndexChanged and from the column's own
		/// ContextSortIndexChanged, without context filtering.
		/// </summary>
		[NonSerialized]
		private EventHandler<ContextSortIndexChangedEventArgs> sortContextIndexChanged;

		public event MappingParameterCollectionEventHandler<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> ColumnInformationAdded { add { this.columnInformationAdded += value; } remove { this.columnInformationAdded -= value; } }
		public event MappingParameterCollectionEventHandler<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> ColumnInformationRemoved { add { this.columnInformationRemoved += value; } remove { this.columnInformationRemoved -= value; } }
		public event MappingParameterCollectionEventHandler<ItemReplacedEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> ColumnInformationReplaced { add { this.columnInformationReplaced += value; } remove { this.columnInformationReplaced -= value; } }
		public event MappingParameterCollectionEventHandler<EventArgs, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> ColumnInformationsClearing { add { this.columnInformationsClearing += value; } remove { this.columnInformationsClearing -= value; } }
		public event MappingParameterCollectionEventHandler<ModifiedChangedEventArgs, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>> ColumnInformationsModifiedChanged { add { this.columnInformationsModifiedChanged += value; } remove { this.columnInformationsModifiedChanged -= value; } }
		public event MappingDatasourceParameterEventHandler<ModifiedChangedEventArgs> ColumnInformationModifiedChanged { add { this.columnInformationModifiedChanged += value; } remove { this.columnInformationModifiedChanged -= value; } }
		public event EventHandler<ContextSortIndexChangedEventArgs> DataSortContextIndexChanged { add { this.dataSortContextIndexChanged += value; } remove { this.dataSortContextIndexChanged -= value; } }
		public event EventHandler<ContextSortDirectionChangedEventArgs> DataSortContextDirectionChanged { add { this.dataSortContextDirectionChanged += value; } remove { this.dataSortContextDirectionChanged -= value; } }
		public event EventHandler<ContextSortIndexChangedEventArgs> SortContextIndexChanged { add { this.sortContextIndexChanged += value; } remove { this.sortContextIndexChanged -= value; } }
		#endregion
		#endregion

		#region Construction
		/// <summary>
		/// Only this assembly creates listeners; the executable field is still null when
		/// SetExecutable runs here, so it skips unhooking and goes straight to hooking the graph.
		/// </summary>
		internal MappingEventListener(IExecutable executable)
		{
			// The field initializer does not run when an instance is rebuilt by the serialization
			// constructor, so contextInclusions is null after deserialization until something sets
			// it again.
			this.contextInclusions = new Dictionary<object, Dictionary<IMappingContext, object>>();
			this.SetExecutable(executable);
		}

		/// <summary>
		/// All state is NonSerialized, so a deserialized listener has no executable, no subscribers
		/// and a null contextInclusions; the public inclusion methods would throw on it.
		/// </summary>
		protected MappingEventListener(SerializationInfo info, StreamingContext context) : base(info, context) { }
		#endregion

		#region Disposal
		/// <summary>
		/// Only the inclusion table is cleared here; the subscriber fields and the handlers on the
		/// executable graph are dealt with in DetachEvents.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// contextInclusions may be null after deserialization, hence the check.
				if (this.contextInclusions != null)
					this.contextInclusions.Clear();
			}
		}
		#endregion

		#region Event Methods
		#region Public
		/// <summary>
		/// Causes the event listener to only trigger column events when the message
		/// is from the specified context.
		/// </summary>
		/// <param name="listener"></param>
		/// <param name="mappingContext"></param>
		public void AddContextInclusion(object listener, IMappingContext mappingContext)
		{
			// The listener must be the same object as the Target of the delegate it subscribed,
			// because filtering compares each delegate's Target with these keys; a handler on a
			// static method has a null Target and so cannot be narrowed. Example: a control
			// subscribes ColumnInformationAdded with an instance method and calls
			// AddContextInclusion(control, A); columns added to A's mapped context reach it,
			// columns added to B's do not, and subscribers with no entry still hear both.
			Dictionary<IMappingContext, object> contexts;
			// Both listener and mappingContext are dictionary keys, so neither may be null;
			// ContainsKey throws ArgumentNullException otherwise.
			if (!this.contextInclusions.ContainsKey(listener))
			{
				// The per-listener context set is created on first use and kept as a dictionary
				// used only for its keys.
				contexts = new Dictionary<IMappingContext, object>();
				this.contextInclusions.Add(listener, contexts);
			}
			else
			{
				contexts = this.contextInclusions[listener];
			}

			// Adding the same context twice is ignored; the value is unused and only the key set
			// matters.
			if (!contexts.ContainsKey(mappingContext))
				contexts.Add(mappingContext, null);
		}
		
		/// <summary>
		/// Unknown listeners and contexts are ignored. Example: a listener with contexts {A, B}
		/// that removes A keeps {B}; removing B then empties the set, so the listener's entry goes
		/// and it hears every context again.
		/// </summary>
		public void RemoveContextInclusion(object listener, IMappingContext mappingContext)
		{
			if (this.contextInclusions.ContainsKey(listener))
			{
				Dictionary<IMappingContext, object> contexts = this.contextInclusions[listener];
				if (contexts.ContainsKey(mappingContext))
				{
					contexts.Remove(mappingContext);
					// An empty inclusion set is dropped so the listener falls back to hearing all
					// contexts, rather than being kept with an empty set that would block every
					// column event.
					if (contexts.Count == 0)
						this.contextInclusions.Remove(listener);
				}
			}
		}
		
		/// <summary>
		/// Causes the event listener to trigger column events for any context.
		/// </summary>
		/// <param name="listener"></param>
		public void ListenToAllContexts(object listener)
		{
			// Removing the entry returns the listener to hearing every context; a listener with no
			// entry is left as it is.
			if (this.contextInclusions.ContainsKey(listener))
				this.contextInclusions.Remove(listener);
		}
		#endregion
		#region Internal/Protected
		/// <summary>
		/// Calling this again with the same executable unhooks and re-hooks the whole graph, so
		/// handlers end up attached once rather than twice.
		/// </summary>
		internal void SetExecutable(IExecutable executable)
		{
			// The old executable's handlers are detached before the field is overwritten;
			// otherwise its events would keep reaching this listener after it is no longer
			// tracked.
			if (this.executable != null)
				this.removeExecutableEvents();

			this.executable = executable;

			// Passing null is allowed and leaves the listener detached from any executable.
			this.addExecutableEvents();
		}

		/// <summary>
		/// Existing parameters are hooked before the collection events, and newly added parameters
		/// are hooked later through datasourceParameters_Added, so every parameter present at any
		/// time is covered.
		/// </summary>
		private void addExecutableEvents()
		{
			// Executable
			if (this.executable != null)
			{
				#region Datasource Parameters
				// Subscribing to disposal lets the listener drop every handler it hung on the
				// executable's object graph when that graph goes away.
				this.executable.ObjectDisposing += new EventHandler(this.executable_ObjectDisposing);
				// All current parameters
				foreach (IDatasourceParameter datasourceParameter in executable.DatasourceParameters)
					this.addDatasourceParameterEvents(datasourceParameter);

				// New datasource parameter
				this.executable.DatasourceParameters.Added += new ItemEventHandler<IDatasourceParameter>(this.datasourceParameters_Added);
				// Removed datasource parameter
				this.executable.DatasourceParameters.Removed += new ItemEventHandler<IDatasourceParameter>(this.datasourceParameters_Removed);
				// Replaced datasource parameter
				this.executable.DatasourceParameters.Replaced += new ItemReplacedEventHandler<IDatasourceParameter>(this.datasourceParameters_Replaced);
				// Datasource parameters are clearing
				this.executable.DatasourceParameters.Clearing += new EventHandler(this.datasourceParameters_Clearing);
				#endregion
			}
		}

		/// <summary>
		/// Mirrors addExecutableEvents step for step; any subscription added there must be removed
		/// here, or the executable's graph keeps a reference to this listener.
		/// </summary>
		private void removeExecutableEvents()
		{
			// Executable
			if (this.executable != null)
			{
				#region Datasource Parameters
				// Removing a newly created delegate works because delegate equality compares
				// target and method, not the delegate instance.
				this.executable.ObjectDisposing -= new EventHandler(this.executable_ObjectDisposing);

				// All current parameters
				foreach (IDatasourceParameter datasourceParameter in executable.DatasourceParameters)
					this.removeDatasourceParameterEvents(datasourceParameter);

				// New datasource parameter
				this.executable.DatasourceParameters.Added -= new ItemEventHandler<IDatasourceParameter>(this.datasourceParameters_Added);
				// Removed datasource parameter
				this.executable.DatasourceParameters.Removed -= new ItemEventHandler<IDatasourceParameter>(this.datasourceParameters_Removed);
				// Replaced datasource parameter
				this.executable.DatasourceParameters.Replaced -= new ItemReplacedEventHandler<IDatasourceParameter>(this.datasourceParameters_Replaced);
				// Datasource parameters are clearing
				this.executable.DatasourceParameters.Clearing -= new EventHandler(this.datasourceParameters_Clearing);
				#endregion
			}
		}

		/// <summary>
		/// Unhooks the whole graph but leaves the executable field set, so isNotUnloading still
		/// consults its repository and later relays would still carry it.
		/// </summary>
		private void executable_ObjectDisposing(object sender, EventArgs e)
		{
			this.removeExecutableEvents();
		}
		#endregion

		#region Private
		#region DatasourceParameters
		#region DatasourceParameter
		/// <summary>
		/// Handlers for the executable's parameter collection only keep the hooks in step with its
		/// contents; none of them raises a public event.
		/// </summary>
		private void datasourceParameters_Added(object sender, ItemEventArgs<IDatasourceParameter> e)
		{
			this.addDatasourceParameterEvents(e.Item);
		}

		private void datasourceParameters_Removed(object sender, ItemEventArgs<IDatasourceParameter> e)
		{
			this.removeDatasourceParameterEvents(e.Item);
		}

		/// <summary>
		/// The old parameter is unhooked before the new one is hooked, so replacing an item with
		/// itself leaves it hooked exactly once.
		/// </summary>
		private void datasourceParameters_Replaced(object sender, ItemReplacedEventArgs<IDatasourceParameter> e)
		{
			this.removeDatasourceParameterEvents(e.OldItem);
			this.addDatasourceParameterEvents(e.NewItem);
		}

		/// <summary>
		/// The sender is expected to be the executable's parameter collection, whose items are
		/// enumerated here while they are still present.
		/// </summary>
		private void datasourceParameters_Clearing(object sender, EventArgs e)
		{
			// Handlers come off before the collection empties, while the items can still be
			// enumerated; no Removed event follows for each item.
			foreach (IDatasourceParameter datasourceParameter in (sender as DatasourceParameterCollection))
				this.removeDatasourceParameterEvents(datasourceParameter);
		}

		/// <summary>
		/// Hooks the parameter's own events, then, when ContextMappings is present, the mapping
		/// collection and each mapping, the dependent context collection and the whole datasource
		/// mapping subtree; dependent contexts themselves get no per-item handlers.
		/// </summary>
		private void addDatasourceParameterEvents(IDatasourceParameter datasourceParameter)
		{
			// DatasourceSet is relayed as MappedDatasourceChanged, and DatasourceResultSet as
			// MappedDatasourceResultChanged.
			datasourceParameter.DatasourceSet += new DatasourceChangedEventHandler(this.datasourceParameter_DatasourceSet);
			datasourceParameter.DatasourceResultSet += new DatasourceResultChangedEventHandler(this.datasourceParameter_DatasourceResultSet);
			// DisplayTextChanged
			datasourceParameter.DisplayTextChanged += new EventHandler(this.datasourceParameter_DisplayTextChanged);

			// InputObjectChanged
			datasourceParameter.InputObjectChanged += new ItemReplacedEventHandler<object>(this.datasourceParameter_InputObjectChanged);
			// InputObjectChanging
			datasourceParameter.InputObjectChanging += new ItemReplacedEventHandler<object>(this.datasourceParameter_InputObjectChanging);
			// ModifiedChanged
			datasourceParameter.ModifiedChanged += new ModifiedChangedEventHandler(this.datasourceParameter_ModifiedChanged);
			// PrimaryDatasourceParameterChanged
			datasourceParameter.PrimaryDatasourceParameterChanged += new EventHandler(this.datasourceParameter_PrimaryDatasourceParameterChanged);
			// Without context mappings, dependent contexts and the datasource mapping are not
			// hooked either.
			if (datasourceParameter.ContextMappings == null)
				return;

			#region ContextMappings
			// These four keep per-mapping IsRequiredChanged hooks in step with the collection's
			// contents as well as relaying the change.
			datasourceParameter.ContextMappings.Added += new ItemEventHandler<IContextMapping>(this.contextMappings_Added);
			datasourceParameter.ContextMappings.Removed += new ItemEventHandler<IContextMapping>(this.contextMappings_Removed);
			datasourceParameter.ContextMappings.Replaced += new ItemReplacedEventHandler<IContextMapping>(this.contextMappings_Replaced);
			datasourceParameter.ContextMappings.Clearing += new EventHandler(this.contextMappings_Clearing);

			// ItemModifiedChanged reports a change to one mapping and is relayed as
			// ContextMappingModifiedChanged; ModifiedChanged reports the collection and is relayed
			// as ContextMappingsModifiedChanged.
			datasourceParameter.ContextMappings.ItemModifiedChanged += new ModifiedChangedEventHandler(this.contextMappings_ItemModifiedChanged);
			datasourceParameter.ContextMappings.ModifiedChanged += new ModifiedChangedEventHandler(this.contextMappings_ModifiedChanged);

			// Add all contexts
			foreach (IContextMapping mapping in datasourceParameter.ContextMappings)
				this.addContextMappingEvents(mapping);
			#endregion
			#region DependentMappingContexts
			// DependentMappingContexts is hooked without a null check, so it must be non-null
			// whenever ContextMappings is.
			datasourceParameter.DependentMappingContexts.Added += new ItemEventHandler<IMappingContext>(this.dependentMappingContexts_Added);
			datasourceParameter.DependentMappingContexts.Removed += new ItemEventHandler<IMappingContext>(this.dependentMappingContexts_Removed);
			datasourceParameter.DependentMappingContexts.Replaced += new ItemReplacedEventHandler<IMappingContext>(this.dependentMappingContexts_Replaced);
			datasourceParameter.DependentMappingContexts.Clearing += new EventHandler(this.dependentMappingContexts_Clearing);

			// The collection's ModifiedChanged becomes DependentMappingContextsModifiedChanged and
			// its ItemModifiedChanged becomes DependentMappingContextModifiedChanged.
			datasourceParameter.DependentMappingContexts.ModifiedChanged += new ModifiedChangedEventHandler(this.dependentMappingContexts_ModifiedChanged);
			datasourceParameter.DependentMappingContexts.ItemModifiedChanged += new ModifiedChangedEventHandler(this.dependentMappingContexts_ItemModifiedChanged);
			#endregion
			#region DatasourceMapping
			// DatasourceMapping is dereferenced unguarded in both the add and remove paths and
			// must be non-null.
			this.addDatasourceMappingEvents(datasourceParameter.DatasourceMapping);
			#endregion
		}

		/// <summary>
		/// Mirrors addDatasourceParameterEvents; a handler added there without a matching removal
		/// here would keep the parameter holding this listener after it leaves the executable.
		/// </summary>
		private void removeDatasourceParameterEvents(IDatasourceParameter datasourceParameter)
		{
			datasourceParameter.DatasourceSet -= new DatasourceChangedEventHandler(this.datasourceParameter_DatasourceSet);
			datasourceParameter.DatasourceResultSet -= new DatasourceResultChangedEventHandler(this.datasourceParameter_DatasourceResultSet);
			// DisplayTextChanged
			datasourceParameter.DisplayTextChanged -= new EventHandler(this.datasourceParameter_DisplayTextChanged);

			// InputObjectChanged
			datasourceParameter.InputObjectChanged -= new ItemReplacedEventHandler<object>(this.datasourceParameter_InputObjectChanged);
			// InputObjectChanging
			datasourceParameter.InputObjectChanging -= new ItemReplacedEventHandler<object>(this.datasourceParameter_InputObjectChanging);
			// ModifiedChanged
			datasourceParameter.ModifiedChanged -= new ModifiedChangedEventHandler(this.datasourceParameter_ModifiedChanged);
			// PrimaryDatasourceParameterChanged
			datasourceParameter.PrimaryDatasourceParameterChanged -= new EventHandler(this.datasourceParameter_PrimaryDatasourceParameterChanged);
			// Removal checks each part for null separately, so a parameter hooked with null
			// ContextMappings still has its datasource mapping unhooked here, which is harmless
			// because removing an absent handler does nothing.
			if (datasourceParameter.ContextMappings != null)
			{
				#region ContextMappings
				datasourceParameter.ContextMappings.Added -= new ItemEventHandler<IContextMapping>(this.contextMappings_Added);
				datasourceParameter.ContextMappings.Removed -= new ItemEventHandler<IContextMapping>(this.contextMappings_Removed);
				datasourceParameter.ContextMappings.Replaced -= new ItemReplacedEventHandler<IContextMapping>(this.contextMappings_Replaced);
				datasourceParameter.ContextMappings.Clearing -= new EventHandler(this.contextMappings_Clearing);

				datasourceParameter.ContextMappings.ItemModifiedChanged -= new ModifiedChangedEventHandler(this.contextMappings_ItemModifiedChanged);
				datasourceParameter.ContextMappings.ModifiedChanged -= new ModifiedChangedEventHandler(this.contextMappings_ModifiedChanged);

				// Remove all contexts
				foreach (IContextMapping mapping in datasourceParameter.ContextMappings)
					this.removeContextMappingEvents(mapping);
				#endregion
			}
			// This null check has no counterpart on the hooking side, where the dependent contexts
			// are reached only through the ContextMappings check.
			if (datasourceParameter.DependentMappingContexts != null)
			{
				#region DependentMappingContexts
				datasourceParameter.DependentMappingContexts.Added -= new ItemEventHandler<IMappingContext>(this.dependentMappingContexts_Added);
				datasourceParameter.DependentMappingContexts.Removed -= new ItemEventHandler<IMappingContext>(this.dependentMappingContexts_Removed);
				datasourceParameter.DependentMappingContexts.Replaced -= new ItemReplacedEventHandler<IMappingContext>(this.dependentMappingContexts_Replaced);
				datasourceParameter.DependentMappingContexts.Clearing -= new EventHandler(this.dependentMappingContexts_Clearing);

				datasourceParameter.DependentMappingContexts.ModifiedChanged -= new ModifiedChangedEventHandler(this.dependentMappingContexts_ModifiedChanged);
				datasourceParameter.DependentMappingContexts.ItemModifiedChanged -= new ModifiedChangedEventHandler(this.dependentMappingContexts_ItemModifiedChanged);
				#endregion
			}
			#region DatasourceMapping
			// The datasource mapping is unhooked whatever the state of the two collections,
			// matching the unconditional hooking when ContextMappings exists.
			this.removeDatasourceMappingEvents(datasourceParameter.DatasourceMapping);
			#endregion
		}
		#endregion

		#region DatasourceMapping
		/// <summary>
		/// Hooks the mapping's own events, then the mapped context dictionary, then the column
		/// events of each mapped context; a mapping with a null MappedContexts gets only its own
		/// two events.
		/// </summary>
		private void addDatasourceMappingEvents(IDatasourceMapping datasourceMapping)
		{
			datasourceMapping.ModifiedChanged += new ModifiedChangedEventHandler(this.datasourceMapping_ModifiedChanged);
			// IsMappedToDatasourceChanged is relayed as
			// DatasourceMappingIsMappedToDatasourceChanged with the mapping's parameter.
			datasourceMapping.IsMappedToDatasourceChanged += new EventHandler(datasourceMapping_IsMappedToDatasourceChanged);
			if (datasourceMapping.MappedContexts != null)
			{
				#region MappedContexts
				datasourceMapping.MappedContexts.MappedContextAdded += new MappedContextEventHandler(this.mappedContexts_MappedContextAdded);
				datasourceMapping.MappedContexts.MappedContextRemoved += new MappedContextEventHandler(this.mappedContexts_MappedContextRemoved);

				// Mapped contexts already in the dictionary are hooked here, since
				// MappedContextAdded only covers those added later.
				foreach (IMappedContextInformation mappedContextInfo in datasourceMapping.MappedContexts.Values)
					this.addMappedContextEvents(mappedContextInfo);
				#endregion
			}
		}

		/// <summary>
		/// Mirrors addDatasourceMappingEvents, including the walk over every mapped context
		/// currently in the dictionary.
		/// </summary>
		private void removeDatasourceMappingEvents(IDatasourceMapping datasourceMapping)
		{
			datasourceMapping.ModifiedChanged -= new ModifiedChangedEventHandler(this.datasourceMapping_ModifiedChanged);
			datasourceMapping.IsMappedToDatasourceChanged -= new EventHandler(datasourceMapping_IsMappedToDatasourceChanged);
			if (datasourceMapping.MappedContexts != null)
			{
				#region MappedContexts
				datasourceMapping.MappedContexts.MappedContextAdded -= new MappedContextEventHandler(this.mappedContexts_MappedContextAdded);
				datasourceMapping.MappedContexts.MappedContextRemoved -= new MappedContextEventHandler(this.mappedContexts_MappedContextRemoved);

				foreach (IMappedContextInformation mappedContextInfo in datasourceMapping.MappedContexts.Values)
					this.removeMappedContextEvents(mappedContextInfo);
				#endregion
			}
		}

		#region MappedContextInformation
		/// <summary>
		/// Column events are hooked in two places: Added, Removed, Clearing and ModifiedChanged on
		/// the mapped context, which is then the sender, and ItemModifiedChanged and Replaced on
		/// its ColumnInformation collection, which is then the sender; the handlers below depend on
		/// this to cast their sender.
		/// </summary>
		private void addMappedContextEvents(IMappedContextInformation mappedContextInformation)
		{
			mappedContextInformation.ColumnInformationAdded += new ItemEventHandler<IColumnInformation>(this.columnInformation_Added);
			mappedContextInformation.ColumnInformationRemoved += new ItemEventHandler<IColumnInformation>(this.columnInformation_Removed);
			mappedContextInformation.ColumnInformationClearing += new EventHandler(this.columnInformation_Clearing);
			mappedContextInformation.ModifiedChanged += new ModifiedChangedEventHandler(this.columnInformationCollection_ModifiedChanged);
			// ItemModifiedChanged from the column collection is relayed as
			// ColumnInformationModifiedChanged, filtered by context.
			mappedContextInformation.ColumnInformation.ItemModifiedChanged += new ModifiedChangedEventHandler(this.columnInformationItemModifiedChanged);
			mappedContextInformation.ColumnInformation.Replaced += new ItemReplacedEventHandler<IColumnInformation>(this.columnInformation_Replaced);
			// Add all the existing columns
			foreach (IColumnInformation column in mappedContextInformation.ColumnInformation)
			{
				// Attach the events for output from the column information
				column.OutputSortInformation.SortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.outputSortInformation_SortIndexChanged);
				// Each existing column gets the same four sort handlers that
				// columnInformation_Added attaches to columns added later.
				column.OutputSortInformation.SortDirectionChanged += new EventHandler<ContextSortDirectionChangedEventArgs>(this.outputSortInformation_SortDirectionChanged);
				// SortInformation index changes feed SortContextIndexChanged, separate from the
				// output sort path above.
				column.SortInformation.SortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
				// The column's own ContextSortIndexChanged is routed to the same handler as
				// SortInformation.SortIndexChanged, so both surface as SortContextIndexChanged.
				column.ContextSortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			}
		}

		/// <summary>
		/// Mirrors addMappedContextEvents, detaching the collection handlers and the four sort
		/// handlers from every column still present.
		/// </summary>
		private void removeMappedContextEvents(IMappedContextInformation mappedContextInformation)
		{
			mappedContextInformation.ColumnInformationAdded -= new ItemEventHandler<IColumnInformation>(this.columnInformation_Added);
			mappedContextInformation.ColumnInformationRemoved -= new ItemEventHandler<IColumnInformation>(this.columnInformation_Removed);
			mappedContextInformation.ColumnInformationClearing -= new EventHandler(this.columnInformation_Clearing);
			mappedContextInformation.ModifiedChanged -= new ModifiedChangedEventHandler(this.columnInformationCollection_ModifiedChanged);
			mappedContextInformation.ColumnInformation.ItemModifiedChanged -= new ModifiedChangedEventHandler(this.columnInformationItemModifiedChanged);
			mappedContextInformation.ColumnInformation.Replaced -= new ItemReplacedEventHandler<IColumnInformation>(this.columnInformation_Replaced);
			// Remove all the existing columns
			foreach (IColumnInformation column in mappedContextInformation.ColumnInformation)
			{
				// Detach the events for output from the column information
				column.OutputSortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.outputSortInformation_SortIndexChanged);
				column.OutputSortInformation.SortDirectionChanged -= new EventHandler<ContextSortDirectionChangedEventArgs>(this.outputSortInformation_SortDirectionChanged);
				column.SortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
				column.ContextSortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			}
		}
		#endregion
		#endregion
		#endregion

		#region Event Handlers
		/// <summary>
		/// The parameter in the relayed args comes from e.DatasourceParameter, whereas the other
		/// parameter handlers take it from the sender.
		/// </summary>
		private void datasourceParameter_DatasourceSet(object sender, DatasourceChangedEventArgs e)
		{
			// The relayed event's sender is this listener, and the original args are nested inside
			// the new args object.
			if (this.isNotUnloading() && this.mappedDatasourceChanged != null)
				this.mappedDatasourceChanged(this, new MappingDatasourceParameterEventArgs<DatasourceChangedEventArgs>(this.executable, e, e.DatasourceParameter));
		}

		/// <summary>
		/// Evaluated on each event rather than cached, so relaying resumes as soon as the root
		/// object stops reporting IsUnloading, while hooking and unhooking in the handlers go on
		/// regardless.
		/// </summary>
		private bool isNotUnloading()
		{
			// Relaying is allowed when there is no executable or repository to ask; only a root
			// object that reports IsUnloading stops it.
			return this.executable == null || this.executable.Repository == null || !this.executable.Repository.RootObject.IsUnloading;
		}

		/// <summary>
		/// The sender is cast with as, so a sender that is not an IDatasourceParameter yields args
		/// with a null parameter rather than an exception.
		/// </summary>
		private void datasourceParameter_DatasourceResultSet(object sender, DatasourceResultChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.mappedDatasourceResultChanged != null)
			{
				IDatasourceParameter datasourceParameter = sender as IDatasourceParameter;
				this.mappedDatasourceResultChanged(this, new MappingDatasourceParameterEventArgs<DatasourceResultChangedEventArgs>(this.executable, e, datasourceParameter));
			}
		}

		/// <summary>
		/// Relayed as DatasourceParameterDisplayTextChanged with the original EventArgs nested
		/// unchanged.
		/// </summary>
		private void datasourceParameter_DisplayTextChanged(object sender, EventArgs e)
		{
			if (this.isNotUnloading() && this.datasourceParameterDisplayTextChanged != null)
			{
				IDatasourceParameter datasourceParameter = sender as IDatasourceParameter;
				this.datasourceParameterDisplayTextChanged(this, new MappingDatasourceParameterEventArgs<EventArgs>(this.executable, e, datasourceParameter));
			}
		}

		/// <summary>
		/// Hooked as an ItemReplacedEventHandler of object but declared with EventArgs, so the old
		/// and new input objects reach subscribers only inside the nested args, which they must
		/// cast to read.
		/// </summary>
		private void datasourceParameter_InputObjectChanging(object sender, EventArgs e)
		{
			if (this.isNotUnloading() && this.datasourceParameterInputObjectChanging != null)
			{
				IDatasourceParameter datasourceParameter = sender as IDatasourceParameter;
				this.datasourceParameterInputObjectChanging(this, new MappingDatasourceParameterEventArgs<EventArgs>(this.executable, e, datasourceParameter));
			}
		}

		/// <summary>
		/// Relayed after the input object changes, matching InputObjectChanging before it; both
		/// pass through in the order the parameter raises them.
		/// </summary>
		private void datasourceParameter_InputObjectChanged(object sender, EventArgs e)
		{
			if (this.isNotUnloading() && this.datasourceParameterInputObjectChanged != null)
			{
				IDatasourceParameter datasourceParameter = sender as IDatasourceParameter;
				this.datasourceParameterInputObjectChanged(this, new MappingDatasourceParameterEventArgs<EventArgs>(this.executable, e, datasourceParameter));
			}
		}

		/// <summary>
		/// Relayed as DatasourceParameterModifiedChanged; the nested ModifiedChangedEventArgs are
		/// passed through as received.
		/// </summary>
		private void datasourceParameter_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.datasourceParameterModifiedChanged != null)
			{
				IDatasourceParameter datasourceParameter = sender as IDatasourceParameter;
				this.datasourceParameterModifiedChanged(this, new MappingDatasourceParameterEventArgs<ModifiedChangedEventArgs>(this.executable, e, datasourceParameter));
			}
		}

		/// <summary>
		/// Relayed as PrimaryDatasourceParameterChanged with the parameter that raised it.
		/// </summary>
		private void datasourceParameter_PrimaryDatasourceParameterChanged(object sender, EventArgs e)
		{
			if (this.isNotUnloading() && this.primaryDatasourceParameterChanged != null)
			{
				IDatasourceParameter datasourceParameter = sender as IDatasourceParameter;
				this.primaryDatasourceParameterChanged(this, new MappingDatasourceParameterEventArgs<EventArgs>(this.executable, e, datasourceParameter));
			}
		}
		#endregion
		#region ContextMappings
		private void contextMappings_Added(object sender, ItemEventArgs<IContextMapping> e)
		{
			// The new mapping is hooked before the event is relayed, so a subscriber that changes
			// IsRequired during the callback is already heard.
			this.addContextMappingEvents(e.Item);

			if (this.isNotUnloading() && this.contextMappingAdded != null)
			{
				// owner.Owner is the datasource parameter that owns this context mapping
				// collection, and it becomes the parameter in the relayed args.
				ContextMappingCollection owner = sender as ContextMappingCollection;
				this.contextMappingAdded(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IContextMapping>, GenericCollection<IContextMapping>>(this.executable, e, owner.Owner, owner));
			}
		}

		private void contextMappings_Removed(object sender, ItemEventArgs<IContextMapping> e)
		{
			// Unhooking happens even while unloading, so detached mappings never keep a reference
			// to this listener.
			this.removeContextMappingEvents(e.Item);

			if (this.isNotUnloading() && this.contextMappingRemoved != null)
			{
				ContextMappingCollection owner = sender as ContextMappingCollection;
				this.contextMappingRemoved(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IContextMapping>, GenericCollection<IContextMapping>>(this.executable, e, owner.Owner, owner));
			}
		}

		/// <summary>
		/// Unhook first, then hook, so replacing a mapping with the same instance leaves exactly
		/// one IsRequiredChanged handler on it.
		/// </summary>
		private void contextMappings_Replaced(object sender, ItemReplacedEventArgs<IContextMapping> e)
		{
			this.removeContextMappingEvents(e.OldItem);
			this.addContextMappingEvents(e.NewItem);

			if (this.isNotUnloading() && this.contextMappingReplaced != null)
			{
				ContextMappingCollection owner = sender as ContextMappingCollection;
				this.contextMappingReplaced(this, new MappingParameterCollectionEventArgs<ItemReplacedEventArgs<IContextMapping>, GenericCollection<IContextMapping>>(this.executable, e, owner.Owner, owner));
			}
		}

		private void contextMappings_Clearing(object sender, EventArgs e)
		{
			// First remove all context mappings events
			ContextMappingCollection owner = sender as ContextMappingCollection;
			// This enumerates the owner's ContextMappings, which is the same collection as the
			// sender, before it is emptied.
			foreach (IContextMapping mapping in owner.Owner.ContextMappings)
				this.removeContextMappingEvents(mapping);

			if (this.isNotUnloading() && this.contextMappingsClearing != null)
				this.contextMappingsClearing(this, new MappingParameterCollectionEventArgs<EventArgs, GenericCollection<IContextMapping>>(this.executable, e, owner.Owner, owner));
		}

		/// <summary>
		/// IsRequiredChanged is the only per-mapping event this listener attaches; every other
		/// context mapping notification comes from the collection.
		/// </summary>
		private void addContextMappingEvents(IContextMapping contextMapping)
		{
			contextMapping.IsRequiredChanged += new EventHandler(this.contextMapping_IsRequiredChanged);
		}

		private void removeContextMappingEvents(IContextMapping contextMapping)
		{
			contextMapping.IsRequiredChanged -= new EventHandler(this.contextMapping_IsRequiredChanged);
		}

		/// <summary>
		/// The relayed args hold only the mapping, so subscribers that need its parameter must find
		/// it from the mapping itself.
		/// </summary>
		private void contextMapping_IsRequiredChanged(object sender, EventArgs e)
		{
			if (this.isNotUnloading() && this.contextMappingIsRequiredChanged != null)
			{
				IContextMapping contextMapping = (sender as IContextMapping);
				this.contextMappingIsRequiredChanged(this, new ContextMappingEventArgs(contextMapping));
			}
		}

		/// <summary>
		/// Relays the collection-level modified state, with the owning parameter and the collection
		/// in the args.
		/// </summary>
		private void contextMappings_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.contextMappingsModifiedChanged != null)
			{
				ContextMappingCollection owner = sender as ContextMappingCollection;
				this.contextMappingsModifiedChanged(this, new MappingParameterCollectionEventArgs<ModifiedChangedEventArgs, GenericCollection<IContextMapping>>(this.executable, e, owner.Owner, owner));
			}
		}

		/// <summary>
		/// Relays a single mapping's modified change at parameter level, without the collection.
		/// </summary>
		private void contextMappings_ItemModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.contextMappingModifiedChanged != null)
			{
				ContextMappingCollection owner = sender as ContextMappingCollection;
				this.contextMappingModifiedChanged(this, new MappingDatasourceParameterEventArgs<ModifiedChangedEventArgs>(this.executable, e, owner.Owner));
			}
		}
		#endregion
		#region DependentMappingContexts
		/// <summary>
		/// Because dependent contexts have no per-item handlers, none of these handlers has
		/// anything to hook or unhook, and each one only relays.
		/// </summary>
		private void dependentMappingContexts_Added(object sender, ItemEventArgs<IMappingContext> e)
		{
			if (this.isNotUnloading() && this.dependentMappingContextAdded != null)
			{
				GenericOwnedCollection<IMappingContext, IDatasourceParameter> owner = sender as GenericOwnedCollection<IMappingContext, IDatasourceParameter>;
				this.dependentMappingContextAdded(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IMappingContext>, GenericCollection<IMappingContext>>(this.executable, e, owner.Owner, owner));
			}
		}

		private void dependentMappingContexts_Removed(object sender, ItemEventArgs<IMappingContext> e)
		{
			if (this.isNotUnloading() && this.dependentMappingContextRemoved != null)
			{
				GenericOwnedCollection<IMappingContext, IDatasourceParameter> owner = sender as GenericOwnedCollection<IMappingContext, IDatasourceParameter>;
				this.dependentMappingContextRemoved(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IMappingContext>, GenericCollection<IMappingContext>>(this.executable, e, owner.Owner, owner));
			}
		}

		/// <summary>
		/// Replacement is relayed as a single event holding both old and new items in the nested
		/// args.
		/// </summary>
		private void dependentMappingContexts_Replaced(object sender, ItemReplacedEventArgs<IMappingContext> e)
		{
			if (this.isNotUnloading() && this.dependentMappingContextReplaced != null)
			{
				GenericOwnedCollection<IMappingContext, IDatasourceParameter> owner = sender as GenericOwnedCollection<IMappingContext, IDatasourceParameter>;
				this.dependentMappingContextReplaced(this, new MappingParameterCollectionEventArgs<ItemReplacedEventArgs<IMappingContext>, GenericCollection<IMappingContext>>(this.executable, e, owner.Owner, owner));
			}
		}

		/// <summary>
		/// Clearing is relayed before the collection empties, so subscribers can still read its
		/// contents.
		/// </summary>
		private void dependentMappingContexts_Clearing(object sender, EventArgs e)
		{
			if (this.isNotUnloading() && this.dependentMappingContextsClearing != null)
			{
				GenericOwnedCollection<IMappingContext, IDatasourceParameter> owner = sender as GenericOwnedCollection<IMappingContext, IDatasourceParameter>;
				this.dependentMappingContextsClearing(this, new MappingParameterCollectionEventArgs<EventArgs, GenericCollection<IMappingContext>>(this.executable, e, owner.Owner, owner));
			}
		}

		/// <summary>
		/// The item-level change is relayed with the owning parameter only, like the matching
		/// context mapping event.
		/// </summary>
		private void dependentMappingContexts_ItemModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.dependentMappingContextModifiedChanged != null)
			{
				GenericOwnedCollection<IMappingContext, IDatasourceParameter> owner = sender as GenericOwnedCollection<IMappingContext, IDatasourceParameter>;
				this.dependentMappingContextModifiedChanged(this, new MappingDatasourceParameterEventArgs<ModifiedChangedEventArgs>(this.executable, e, owner.Owner));
			}
		}

		private void dependentMappingContexts_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.dependentMappingContextsModifiedChanged != null)
			{
				GenericOwnedCollection<IMappingContext, IDatasourceParameter> owner = sender as GenericOwnedCollection<IMappingContext, IDatasourceParameter>;
				this.dependentMappingContextsModifiedChanged(this, new MappingParameterCollectionEventArgs<ModifiedChangedEventArgs, GenericCollection<IMappingContext>>(this.executable, e, owner.Owner, owner));
			}
		}
		#endregion
		#region DatasourceMapping
		private void datasourceMapping_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.datasourceMappingModifiedChanged != null)
			{
				// The parameter is taken from e.ModifiedObject, not from the sender, so the
				// modified object must be an IDatasourceMapping.
				IDatasourceMapping mapping = e.ModifiedObject as IDatasourceMapping;
				this.datasourceMappingModifiedChanged(this, new MappingDatasourceParameterEventArgs<ModifiedChangedEventArgs>(this.executable, e, mapping.DatasourceParameter));
			}
		}

		/// <summary>
		/// Here the mapping comes from the sender, unlike datasourceMapping_ModifiedChanged, which
		/// reads it from the args.
		/// </summary>
		private void datasourceMapping_IsMappedToDatasourceChanged(object sender, EventArgs e)
		{
			if (this.isNotUnloading() && this.datasourceMappingIsMappedToDatasourceChanged != null)
			{
				IDatasourceMapping mapping = sender as IDatasourceMapping;
				this.datasourceMappingIsMappedToDatasourceChanged(this, new MappingDatasourceParameterEventArgs<EventArgs>(this.executable, e, mapping.DatasourceParameter));
			}
		}
		#endregion
		#region MappedContexts
		private void mappedContexts_MappedContextAdded(object sender, MappedContextEventArgs e)
		{
			// The added context is hooked even while unloading; only the relayed events are
			// suppressed.
			this.addMappedContextEvents(e.MappedContextInformation);

			if (this.isNotUnloading())
			{
				if (this.mappedContextAdded != null)
				{
					MappedContextDictionary mappedContexts = sender as MappedContextDictionary;
					// The item index is -1 because dictionary entries have no position.
					this.mappedContextAdded(this, new MappingParameterDictionaryEventArgs<ItemEventArgs<IMappingContext>, MappedContextDictionary>(this.executable, new ItemEventArgs<IMappingContext>(e.MappedContextInformation.MappingContext, -1), e.MappedContextInformation.DatasourceMapping.DatasourceParameter, mappedContexts));
				}
				// Example: a mapped context added with three columns yields one MappedContextAdded
				// event followed by three ColumnInformationAdded events with indexes 0, 1 and 2.
				if (this.columnInformationAdded != null)
				{
					// Just trigger all of the columns for this mapped context
					int index = 0;
					foreach (IColumnInformation column in e.MappedContextInformation.ColumnInformation)
					{
						// These per-column events are raised with the mapped context as sender,
						// not this listener, and skip the context inclusion filter applied in
						// columnInformation_Added.
						this.columnInformationAdded(e.MappedContextInformation, new MappingParameterCollectionEventArgs<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, new ItemEventArgs<IColumnInformation>(column, index), e.MappedContextInformation.DatasourceMapping.DatasourceParameter, e.MappedContextInformation.ColumnInformation));
						// The index counts the enumeration order of the column collection at the
						// moment the context is added.
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Unhooks before relaying, and relays only MappedContextRemoved; unlike the add path, no
		/// ColumnInformationRemoved is raised for the removed context's columns.
		/// </summary>
		private void mappedContexts_MappedContextRemoved(object sender, MappedContextEventArgs e)
		{
			this.removeMappedContextEvents(e.MappedContextInformation);

			if (this.isNotUnloading() && this.mappedContextRemoved != null)
			{
				MappedContextDictionary mappedContexts = sender as MappedContextDictionary;
				this.mappedContextRemoved(this, new MappingParameterDictionaryEventArgs<ItemEventArgs<IMappingContext>, MappedContextDictionary>(this.executable, new ItemEventArgs<IMappingContext>(e.MappedContextInformation.MappingContext, -1), e.MappedContextInformation.DatasourceMapping.DatasourceParameter, mappedContexts));
			}
		}
		#endregion
		#region ColumnInformation
		/// <summary>
		/// Example: subscriber X registered with contexts {A} and subscriber Y with no entry; a
		/// column mapped only to B reaches Y alone, while a column mapped to A and B reaches both.
		/// </summary>
		private void outputSortInformation_SortIndexChanged(object sender, ContextSortIndexChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.dataSortContextIndexChanged != null)
			{
				ContextSortInformation outputSort = sender as ContextSortInformation;
				// The sort index changed for an output column. In order to prevent strange behavior being handled
				// by the data sort control, only trigger events if the interested party has requested contexts
				// to be filtered.
				if (this.contextInclusions.Count == 0)
					this.dataSortContextIndexChanged(outputSort, new ContextSortIndexChangedEventArgs(e.OldIndex, e.NewIndex, e.ColumnInformation));
				else
				{
					// We have some contexts to filter by. Make sure the target is supposed to be informed.
					// If we are informing it, the context must be present. Otherwise it is just being ignored
					// for this parameter.
					foreach (Delegate entry in this.dataSortContextIndexChanged.GetInvocationList())
					{
						// Each delegate in the invocation list is decided on its own, so
						// subscribers with and without inclusions can share one event.
						bool canInform = true;
						// A listener with no entry in contextInclusions hears every column; one
						// with an entry hears only when the column is mapped to at least one of
						// its listed contexts.
						if (this.contextInclusions.ContainsKey(entry.Target))
						{
							Dictionary<IMappingContext, object> allowedContexts = this.contextInclusions[entry.Target];
							canInform = false;
							foreach (IMappingContext allowedContext in allowedContexts.Keys)
							{
								if (e.ColumnInformation.IsMappedToContext(allowedContext))
								{
									canInform = true;
									break;
								}
							}
						}
						// DynamicInvoke calls the delegate through reflection, so an exception
						// from a subscriber arrives wrapped in TargetInvocationException and stops
						// the loop before later delegates run.
						if (canInform)
							entry.DynamicInvoke(outputSort, new ContextSortIndexChangedEventArgs(e.OldIndex, e.NewIndex, e.ColumnInformation));
					}
				}
			}
		}

		private void outputSortInformation_SortDirectionChanged(object sender, ContextSortDirectionChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.dataSortContextDirectionChanged != null)
			{
				// The event is hooked on OutputSortInformation, so the sender is the sort
				// information object; the column is taken from the event args instead.
				IColumnInformation column = e.ColumnInformation;
				// Subscribers receive the column as sender, not this listener and not the sort
				// information object.
				this.dataSortContextDirectionChanged(column, new ContextSortDirectionChangedEventArgs(e.OldDirection, e.NewDirection, column));
			}
		}

		/// <summary>
		/// Both SortInformation.SortIndexChanged and the column's ContextSortIndexChanged land
		/// here, and the sender is cast to ContextSortInformation, so a column sender yields a null
		/// sender in the relayed event.
		/// </summary>
		private void sortInformation_SortIndexChanged(object sender, ContextSortIndexChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.sortContextIndexChanged != null)
			{
				ContextSortInformation sortInfoArgs = sender as ContextSortInformation;
				this.sortContextIndexChanged(sortInfoArgs, new ContextSortIndexChangedEventArgs(e.OldIndex, e.NewIndex, e.ColumnInformation));
			}
		}

		/// <summary>
		/// The new column's sort handlers are attached even while unloading, so the column is
		/// covered once relaying resumes.
		/// </summary>
		private void columnInformation_Added(object sender, ItemEventArgs<IColumnInformation> e)
		{
			// Hook up events for columns
			e.Item.OutputSortInformation.SortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.outputSortInformation_SortIndexChanged);
			// Every column event hooked here must be mirrored in columnInformation_Removed,
			// columnInformation_Replaced, columnInformation_Clearing and
			// removeMappedContextEvents, or old columns keep this listener alive.
			e.Item.OutputSortInformation.SortDirectionChanged += new EventHandler<ContextSortDirectionChangedEventArgs>(this.outputSortInformation_SortDirectionChanged);
			e.Item.SortInformation.SortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			e.Item.ContextSortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			// Relaying is skipped while unloading or when nobody subscribed, but the hooks above
			// are in place either way.
			if (this.isNotUnloading() && this.columnInformationAdded != null)
			{
				// For column add, remove, clear and collection modified events the sender is the
				// mapped context information, while Replaced and ItemModifiedChanged are raised by
				// the column collection itself.
				GenericOwnedCollection<IColumnInformation, IMappedContextInformation> owner = (sender as IMappedContextInformation).ColumnInformation;
				// With no inclusions registered anywhere, the whole multicast delegate is invoked
				// at once with no filtering.
				if (this.contextInclusions.Count == 0)
					this.columnInformationAdded(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
				else
				{
					// Column events are filtered by the owning mapped context of the column
					// collection, matched by exact key, not by IsMappedToContext as the sort index
					// filter does.
					foreach (Delegate entry in this.columnInformationAdded.GetInvocationList())
					{
						// Example: subscriber X registered with {A} and subscriber Y with none; a
						// column added to B's mapped context reaches Y only, and one added to A's
						// reaches both.
						bool inform = true;
						if (this.contextInclusions.ContainsKey(entry.Target))
						{
							// owner.Owner.MappingContext identifies the mapped context whose
							// column collection raised the event.
							if (!(this.contextInclusions[entry.Target].ContainsKey(owner.Owner.MappingContext)))
								inform = false;
						}
						if (inform)
							entry.DynamicInvoke(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
					}
				}
			}
		}

		/// <summary>
		/// Unhooks the four sort handlers that columnInformation_Added attached, then relays with
		/// the same context filter.
		/// </summary>
		private void columnInformation_Removed(object sender, ItemEventArgs<IColumnInformation> e)
		{
			// Unhook events for columns
			e.Item.OutputSortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.outputSortInformation_SortIndexChanged);
			e.Item.OutputSortInformation.SortDirectionChanged -= new EventHandler<ContextSortDirectionChangedEventArgs>(this.outputSortInformation_SortDirectionChanged);
			e.Item.SortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			e.Item.ContextSortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			if (this.isNotUnloading() && this.columnInformationRemoved != null)
			{
				GenericOwnedCollection<IColumnInformation, IMappedContextInformation> owner = (sender as IMappedContextInformation).ColumnInformation;
				// Same per-subscriber rule as for added columns: no entry means informed, an entry
				// must contain the owning mapped context's key.
				if (this.contextInclusions.Count == 0)
					this.columnInformationRemoved(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
				else
				{
					foreach (Delegate entry in this.columnInformationRemoved.GetInvocationList())
					{
						bool inform = true;
						if (this.contextInclusions.ContainsKey(entry.Target))
						{
							if (!(this.contextInclusions[entry.Target].ContainsKey(owner.Owner.MappingContext)))
								inform = false;
						}
						if (inform)
							entry.DynamicInvoke(this, new MappingParameterCollectionEventArgs<ItemEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
					}
				}
			}
		}

		/// <summary>
		/// Old handlers are removed before the matching new ones are added, so a column replaced by
		/// itself stays hooked once per event.
		/// </summary>
		private void columnInformation_Replaced(object sender, ItemReplacedEventArgs<IColumnInformation> e)
		{
			// Unhook events for old column
			e.OldItem.OutputSortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.outputSortInformation_SortIndexChanged);
			e.NewItem.OutputSortInformation.SortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.outputSortInformation_SortIndexChanged);
			e.OldItem.OutputSortInformation.SortDirectionChanged -= new EventHandler<ContextSortDirectionChangedEventArgs>(this.outputSortInformation_SortDirectionChanged);
			e.NewItem.OutputSortInformation.SortDirectionChanged += new EventHandler<ContextSortDirectionChangedEventArgs>(this.outputSortInformation_SortDirectionChanged);
			e.OldItem.SortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			e.OldItem.ContextSortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			// Hook up events for new column
			e.NewItem.SortInformation.SortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			e.NewItem.ContextSortIndexChanged += new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			if (this.isNotUnloading() && this.columnInformationReplaced != null)
			{
				// The sender here is the column collection, because Replaced is hooked on
				// ColumnInformation rather than on the mapped context.
				GenericOwnedCollection<IColumnInformation, IMappedContextInformation> owner = sender as GenericOwnedCollection<IColumnInformation, IMappedContextInformation>;
				// The replacement is filtered by the mapped context that owns the column
				// collection, not by either column's own mappings.
				if (this.contextInclusions.Count == 0)
					this.columnInformationReplaced(this, new MappingParameterCollectionEventArgs<ItemReplacedEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
				else
				{
					foreach (Delegate entry in this.columnInformationReplaced.GetInvocationList())
					{
						bool inform = true;
						if (this.contextInclusions.ContainsKey(entry.Target))
						{
							if (!(this.contextInclusions[entry.Target].ContainsKey(owner.Owner.MappingContext)))
								inform = false;
						}
						if (inform)
							entry.DynamicInvoke(this, new MappingParameterCollectionEventArgs<ItemReplacedEventArgs<IColumnInformation>, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
					}
				}
			}
		}

		/// <summary>
		/// The sender is the mapped context, so its ColumnInformation can still be enumerated and
		/// unhooked before the collection empties.
		/// </summary>
		private void columnInformation_Clearing(object sender, EventArgs e)
		{
			// Remove all events
			foreach (IColumnInformation column in (sender as IMappedContextInformation).ColumnInformation)
			{
				column.OutputSortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.outputSortInformation_SortIndexChanged);
				column.OutputSortInformation.SortDirectionChanged -= new EventHandler<ContextSortDirectionChangedEventArgs>(this.outputSortInformation_SortDirectionChanged);
				column.SortInformation.SortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
				column.ContextSortIndexChanged -= new EventHandler<ContextSortIndexChangedEventArgs>(this.sortInformation_SortIndexChanged);
			}
			// The Clearing relay goes to every subscriber, since it has no per-delegate context
			// filter.
			if (this.isNotUnloading() && this.columnInformationsClearing != null)
			{
				GenericOwnedCollection<IColumnInformation, IMappedContextInformation> owner = (sender as IMappedContextInformation).ColumnInformation;
				this.columnInformationsClearing(this, new MappingParameterCollectionEventArgs<EventArgs, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
			}
		}

		/// <summary>
		/// The collection-level modified change is relayed to every subscriber, without the context
		/// filter.
		/// </summary>
		private void columnInformationCollection_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.columnInformationsModifiedChanged != null)
			{
				GenericOwnedCollection<IColumnInformation, IMappedContextInformation> owner = (sender as IMappedContextInformation).ColumnInformation;
				this.columnInformationsModifiedChanged(this, new MappingParameterCollectionEventArgs<ModifiedChangedEventArgs, GenericOwnedCollection<IColumnInformation, IMappedContextInformation>>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter, owner));
			}
		}

		private void columnInformationItemModifiedChanged(object sender, ModifiedChangedEventArgs e)
		{
			if (this.isNotUnloading() && this.columnInformationModifiedChanged != null)
			{
				// ItemModifiedChanged is hooked on the column collection, so the sender is that
				// collection and its Owner is the mapped context.
				GenericOwnedCollection<IColumnInformation, IMappedContextInformation> owner = sender as GenericOwnedCollection<IColumnInformation, IMappedContextInformation>;
				// Without any inclusions the multicast delegate is invoked directly; otherwise
				// each subscriber is checked against the owning mapped context.
				if (this.contextInclusions.Count == 0)
					this.columnInformationModifiedChanged(this, new MappingDatasourceParameterEventArgs<ModifiedChangedEventArgs>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter));
				else
				{
					foreach (Delegate entry in this.columnInformationModifiedChanged.GetInvocationList())
					{
						bool inform = true;
						if (this.contextInclusions.ContainsKey(entry.Target))
						{
							if (!(this.contextInclusions[entry.Target].ContainsKey(owner.Owner.MappingContext)))
								inform = false;
						}
						if (inform)
							entry.DynamicInvoke(this, new MappingDatasourceParameterEventArgs<ModifiedChangedEventArgs>(this.executable, e, owner.Owner.DatasourceMapping.DatasourceParameter));
					}
				}
			}
		}
		#endregion
		#endregion
		#endregion
		#region DisposableObject Overrides
		/// <summary>
		/// Clearing the backing fields drops every subscriber, so no event is relayed after this
		/// point.
		/// </summary>
		protected override void DetachEvents()
		{
			// The base class detaches its own events first, then every relayed event here loses
			// its subscribers.
			base.DetachEvents();
			this.mappedDatasourceChanged = null;
			this.mappedDatasourceResultChanged = null;
			this.datasourceParameterDisplayTextChanged = null;
			this.datasourceParameterInputObjectChanged = null;
			this.datasourceParameterInputObjectChanging = null;
			this.datasourceParameterModifiedChanged = null;
			this.primaryDatasourceParameterChanged = null;
			this.datasourceMappingIsMappedToDatasourceChanged = null;
			this.contextMappingAdded = null;
			this.contextMappingRemoved = null;
			this.contextMappingReplaced = null;
			this.contextMappingsClearing = null;
			this.contextMappingsModifiedChanged = null;
			this.contextMappingModifiedChanged = null;
			this.contextMappingIsRequiredChanged = null;
			this.dependentMappingContextAdded = null;
			this.dependentMappingContextRemoved = null;
			this.dependentMappingContextReplaced = null;
			this.dependentMappingContextsClearing = null;
			this.dependentMappingContextsModifiedChanged = null;
			this.dependentMappingContextModifiedChanged = null;
			this.datasourceMappingModifiedChanged = null;
			this.mappedContextAdded = null;
			this.mappedContextRemoved = null;
			this.columnInformationAdded = null;
			this.columnInformationRemoved = null;
			this.columnInformationReplaced = null;
			this.columnInformationsClearing = null;
			this.columnInformationsModifiedChanged = null;
			this.columnInformationModifiedChanged = null;
			this.dataSortContextIndexChanged = null;
			this.dataSortContextDirectionChanged = null;
			this.sortContextIndexChanged = null;
			if (this.executable != null)
			{
				// Handlers on the executable are removed only during disposal; otherwise the
				// reference is just dropped and any hooked source still holds this listener.
				if (this.IsDisposing)
					this.removeExecutableEvents();
				// With the field cleared, isNotUnloading allows relaying again, and a later
				// SetExecutable skips the unhook step for the old executable.
				this.executable = null;
			}
		}
		#endregion
	}
}
