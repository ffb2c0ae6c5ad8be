/*
 * Turns the files held by ProcessFileRegistersService into the ECG curve screen model and keeps it
 * as shared static state. GenerateComponentsAsync builds a new DEAVMCurves in steps. First it
 * gathers the sorted, distinct UTC days on which curve lists start. Next it adds one
 * EcgCurvesControl per file with curve data and one date button per day, and it then publishes the
 * model through MVDataCurves, whose setter disposes the model it replaces. The two conversion
 * helpers turn a sample's position into a timestamp and a raw reading into a value between -2.5
 * and 2.5.
 */
using Phoenix.UI.Components.ECG;
using Phoenix.UI.Shared;
using Phoenix.UI.Views.Components.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Phoenix.UI.ViewModels.DEA.Curves
{
    public static class DEACurvesProcessment
    {
        #region Events on Completing Generate Data in Asynchronous Method
        public static event EventHandler OnGeneratedComponentHandler;

        #endregion

        #region Flags
        /// <summary>
        /// Set once the stored model has been disposed, so Dispose never disposes the same model
        /// twice.
        /// </summary>
        private static bool disposedValue = false;

        #endregion

        #region Local Variables
        /// <summary>
        /// 125 samples per half second gives 250 per second, the rate each EcgCurvesControl
        /// receives.
        /// </summary>
        public static readonly int SAMPLES_BY_HALF_SECOND = 125;
        private static DEAVMCurves _mvCurves = null;
        public static DEAVMCurves MVDataCurves
        {
            get
            {
                return _mvCurves;
            }
            set
            {
                // The replaced model is disposed before the new one is stored. The flag is cleared
                // only when the new model has main controls, so a model without any is stored but
                // skipped by later Dispose calls.
                Dispose();
                if (value?.MainControls?.Count > 0)
                    disposedValue = false;

                _mvCurves = value;
            }
        }

        private const Double MAX_RESOLUTION = 2047D;
        public const Double MAX_TO_LINEARIZATION = 2.5;
        public const Double MIN_TO_LINEARIZATION = -2.5;
        #endregion

        #region Public Methods
        public static long GetValueTimestampToSample(long timestampEvent, Int32 sampleNumber)
        {
            // Integer division: 1000 / 250 = 4 ms between samples.
            long msDifference = 1000 / (SAMPLES_BY_HALF_SECOND * 2);
            // Sample 124, the last of the half second, gets timestampEvent itself; sample 0 gets
            // timestampEvent - 4 * 124, that is 496 ms earlier.
            return timestampEvent - (msDifference * ((SAMPLES_BY_HALF_SECOND - 1) - sampleNumber));
        }

        public static Double GetValueECGLinearized(UInt16 ecgValueInBits)
        {
            // Maps 0..2047 linearly onto -2.5..2.5: 0 gives -2.5, 2047 gives 2.5, 1024 gives about
            // 0.0012. A UInt16 can exceed 2047, and such inputs are clamped to 2.5 below.
            Double value = ((ecgValueInBits) * 5D / MAX_RESOLUTION) + MIN_TO_LINEARIZATION;
            if (value > MAX_TO_LINEARIZATION)
                value = MAX_TO_LINEARIZATION;
            else if (value < MIN_TO_LINEARIZATION)
                value = MIN_TO_LINEARIZATION;

            return value;
        }

        /// <summary>
        /// Dates are collected for every file first, then one chart is built per file. On an
        /// exception no new model is published, the completion event still fires on a thread-pool
        /// thread, and the exception is passed on to the caller.
        /// </summary>
        public static async Task GenerateComponentsAsync()
        {
            try
            {
                DEAVMCurves mvDataCurves = new DEAVMCurves();
                var treatmentFiles = ProcessFileRegistersService.FilesWithLogsRegisters;

                // Create Components 
                if (treatmentFiles.Count == 0)
                    DEACurvesProcessment.MVDataCurves = new DEAVMCurves();
                else
                {
                    // Generate DateTime list
                    foreach (var treatmentFile in treatmentFiles)
                    {
                        var treatmentCurves = treatmentFile?.Treatments?
                            .Select(treatment => treatment.LogsCurves)
                            .ToList();

                        if (treatmentCurves?.Count > 0)
                        {
                            GroupEventsByDateTime(ref treatmentCurves, ref mvDataCurves);
                        }
                    }

                    // Generate components
                    GenerateEcgComponents(ref treatmentFiles, ref mvDataCurves);

                    // Generate buttons
                    GenerateDateButtons(ref mvDataCurves);

                    // Save data and clean 
                    DEACurvesProcessment.MVDataCurves = mvDataCurves;
                    mvDataCurves = null;
                }
            }
            finally
            {
                OnGeneratedComponentHandler?.BeginInvoke(null, null, null, null);

                // The second collection can reclaim objects whose finalizers ran during
                // WaitForPendingFinalizers.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();

                // Completion of the returned task is held back by 100 ms, also while an exception
                // is passing through.
                await Task.Delay(100);
            }
        }

        #endregion

        #region Private methods
        private static void GroupEventsByDateTime(ref List<List<Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.DEAEcgSamples>> treatmentCurves, ref DEAVMCurves mvDataCurves)
        {
            foreach (var t in treatmentCurves)
            {
                if (t?.Count > 0)
                {
                    // Each non-empty curve list adds the UTC calendar day of its first sample's
                    // Unix-millisecond timestamp. Two lists that start at different hours of the
                    // same day yield a single entry.
                    DateTime dtAux = DateTimeOffset.FromUnixTimeMilliseconds(
                            t?.FirstOrDefault().Timestamp ?? 0
                        ).UtcDateTime.Date;

                    dtAux = dtAux.AddMilliseconds(-dtAux.Millisecond);

                    if (!mvDataCurves.DateTimes.Contains(dtAux))
                        mvDataCurves.DateTimes.Add(dtAux);
                }
            }

            mvDataCurves.DateTimes.Sort();
        }

        private static void GenerateEcgComponents(ref List<Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments.DEAFile> treatmentFiles, ref DEAVMCurves mvDataCurves)
        {
            foreach (var treatmentFile in treatmentFiles)
            {
                // Counts the treatments that have at least one curve. A file whose treatments all
                // lack curves gets no control, but a control receives every treatment of its file.
                int count = treatmentFile.Treatments.Select(d => d.LogsCurves.Count > 0).Where(r => r == true).Count();
                if (count > 0)
                {
                    EcgCurvesControl ecgCurveControl = new EcgCurvesControl(
                        treatmentFile.Name,
                        treatmentFile.EquipmentSerialNumber,
                        treatmentFile.Treatments,
                        SAMPLES_BY_HALF_SECOND * 2);

                    mvDataCurves.MainControls.Add(ecgCurveControl);
                }
            }
        }

        private static void GenerateDateButtons(ref DEAVMCurves mvDataCurves)
        {
            int iIndex = 0;
            foreach (DateTime dateAux in mvDataCurves.DateTimes)
            {
                // Indexes follow the sorted order, so the earliest day gets 0.
                ButtonDateTimeComponent buttonDateTimeComponent = new ButtonDateTimeComponent(dateAux, iIndex++);
                mvDataCurves.ButtonControls.Add(buttonDateTimeComponent);
            }
        }
        #endregion

        #region IDispose
        public static void Dispose()
        {
            if (!disposedValue)
            {
                _mvCurves?.Dispose();
                // Cleared after disposal; MVDataCurves reads null until a new model is assigned.
                _mvCurves = null;

                disposedValue = true;
            }
        }
        #endregion
    }
}
