/*
 * Extension methods that turn chart image formats into System.Drawing image formats and executable
 * status values into execution states, falling back to a default for unmapped values.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using System;
using System.Drawing.Imaging;

namespace Galrilin.Phoenix.Core.Charting
{
    public static class EnumConverters
    {
        /// <summary>
        /// This function should be implemented on ChartImageFormat enum as a returnImageFormat property, but 
        /// enums are sealed and could not be inherited
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static ImageFormat ConvertToImageFormat(this ChartImageFormat format)
        {
            // All three EMF variants collapse to ImageFormat.Emf, Svg throws, and any value
            // without a case falls back to Bmp instead of failing.
            switch(format)
            {
                case ChartImageFormat.Bmp: return ImageFormat.Bmp;
                case ChartImageFormat.Emf: return ImageFormat.Emf;
                case ChartImageFormat.EmfDual: return ImageFormat.Emf;
                case ChartImageFormat.EmfPlus: return ImageFormat.Emf;
                case ChartImageFormat.Gif: return ImageFormat.Gif;
                case ChartImageFormat.Jpeg: return ImageFormat.Jpeg;
                case ChartImageFormat.Png: return ImageFormat.Png;
                // This raises a plain Exception, not InvalidChartImageFormatException, so catch
                // blocks for that type don't see it.
                case ChartImageFormat.Svg: throw new Exception("Svg format is not supported");
                case ChartImageFormat.Tiff: return ImageFormat.Tiff;
                default:
                    return ImageFormat.Bmp;
            }
        }


        /// <summary>
        /// Internal, so only callable within this assembly; the mapping is one-to-one except that
        /// ExecutingRemotely becomes Remotely and ExecutingOnGrid becomes Parallel.
        /// </summary>
        internal static ExecutionState ConvertToExecutionState(this ExecutableStatusType status)
        {
            switch (status)
            {
                case ExecutableStatusType.Ready:
                    return ExecutionState.Ready;

                case ExecutableStatusType.Executing:
                    return ExecutionState.Executing;

                case ExecutableStatusType.YieldingExecution:
                    return ExecutionState.YieldingExecution;

                case ExecutableStatusType.ReclaimingExecution:
                    return ExecutionState.ReclaimingExecution;

                case ExecutableStatusType.Executed:
                    return ExecutionState.Executed;

                case ExecutableStatusType.Failed:
                    return ExecutionState.Failed;

                case ExecutableStatusType.NotSelectedToExecute:
                    return ExecutionState.NotSelectedToExecute;

                case ExecutableStatusType.PreviousStepFailed:
                    return ExecutionState.PreviousStepFailed;

                case ExecutableStatusType.ExecutingRemotely:
                    return ExecutionState.Remotely;

                case ExecutableStatusType.ExecutingOnGrid:
                    return ExecutionState.Parallel;
            }
            // Any status without a case, including values outside the defined members, ends here
            // as Ready.
            return ExecutionState.Ready;
        }
    }
}
