using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Types;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// Summary description for PlotParameter.
	/// </summary>
	[Serializable]
	public class PlotParameter : ParameterBase, IPlotParameter
	{
		/// <summary>
		/// Holds the set of object types that this parameter can accept.
		/// </summary>
		[NonSerialized]
		private static List<Type> plotObjectAcceptedTypes;

		#region Fields

		/// <summary>
		/// The id of the plot mapped to this parameter.
		/// </summary>
		private ObjectIdentifier mappedPlotId;

		/// <summary>
		/// The result id of the result mapped to this parameter.
		/// </summary>
		private PlotResultId mappedPlotResultId;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public PlotParameter(ResourceString name) : base(name)
		{
		}

		public PlotParameter(ResourceString name, Guid executableId) : base(name, executableId)
		{
		}

		protected PlotParameter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>Gets the input plot object for this input parameter.</summary>
		/// <returns> Returns Null if no plot object or Result has been mapped to this parameter </returns>
		public IPlotBase GetMappedPlot()
		{
			// Reads whichever of the two stored ids is set; a plot id takes precedence over a
			// result id.
			object inpObj = GetInputObject();

			IPlotBase plot = inpObj as IPlotBase;
			// A mapped plot result is unwrapped to the plot it currently holds, which may itself
			// be null.
			if (plot == null && inpObj is IPlotResult)
			{
				plot = (inpObj as IPlotResult).GetResultPlotObject();
			}
			return plot;
		}

		#region Properties
		/// <summary>
		/// A list of all object types accepted by this parameter.
		/// </summary>
		public override IList<Type> AcceptedTypes
		{
			get
			{
				return getAcceptedTypes();
			}
		}


		protected override IParameterId CreateParameterId(Guid id, Guid executableId)
		{
			return new PlotParameterId(id, executableId);
		}

		protected override object GetInputObject()
		{
			object value = null;
			// The plot id and result id are kept mutually exclusive by SetInputObject, so at most
			// one branch applies.
			if (mappedPlotId != null)
			{
				value = ServiceManager.ObjectBrowserService.GetObject(mappedPlotId);
			}
			else if (mappedPlotResultId != null)
			{
				value = mappedPlotResultId.GetResult();
			}

			return value;
		}

		/// <summary>
		/// Returns true only when the mapping changed. Values that are neither a plot nor a
		/// PlotResult leave both ids untouched and return false.
		/// </summary>
		protected override bool SetInputObject(object value)
		{
			bool valueChanged = false;
			object oldValue = GetInputObject();
			// Compares by reference against the resolved current object, so mapping the same
			// instance again is a no-op.
			if (value != oldValue)
			{
				if (value == null)
				{
					mappedPlotId = null;
					mappedPlotResultId = null;
					valueChanged = true;
				}
				else if (value is IPlotBase)
				{
					// Only the identifier is stored, not the object, so the mapping is resolved
					// through the object browser on each read.
					mappedPlotId = (value as IPlotBase).GetObjectIdentifier();
					mappedPlotResultId = null;
					valueChanged = true;
				}
				else if (value is PlotResult)
				{
					mappedPlotId = null;
					// If the result's Id is not a PlotResultId, the cast yields null and the
					// parameter ends up unmapped while still reporting a change.
					mappedPlotResultId = (value as PlotResult).Id as PlotResultId;
					valueChanged = true;
				}
			}

			return valueChanged;
		}

		/// <summary>
		/// Gets the id of the result mapped to this parameter.
		/// </summary>
		public override IResultId MappedResultId
		{
			get
			{
				return mappedPlotResultId;
			}
		}

		/// <summary>
		/// Gets the index
		/// </summary>
		protected override int GetParameterSetImageIndex()
		{
			// Double-checked lazy load: the index is shared by all instances, and -1 means not yet
			// loaded.
			if (parameterSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterSetImageIndex == -1)
					{
						parameterSetImageIndex = ResourceUtils.GetImageFromResource(this.GetType(),
							"Galrilin.Phoenix.Core.Images.plotParameterSet.png");
					}
				}
			}
			return parameterSetImageIndex;
		}

		/// <summary>
		/// Gets the index
		/// </summary>
		protected override int GetParameterNotSetImageIndex()
		{
			if (parameterNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterNotSetImageIndex == -1)
					{
						parameterNotSetImageIndex = ResourceUtils.GetImageFromResource(this.GetType(),
							"Galrilin.Phoenix.Core.Images.plotParameterNotSet.png");
					}
				}
			}
			return parameterNotSetImageIndex;
		}
		#endregion

		#region Static members
		/// <summary>
		/// Create the acceptedTypes collection and return it.
		/// </summary>
		private static List<Type> getAcceptedTypes()
		{
			// Check if collection has been initialized
			if (plotObjectAcceptedTypes == null)
			{
				lock (lockObject)
				{
					// Double-check if collection has been initialized
					if (plotObjectAcceptedTypes == null)
					{
						// The list is created once and shared, so callers that modify it affect
						// every PlotParameter.
						plotObjectAcceptedTypes = new List<Type>(new [] { typeof(IPlotBase), typeof(PlotResult) });
					}
				}
			}
			return plotObjectAcceptedTypes;
		}
		#endregion

		#region Locals
		/// <summary>
		/// These statics are per type, not per instance, so NonSerialized has no effect on them.
		/// </summary>
		[NonSerialized]
		static private object lockObject = new object();
		[NonSerialized]
		static private int parameterSetImageIndex = -1;
		[NonSerialized]
		static private int parameterNotSetImageIndex = -1;
		#endregion
	}
}
