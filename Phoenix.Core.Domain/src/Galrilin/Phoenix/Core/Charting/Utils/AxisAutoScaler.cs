/*
 * Chooses rounded axis bounds and tick spacing for linear and logarithmic chart axes. Calculate
 * rewrites min, max, divisions and interval in place. It optionally widens the range, finds the
 * power of ten that matches its size and snaps the bounds outward to multiples of that step. It
 * then aligns ticks on zero when the range crosses it and doubles the step until fewer than six
 * divisions remain. CalculateMinAndMaxForLogScale only rounds the bounds outward to whole powers
 * of the base. Inputs that fail the checks come back unchanged, except that equal bounds may be
 * widened.
 */
using System;

namespace Galrilin.Phoenix.Core.Charting.Utils
{
    public static class AxisAutoScaler
    {

        #region Private Fields
        /// <summary>
        /// Added before a quotient is truncated to an int, so a count like 9.99999 from
        /// floating-point division still becomes 10.
        /// </summary>
        private static readonly double ScaleRoundingDelta = 0.00002d;
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns true only when min &lt; max and divisions &gt; 0. The incoming divisions value
        /// is only tested, and interval is overwritten on success. Example with no buffer: 0..37
        /// gives step 10, bounds 0..40 and 4 divisions.
        /// </summary>
        public static bool Calculate(ref double min, ref double max, ref int divisions, ref double interval, bool addBuffer, double bufferFactor)
        {
            bool result = false;
            if (min < max && divisions > 0)
            {
                double lowValue;
                double highValue;

                if (addBuffer)
                {
                    // The buffer is relative to the range: 0..100 with factor 0.05 becomes
                    // -5..105.
                    double buffer = (max - min)*bufferFactor;
                    min = min - buffer;
                    max = max + buffer;
                }

                double range = max - min;
                double normalizedRange = range;
                int exponent = 0;

                // Sets a floor on the range so the normalising loops below always end, even for
                // extremely small spans.
                if (normalizedRange < 1.0E-31d)
                    normalizedRange = 1.0E-31d;

                // Normalises the range into [1, 10] and counts the decimal exponent. A range of
                // 0.037 becomes 3.7 with exponent = -2.
                if (normalizedRange < 1d)
                {
                    while (normalizedRange < 1d)
                    {
                        normalizedRange = normalizedRange * 10d;
                        exponent--;
                    }
                }
                else if (normalizedRange > 10d)
                {
                    while (normalizedRange > 10d)
                    {
                        normalizedRange = normalizedRange / 10d;
                        exponent++;
                    }
                }

                bool bSmallLow = false;
                // interval is 10^exponent. A range no larger than one step drops to the next
                // smaller power, so range 1 gives interval 0.1. A ratio of up to 2.5 marks the
                // scale for half steps.
                interval = Math.Pow(10, exponent);
                if ((range / interval) <= 1d)
                {
                    exponent--;
                    interval = Math.Pow(10, exponent);
                }
                else if ((range / interval) <= 2.5d)
                    bSmallLow = true;

                // Doubling the bounds before snapping and halving them afterwards snaps to
                // half-step multiples. Example: 0..2 has step 1 and ratio 2, so it ends with
                // interval 0.5 and 4 divisions.
                if (bSmallLow)
                {
                    min = min * 2;
                    max = max * 2;
                }
                
                // Snaps both bounds outward to multiples of the step. For negative exponents the
                // quotients are divided by ten once per decimal place rather than multiplied by
                // the fractional step.
                if (exponent == 0)
                {
                    lowValue = Math.Floor(min);
                    highValue = Math.Ceiling(max);
                }
                else if (exponent > 0)
                {
                    lowValue = Math.Floor(min / interval);
                    lowValue = lowValue * interval;
                    highValue = Math.Ceiling(max / interval);
                    highValue = highValue * interval;
                }
                else
                {
                    lowValue = Math.Floor(min / interval);
                    highValue = Math.Ceiling(max / interval);
                    for (int i = -exponent; i > 0; i--)
                    {
                        lowValue = lowValue / 10;
                        highValue = highValue / 10;
                    }
                }

                if (bSmallLow)
                {
                    interval = interval / 2;
                    lowValue = lowValue / 2;
                    highValue = highValue / 2;
                }

                divisions = (int)((highValue - lowValue) / interval + ScaleRoundingDelta);
                min = lowValue;
                max = highValue;

                // When the range spans zero, the bounds are rebuilt by stepping out from zero so
                // that zero lands on a tick. The rebuilt pair is used only if both ends differ
                // from the snapped ones.
                bool bIncludesZero = false;
                if (min <= 0d && max >= 0d)
                {
                    bIncludesZero = true;
                    lowValue = 0d;
                    while (lowValue > min)
                        lowValue = lowValue - interval;
                    highValue = 0d;
                    while (highValue < max)
                        highValue = highValue + interval;
                    if (lowValue != min && highValue != max)
                    {
                        divisions = (int)((highValue - lowValue) / interval + ScaleRoundingDelta);
                        min = lowValue;
                        max = highValue;
                    }
                }

                // A single division is split into four quarter-steps.
                if (divisions == 1)
                {
                    divisions = divisions * 4;
                    interval = interval / 4;
                }
                // Halves the tick count by doubling the step until fewer than six divisions
                // remain. An odd count first gets one extra step at the top so that it divides
                // evenly.
                if (!bIncludesZero)
                {
                    while (divisions >= 6)
                    {
                        if ((divisions % 2) == 0)
                        {
                            divisions = divisions / 2;
                            interval = interval * 2;
                        }
                        else
                        {
                            max = max + interval;
                            highValue = max;
                            divisions = (int)((highValue - lowValue) / interval + ScaleRoundingDelta);
                            divisions = divisions / 2;
                            interval = interval * 2;
                        }
                    }
                }
                else
                {
                    // includePos is true when zero lies an even number of steps above min, which
                    // keeps zero on a tick after the step doubles. Example: 0..1 with step 0.1 has
                    // 10 divisions and zero at step 0, so it becomes 5 divisions of 0.2.
                    bool includePos = ((int)((0 - min) / interval + ScaleRoundingDelta) % 2 == 0);
                    while (divisions >= 6)
                    {
                        if ((divisions % 2) == 0)
                        {
                            if (includePos)
                            {
                                divisions = divisions / 2;
                                interval = interval * 2;
                            }
                            else
                            {
                                // Zero sits an odd number of steps above min, so one step is added
                                // at both ends. The count stays even, and zero moves to an even
                                // position.
                                min = min - interval;
                                lowValue = min;
                                max = max + interval;
                                highValue = max;
                                divisions = (int)((highValue - lowValue) / interval + ScaleRoundingDelta);
                                divisions = divisions / 2;
                                interval = interval * 2;
                            }
                        }
                        else
                        {
                            // For an odd count, the extra step goes at the top when zero's
                            // position is already even, or at the bottom to make it even.
                            if (includePos)
                            {
                                max = max + interval;
                                highValue = max;
                            }
                            else
                            {
                                min = min - interval;
                                lowValue = min;
                            }
                            divisions = (int)((highValue - lowValue) / interval + ScaleRoundingDelta);
                            divisions = divisions / 2;
                            interval = interval * 2;
                        }
                        includePos = ((int)((0 - min) / interval + ScaleRoundingDelta) % 2 == 0);
                    }
                }
                result = true;
            }
            else if (System.Math.Abs(min - max) < double.Epsilon)
            {
                // Equal bounds are widened by bufferFactor in absolute units on each side. With no
                // buffer and five divisions, max is raised by 5 / 4.0 = 1.25 instead. The method
                // returns false either way.
                if (addBuffer && !double.IsNaN(bufferFactor) && !double.IsInfinity(bufferFactor))
                {
                    min = min - bufferFactor;
                    max = max + bufferFactor;
                }
                else if (divisions == 5 && !double.IsNaN(min) && !double.IsNaN(max))
                {
                    max = max + (divisions / 4.0);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs only for a positive min below max and a base above one, and works in log space.
        /// Example, base 10: 3..450 gives logs 0.48..2.65, rounded to 0 and 3, so the axis becomes
        /// 1..1000. The buffer is applied to the log span, not to the raw values.
        /// </summary>
        public static void CalculateMinAndMaxForLogScale(double logarithmicBase, ref double min, ref double max, bool addBuffer, double bufferFactor)
        {
            if (min < max && min > 0 && logarithmicBase > 1)
            {
                double logMin = Math.Log(min, logarithmicBase);
                double logMax = Math.Log(max, logarithmicBase);
                if (addBuffer)
                {
                    double buffer = (logMax - logMin) * bufferFactor;
                    logMin -= buffer;
                    logMax += buffer;
                }

                min = Math.Pow(logarithmicBase, Math.Floor(logMin));
                max = Math.Pow(logarithmicBase, Math.Ceiling(logMax));
            }
            else if ((System.Math.Abs(min - max) < double.Epsilon) && !double.IsNaN(min) && !double.IsNaN(max))
            {
                double logMax = Math.Log(max, logarithmicBase);
                double logMin = Math.Log(min, logarithmicBase);
                logMax += bufferFactor;
                min = Math.Pow(logarithmicBase, Math.Floor(logMin));
                max = Math.Pow(logarithmicBase, Math.Ceiling(logMax));
            }
        }
        #endregion
    }
}
