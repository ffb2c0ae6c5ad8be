/*
 * Binds an executable parameter to a comparison plot table, either directly through the table's
 * object identifier or through the id of a result that produces one. After SetInputObject at most
 * one of the two references is set: it fills one and clears the other. GetInputObject resolves
 * whichever is set, trying the identifier first. GetMappedPlot builds on GetInputObject and
 * unwraps a result into its table. The image indices and the accepted-type list are static and
 * built lazily under one shared lock, so all instances see the same values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	[Serializable]
	public class ComparisonPlotTableParameter : ParameterBase, IComparisonPlotTableParameter
	{
		/// <summary>
		/// Identifier of a directly mapped plot table; SetInputObject sets it to null when it maps
		/// a result or clears the mapping.
		/// </summary>
		private ObjectIdentifier mappedPlotId;
		/// <summary>
		/// Id of a mapped result; SetInputObject clears it whenever it stores mappedPlotId.
		/// </summary>
		private IComparisonPlotTableResultId mappedPlotResultId;

		/// <summary>
		/// One lock guards both lazy image lookups and the accepted-type list; -1 in the image
		/// fields means the image is not loaded yet.
		/// </summary>
		[NonSerialized]
		private static object lockObject = new object();
		[NonSerialized]
		private static int parameterSetImageIndex = -1;
		[NonSerialized]
		private static int parameterNotSetImageIndex = -1;
		[NonSerialized]
		private static List<Type> plotObjectAcceptedTypes;

		public ComparisonPlotTableParameter(ResourceString name)
			: base(name)
		{
		}

		public ComparisonPlotTableParameter(ResourceString name, Guid executableId)
			: base(name, executableId)
		{
		}

		protected ComparisonPlotTableParameter(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Gets the mapped Com plot (if any). Returns null if the mapped object isn't set or
		/// isn't a plot.
		/// </summary>
		public IComparisonPlotTable GetMappedPlot()
		{
			object mappedObject = GetInputObject();
			var ret = mappedObject as IComparisonPlotTable;
			// A mapped result is unwrapped into the table it produces; any other object, or no
			// object, yields null.
			if (ret == null && mappedObject is IComparisonPlotTableResult)
			{
				ret = (mappedObject as IComparisonPlotTableResult).GetResultComparisonPlotTable();
			}
			return ret;
		}

		/// <summary>
		/// Every instance and caller gets the same static list object, not a copy.
		/// </summary>
		public override System.Collections.Generic.IList<System.Type> AcceptedTypes
		{
			get { return getAcceptedTypes(); }
		}

		protected override IParameterId CreateParameterId(Guid id, Guid executableId)
		{
			return new PlotParameterId(id, executableId);
		}

		protected override object GetInputObject()
		{
			object inputObject = null;
			// The identifier is resolved through the object browser service on every call rather
			// than cached here.
			if (mappedPlotId != null)
			{
				inputObject = ServiceManager.ObjectBrowserService.GetObject(mappedPlotId);
			}
			else if (mappedPlotResultId != null)
			{
				inputObject = mappedPlotResultId.GetResult();
			}
			return inputObject;
		}

		protected override bool SetInputObject(object value)
		{
			bool isDirty = false;
			// Compares references against the currently resolved object, so passing the same
			// instance again changes nothing and returns false.
			if (value != this.GetInputObject())
			{
				if (value == null)
				{
					this.mappedPlotId = null;
					this.mappedPlotResultId = null;
					isDirty = true;
				}
				else if (value is IComparisonPlotTable)
				{
					// This check comes before the result case, so an object that implements both
					// interfaces is mapped as a table.
					this.mappedPlotId = (value as IComparisonPlotTable).GetObjectIdentifier();
					this.mappedPlotResultId = null;
					isDirty = true;
				}
                else if (value is IComparisonPlotTableResult)
                {
                    this.mappedPlotId = null;
                    // If the result's Id is not an IComparisonPlotTableResultId, the cast gives
                    // null and both fields end up null, but true is still returned.
                    this.mappedPlotResultId = (value as IComparisonPlotTableResult).Id as IComparisonPlotTableResultId;
                    isDirty = true;
                }
            }
            // A value of any other type leaves the mapping unchanged and returns false.
            return isDirty;
		}

		protected override int GetParameterSetImageIndex()
		{
			// Double-checked lazy load: the second test under the lock stops two threads from
			// loading the image twice.
			if (parameterSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterSetImageIndex == -1)
					{
						parameterSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.plotParameterSet.png");
					}
				}
			}
			return parameterSetImageIndex;
		}

		protected override int GetParameterNotSetImageIndex()
		{
			if (parameterNotSetImageIndex == -1)
			{
				lock (lockObject)
				{
					if (parameterNotSetImageIndex == -1)
					{
						parameterNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.plotParameterNotSet.png");
					}
				}
			}
			return parameterNotSetImageIndex;
		}

		private static List<Type> getAcceptedTypes()
		{
            // Same double-checked pattern as the image indices; the list is built once and shared
            // by all instances.
            if (plotObjectAcceptedTypes == null)
            {
                lock (lockObject)
                {
                    if (plotObjectAcceptedTypes == null)
                    {
                        plotObjectAcceptedTypes = new List<Type>(new Type[] { typeof(IComparisonPlotTable), typeof(IComparisonPlotTableResult) });
                    }
                }
            }
            return plotObjectAcceptedTypes;
		}

        public override IResultId MappedResultId
        {
            get
            {
                // Null when a plot is mapped directly or when nothing is mapped.
                return mappedPlotResultId;
            }
        }
    }
}
