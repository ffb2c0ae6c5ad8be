/*
 * Identifies a plot result by result id and executable id; PlotObjectParameter keeps one to
 * remember a mapped result across serialization. GetPlotObjectResult returns null when the
 * resolved result is not an IPlotResult.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting.Mapping;

namespace Galrilin.Phoenix.Core.Objects.Common.Plot
{
    [Serializable]
    public class PlotObjectResultId : ResultIdBase, IPlotObjectResultId
    {
        public PlotObjectResultId(Guid id, Guid executableId)
            : base(id, executableId)
        {
        }

        protected PlotObjectResultId(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IPlotResult GetPlotObjectResult()
        {
            return GetResult() as IPlotResult;
        }
    }
}
