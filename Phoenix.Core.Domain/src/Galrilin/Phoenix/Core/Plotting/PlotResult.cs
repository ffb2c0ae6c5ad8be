/*
 * Holds an executable's plot result as the object identifier of a plot, resolved through the
 * object browser service whenever it is read. A plot definition id kept in its own field is
 * returned unless the stored plot is an IPlot; in that case the plot's own definition id is used.
 * Display image indices for the set and unset states are loaded once per process into static
 * fields under a shared lock.
 */
using System;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Types;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Summary description for PlotResult.
	/// </summary>
	[Serializable]
	public class PlotResult : ResultBase, IPlotResult
	{
		#region Locals
		[NonSerialized]
		private static object lockObject = new object();
		[NonSerialized]
		private static int resultSetImageIndex = -1;
		[NonSerialized]
		private static int resultNotSetImageIndex = -1;

		/// <summary>
		/// Store the object id of the result plot object.
		/// </summary>
		private ObjectIdentifier resultPlotObjectId;
		//field to store the plot definition id before the plot object gets created
		private Guid plotDefinitionId = Guid.Empty;
		#endregion

		#region Constructors
		/// <summary>
		/// Passes Guid.Empty as the executable id, so this goes through the same base constructor
		/// as the two-argument overload.
		/// </summary>
		public PlotResult(ResourceString name) : this(name, Guid.Empty)
		{
		}

		public PlotResult(ResourceString name, Guid executableId) : base(name, executableId)
		{
		}

		public PlotResult(ResourceString name, IExecutable executable) : base(name, executable)
		{
		}
		#endregion

		#region properties
		/// <summary>
		/// If the stored plot is an IPlot, the getter returns its definition's id and ignores the
		/// field. Otherwise, including when no plot is stored or the plot is some other IPlotBase,
		/// it returns the field, which starts as Guid.Empty.
		/// </summary>
		public Guid PlotDefinitionId
		{
			get
			{
				Guid definitionId = this.plotDefinitionId;
				if (GetResultPlotObject() is IPlot)
				{
					definitionId = (GetResultPlotObject() as IPlot).Definition.DefinitionId;
				}
				return definitionId;
			}
			set
			{
				// The setter only writes the field, so while an IPlot is stored, a value set here
				// does not show through the getter.
				this.plotDefinitionId = value;
			}
		}
		#endregion

		protected PlotResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		protected override IResultId CreateResultId(Guid id, Guid executableId)
		{
			return new PlotResultId(id, executableId);
		}

		protected override object GetResultObject()
		{
			object resultObject = null;
			if (resultPlotObjectId != null)
			{
				resultObject = ServiceManager.ObjectBrowserService.GetObject(resultPlotObjectId);
			}

			return resultObject;
		}

		protected override bool SetResultObject(object value)
		{
			bool valueHasChanged = false;
			object currentValue = GetResultObject();
			// Reference comparison: reassigning the stored plot returns false, while any other
			// value detaches the current plot first and reports a change.
			if (value != currentValue)
			{
				if (resultPlotObjectId != null)
				{
					DetachResultObject();
				}

				if (value == null)
				{
					resultPlotObjectId = null;
				}
				else if (value is IPlotBase)
				{
					// Only the identifier is kept; the plot is looked up again on each read.
					resultPlotObjectId = (value as IPlotBase).GetObjectIdentifier();
					AttachResultObject(value as IPlotBase);
				}
				valueHasChanged = true;
			}
			return valueHasChanged;
		}

		protected override int GetResultSetImageIndex()
		{
			if (resultSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultSetImageIndex == -1)
					{
						resultSetImageIndex = ResourceUtils.GetImageFromResource(GetType(),
						                                                         "Galrilin.Phoenix.Core.Images.plotResultSet.png");
					}
				}
			}
			return resultSetImageIndex;
		}

		protected override int GetResultNotSetImageIndex()
		{
			if (resultNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (resultNotSetImageIndex == -1)
					{
						resultNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(),
						                                                            "Galrilin.Phoenix.Core.Images.plotResultNotSet.png");
					}
				}
			}
			return resultNotSetImageIndex;
		}


		#region Methods
		/// <summary>
		/// Returns null when no identifier is stored or when the resolved object is not an
		/// IPlotBase.
		/// </summary>
		public IPlotBase GetResultPlotObject()
		{
			IPlotBase plotResultValue = null;
			if (resultPlotObjectId != null)
			{
				plotResultValue = ServiceManager.ObjectBrowserService.GetObject(resultPlotObjectId) as IPlotBase;
			}
			return plotResultValue;
		}
		#endregion
	}
}
