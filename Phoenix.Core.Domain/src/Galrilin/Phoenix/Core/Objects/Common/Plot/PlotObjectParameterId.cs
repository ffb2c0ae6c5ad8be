/*
 * Identifies a plot parameter by its own id and its executable's id. GetPlotObjectParameter
 * resolves it through the base lookup and returns null when the parameter found is not a plot
 * parameter.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Plot
{
    [Serializable]
    public class PlotObjectParameterId : ParameterIdBase, IPlotObjectParameterId
    {
        public PlotObjectParameterId(Guid id, Guid executableId)
            : base(id, executableId)
        {
        }

        protected PlotObjectParameterId(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IPlotObjectParameter GetPlotObjectParameter()
        {
            return GetParameter() as IPlotObjectParameter;
        }
    }
}
