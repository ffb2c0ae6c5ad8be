/*
 * Holds a plot as a parameter's input, mapped either to a plot object by identifier or to a plot
 * result by a result id. SetInputObject sets at most one of these mappings, clearing the other.
 * GetInputObject resolves the identifier through the object browser service and keeps the resolved
 * plot in a non-serialized cache, so after deserialization the plot is looked up again on first
 * access. The image indexes and the accepted-type list are static, so every instance shares them.
 * They are built lazily under one shared lock with a double check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Interfaces;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting;
using Galrilin.Phoenix.Core.Plotting.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.WorkflowElements;
using Galrilin.Phoenix.Core.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Plot
{
    [Serializable]
    public class PlotObjectParameter : ParameterBase, IPlotObjectParameter
    {
        [NonSerialized]
        private static object lockObject = new object();

        [NonSerialized]
        private static List<Type> plotObjectAcceptedTypes;

        [NonSerialized]
        private static int parameterSetImageIndex = -1;

        [NonSerialized]
        private static int parameterNotSetImageIndex = -1;

        /// <summary>
        /// Cache of the resolved plot; not serialized, so it is null after deserialization until
        /// GetInputObject looks the plot up again through mappedPlotObjectId.
        /// </summary>
        [NonSerialized]
        private IPlot mappedPlotObject;

        /// <summary>
        /// When both this and mappedPlotObjectResultId are null the parameter has no input;
        /// GetInputObject tests this one first.
        /// </summary>
        private ObjectIdentifier mappedPlotObjectId;
        private PlotObjectResultId mappedPlotObjectResultId;
        /// <summary>
        /// Guid.Empty means there is no internal plot object to remove.
        /// </summary>
        private Guid internalPlotObjectId = Guid.Empty;

        /// <summary>
        /// Constructor for PlotObjectParameter.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        public PlotObjectParameter(ResourceString name)
            : base(name)
        {
            if (!Deserializing)
            {
                // Set only outside deserialization.
                SupportsCopyMappedToInternalSource = true;
            }
        }

        /// <summary>
        /// Constructor for PlotObjectParameter.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="executableId">Parameter executable id.</param>
        public PlotObjectParameter(ResourceString name, Guid executableId)
            : base(name, executableId)
        {
            if (!Deserializing)
            {
                SupportsCopyMappedToInternalSource = true;
            }
        }

        protected PlotObjectParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Null when the parameter is unmapped or mapped to a plot object rather than a result, and
        /// also null when the resolved result is not an IPlotResult.
        /// </summary>
        public IPlotResult GetMappedPlotResult()
        {
            IPlotResult result = null;
            if (mappedPlotObjectResultId != null)
            {
                result = mappedPlotObjectResultId.GetPlotObjectResult();
            }
            return result;
        }

        public override IResultId MappedResultId
        {
            // Null while the input is a plot object, since only a result mapping is reported here.
            get { return mappedPlotObjectResultId; }
        }

        public override IList<Type> AcceptedTypes
        {
            get { return getAcceptedTypes(); }
        }

        protected override IParameterId CreateParameterId(Guid id, Guid executableId)
        {
            return new PlotObjectParameterId(id, executableId);
        }

        /// <summary>
        /// An object mapping takes priority over a result mapping. The browser lookup is cached
        /// only when it yields an IPlot; otherwise the cache stays null and the lookup repeats on
        /// the next call.
        /// </summary>
        protected override object GetInputObject()
        {
            object result = null;
            if (mappedPlotObjectId != null)
            {
                if (mappedPlotObject != null)
                {
                    result = mappedPlotObject;
                }
                else
                {
                    result = ServiceManager.ObjectBrowserService.GetObject(mappedPlotObjectId);
                    mappedPlotObject = result as IPlot;
                }
            }
            else if (mappedPlotObjectResultId != null)
            {
                result = mappedPlotObjectResultId.GetResult();
            }
            return result;
        }

        protected override bool SetInputObject(object value)
        {
            bool sourceChanged = false;

            // Reference comparison with the current input, so setting the same plot again returns
            // false and changes nothing. A value of any other type matches no branch and also
            // returns false.
            if (value != GetInputObject())
            {
                if (value == null)
                {
                    mappedPlotObjectId = null;
                    mappedPlotObjectResultId = null;
                    mappedPlotObject = null;
                    sourceChanged = true;
                }
                else if (value is PlotResult)
                {
                    mappedPlotObjectId = null;
                    var plotResult = value as PlotResult;
                    if (plotResult.Executable == null)
                    {
                        return false;
                    }
                    // The result is kept as a serializable pair of result id and executable id,
                    // not by reference, so it can be resolved again later.
                    var plotObjectResultId = new PlotObjectResultId(plotResult.Id.Id, plotResult.Executable.Id);
                    mappedPlotObjectResultId = plotObjectResultId;
                    mappedPlotObject = null;
                    sourceChanged = true;
                }
                else if (value is PlotObjectResultId)
                {
                    mappedPlotObjectId = null;
                    mappedPlotObjectResultId = value as PlotObjectResultId;
                    mappedPlotObject = null;
                    sourceChanged = true;
                }
                else if (value is IPlot)
                {
                    // Keeps the identifier, which is serialized, together with the live reference
                    // as a cache.
                    mappedPlotObjectId = (value as IPlot).GetObjectIdentifier();
                    mappedPlotObjectResultId = null;
                    mappedPlotObject = value as IPlot;
                    sourceChanged = true;
                }
            }

            return sourceChanged;
        }

        protected override int GetParameterSetImageIndex()
        {
            // The unlocked test skips the lock once the index is loaded, and the second test
            // inside the lock stops two threads from both loading it. The resource is looked up
            // with the first caller's runtime type.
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
        public override bool SupportsInternalSource
        {
            // Because this is false, SetupInternalSource clears the input whenever
            // internalPlotObjectId is set.
            get { return false; }
        }

        public override void SetupInternalSource()
        {
            if (!SupportsInternalSource && internalPlotObjectId != Guid.Empty)
            {
                removeInternalPlotObject();
            }
        }

        protected override void PerformCopyInternalInputToLibrary()
        {
            // Does nothing unless the input is a plot with a repository that has a code folder.
            // The parameter is remapped to the copy only when external sources are supported and
            // the user may change the input.
            var inputPlot = GetInputObject() as IPlot;
            if (inputPlot != null && inputPlot.Repository != null)
            {
                var codeFolder = inputPlot.Repository.GetCodeFolderObject();
                if (codeFolder != null)
                {
                    string baseName = GetBasePublishName();
                    ObjectUtils.SetObjectDisplayCaptionAndName(inputPlot, baseName, codeFolder);
                    var copy = inputPlot.Copy(codeFolder);
                    if (SupportsExternalSource && AllowUserInputChange)
                    {
                        InputObject = copy;
                    }
                }
            }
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

        /// <summary>
        /// Only PlotResult is listed, although SetInputObject also accepts IPlot and
        /// PlotObjectResultId values. Every caller gets the same list instance.
        /// </summary>
        private static List<Type> getAcceptedTypes()
        {
            if (plotObjectAcceptedTypes == null)
            {
                lock (lockObject)
                {
                    if (plotObjectAcceptedTypes == null)
                    {
                        plotObjectAcceptedTypes = new List<Type>(new[]
                            {
                                typeof (PlotResult)
                            });
                    }
                }
            }
            return plotObjectAcceptedTypes;
        }

        private void removeInternalPlotObject()
        {
            if (internalPlotObjectId != Guid.Empty)
            {
                // Clears the input through the InputObject property rather than through the
                // private fields.
                InputObject = null;
            }
        }
    }
}
