using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Localization;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// An object source derived from other worksheets.
	/// </summary>
	[Serializable]
	[EmbeddedInformation(typeof(DerivedWorksheetSource), "Galrilin.Phoenix.Core.Objects.Messages", "external.source.group")]
	public class DerivedWorksheetSource : SerializableObject, IObjectSource
	{
		/// <summary>
		/// Identifies the step whose status and execution time this source reports.
		/// </summary>
		private ObjectIdentifier executableId = null;
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DerivedWorksheetSource()
			: base()
		{
		}

		/// <summary>
		/// The primary construct for this class.
		/// </summary>		
		public DerivedWorksheetSource(ObjectIdentifier executableId)
			: this()
		{
			this.executableId = executableId;
		}

		/// <summary>
		/// Initializes a new instance of the class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the class being deserialized.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
		protected DerivedWorksheetSource(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}


		/// <summary>
		/// Not serialized; resolved lazily from executableId after load.
		/// </summary>
		[NonSerialized]
		private IExecutable executable = null;
		/// <summary>
		/// The current status of the source.
		/// </summary>	
		public virtual SourceStatusCheckResult IsCurrent
		{
			get
			{
				SourceStatusCheckResult result;
				// Only ExecutableStatus.Current counts as up to date; every other status reports
				// out of date.
				if (getExecutable() != null && getExecutable().Status == ExecutableStatus.Current)
				{
					result = new SourceStatusCheckResult(SourceStatusCheckResultType.UpToDate);
				}
				else
				{
					result = new SourceStatusCheckResult(SourceStatusCheckResultType.OutOfDate);
				}

				return result;
			}
		}


		/// <summary>
		/// if this source requires user action before checking status.  For example, selecting a source stating that a source is based on a step, and
		///  requiring the user to select the appropriate step id.
		/// </summary>	
		public virtual bool ExplicitStatusCheckRequired
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The date and time the source was last refreshed.
		/// </summary>
		public DateTime LastRefreshDateTime
		{
			get
			{
				// The source's refresh time is the step's last execution time.
				return getExecutable() != null ? getExecutable().LastExecutionDateTime : DateTime.MinValue;
			}
		}

		/// <summary>
		/// Refreshes the source based on the source type.
		/// </summary>
		public SourceRefreshResult RefreshFromSource()
		{
			// Nothing special to do.			
			return new SourceRefreshResult(true, ResourceString.Empty);
		}

		// IModifiable.

		/// <summary>
		/// Derived modified property. 
		/// </summary>
		[NonSerialized]
		private bool modified;
		public bool Modified
		{
			get
			{
				return modified;
			}
			set
			{
				setModified(value);
			}
		}

		/// <summary>
		/// Raised after the value of the Modified property changes.
		/// </summary>
		[field: NonSerialized]
		public event ModifiedChangedEventHandler ModifiedChanged;


		/// <summary>
		/// Raises ModifiedChanged only on an actual change, so repeated sets are silent.
		/// </summary>
		private void setModified(bool value)
		{
			if (value != modified)
			{
				modified = value;
				if (ModifiedChanged != null)
				{
					ModifiedChanged(this, new ModifiedChangedEventArgs(this));
				}
			}
		}

		/// <summary>
		/// The text for display purposes.
		/// </summary> 
		[Information(
			typeof(DerivedWorksheetSource),
			"Galrilin.Phoenix.Core.Objects.Executable.Messages",
			"derived.source.information.name",
			"derived.source.information.missing.text")]
		public string DisplayText
		{
			get
			{
				string displayText;
				// Picks the current or out-of-date message to match the status rule in IsCurrent.
				if (getExecutable() != null && getExecutable().Status == ExecutableStatus.Current)
				{
					displayText = (string)ResourceStringHelper.GetExecutableResourceString(
						"derived.worksheet.to.string.current", getExecutable().Name);
				}
				else
				{
					displayText = (string)ResourceStringHelper.GetExecutableResourceString(
						"derived.worksheet.to.string.out.of.date", getExecutable() != null ? getExecutable().Name : String.Empty);
				}

				return displayText;
			}
		}

		/// <summary>
		/// Caches the first lookup; a step that was not found is looked up again next call, since
		/// null is not cached.
		/// </summary>
		private IExecutable getExecutable()
		{
			if (executable == null)
			{
				executable = ServiceManager.ObjectBrowserService.GetObject(executableId) as IExecutable;
			}

			return executable;
		}
	}


	/// <summary>
	/// Specialized EventArgs for ObjectInformationEventHandler events.
	/// </summary>
	public class ExecutableObjectInformationEventArgs : EventArgs
	{
		private ExecutableObjectInformation information;

		/// <summary>
		/// Initializes an instance of a ExecutableObjectInformationEventArgs
		/// </summary>
		/// <param name="information">The information.</param>
		public ExecutableObjectInformationEventArgs(ExecutableObjectInformation information)
			: base()
		{
			this.information = information;
		}

		/// <summary>
		/// The information relevant to executables.
		/// </summary>
		public ExecutableObjectInformation Information
		{
			get
			{
				return information;
			}
		}
	}
}
