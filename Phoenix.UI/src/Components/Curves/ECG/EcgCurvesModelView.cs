/*
 * Connects an ECG curves control to treatment data. It fills the treatment and sampling-time combo
 * boxes, and when a selection changes it rebuilds the control's sample and event collections
 * inside an awaited task, then asks the control to redraw through StepForwardAsync. Samples are
 * built before events because event positions are clamped to the first and last sample timestamps,
 * so SetEcgSamplePointsBy must run before SetEcgEventPointsBy. Chart state lives in the control:
 * treatment id, sampling time, OffsetPoints, CountPoints and the sample and event collections.
 * This class keeps only the control reference and a list of event names to skip, and Dispose drops
 * both.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.UI.Components.Curves.ECG.Interfaces;
using Phoenix.UI.Components.Curves.ECG.MapComboBox;
using Phoenix.UI.Components.Curves.ECG.SubComponents.Interfaces;
using Phoenix.UI.Components.Curves.ECG.Transitions;
using Phoenix.UI.Views.Components.Modals;
using Phoenix.UI.Views.Components.UserControls.ECGCurve;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Curves.ECG
{
    [ObservableObject]
    public sealed partial class EcgCurvesModelView<EcgClass, EventClass> 
        : IEcgCurvesModelView<EcgClass, EventClass>, IDisposable
                where EcgClass : IEcgSample, new()
                    where EventClass : IEcgEvent, new()
    {
        /// <summary>
        /// Event log names skipped when event points are built; the constructor sets it to an empty
        /// array, so no event is skipped unless it is replaced.
        /// </summary>
        private EnumLogId[] EventsAlertToExclude;

        /// <summary>
        /// Holds all chart state; Dispose sets it to null, so no method here may run after
        /// disposal.
        /// </summary>
        private IEcgCurvesControl<EcgClass, EventClass> EcgCurvesControl;

        #region Dispose

        /// <summary>
        /// Makes cleanup run once, whether Dispose is called directly or from the finalizer.
        /// </summary>
        private bool disposedValue;

        #endregion // Dispose

        private int GetCountPoints() => EcgCurvesControl.CountPoints;

        private int GetOffsetPoints() => EcgCurvesControl.OffsetPoints;

        /// <summary>
        /// Window width in points for the currently selected sampling time, as computed by the
        /// control.
        /// </summary>
        private int GetCountPointsBySamplingTime() => EcgCurvesControl.GetCountPointsBySamplingTime();

        public EcgCurvesModelView(IEcgCurvesControl<EcgClass, EventClass> ecgCurvesControl)
        {
            EcgCurvesControl = ecgCurvesControl;
            // Starting with an empty array lets the Contains check in SetEcgEventPointsBy run
            // before anything else is set.
            EventsAlertToExclude = new EnumLogId[0];
        }

        /// <summary>
        /// Each chart gets its own control, bound to the shared curves control and told its chart
        /// number.
        /// </summary>
        private IEcgChartControl<EcgClass, EventClass> CreateEcgChartControl(int ecgChartNumber) 
            => new EcgChartControl<EcgClass, EventClass>(EcgCurvesControl, ecgChartNumber);

        #region Methods

        #region Dispose

        /// <summary>
        /// Cleanup does the same work either way, because the disposing flag is never read.
        /// </summary>
        ~EcgCurvesModelView() => Dispose(false);

        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // The flag is set first, so a repeated call becomes a no-op.
                disposedValue = true;

                // On the default empty array, clearing zero elements does nothing before the
                // reference is dropped.
                Array.Clear(EventsAlertToExclude, 0, EventsAlertToExclude.Length);
                EventsAlertToExclude = null;

                EcgCurvesControl = null;
            }
		}

        #endregion // Dispose

        #region SetContents

        /// <summary>
        /// Rebuilds the treatment combo box with one item per treatment, in the order
        /// GetAllTreatments returns them. A treatment with no curve logs gets zero start and end
        /// timestamps, which ComboBoxEcgCurvesTreatments shows as having no samples.
        /// </summary>
        public void FillListTreatmentBox()
        {
            var treatmentComboBox = this.EcgCurvesControl.GetTreatmentComboBox();
            treatmentComboBox.Items.Clear();

            var treatments = this.EcgCurvesControl.GetAllTreatments();

            var comboTreatments = new List<ComboBoxEcgCurvesTreatments>();
            try
            {
                foreach (DEATreatment treatment in treatments)
                {
                    ComboBoxEcgCurvesTreatments comboTreatment = null;

                    if (treatment.LogsCurves.Count == 0)
                    {
                        comboTreatment = new ComboBoxEcgCurvesTreatments(treatment.Id, treatment.TreatmentNumber, 0, 0);
                    }
                    else
                    {
                        // The range comes from the first and last curve logs, so it relies on
                        // LogsCurves being in time order; logs at 1000 and 61000 ms show 00:00:01
                        // até 00:01:01 (UTC).
                        comboTreatment = new ComboBoxEcgCurvesTreatments(treatment.Id, treatment.TreatmentNumber,
                            treatment.LogsCurves.First().Timestamp, treatment.LogsCurves.Last().Timestamp);
                    }

                    comboTreatments.Add(comboTreatment);
                }

                // Items are added in one AddRange after the loop, so an exception mid-loop leaves
                // the box empty; the temporary list is cleared in finally either way.
                treatmentComboBox.Items.AddRange(comboTreatments.ToArray());
            }
            finally 
            { 
                comboTreatments.Clear(); 
            }
        }

        /// <summary>
        /// Lists each distinct EnumEcgSampleTime value as an item whose number is the enum's
        /// integer value, shown as seconds.
        /// </summary>
        public void FillListSampleTimeBox()
        {
            var sampleTimeComboBox = this.EcgCurvesControl.GetSampleTimeComboBox();
            sampleTimeComboBox.Items.Clear();

            var samplingTimesToShow = new List<ComboBoxEcgCurvesSampleTime>();
            try
            {
                // Enum.GetValues returns one entry per named member, so two names sharing a value
                // would appear twice; Distinct keeps one.
                var eSampleTimes = ((EnumEcgSampleTime[])Enum.GetValues(typeof(EnumEcgSampleTime)))
                    .Distinct().ToList();
                
                eSampleTimes.ForEach(eSampleTime =>
                {
                    string sampleTimeToShow = string.Empty;
                    // The value 1 gets the singular label and every other value the plural, so 5
                    // becomes "5 segundos".
                    if ((int)eSampleTime == 1)
                    {
                        sampleTimeToShow = $"{(int)eSampleTime} segundo";
                    }
                    else
                    {
                        sampleTimeToShow = $"{(int)eSampleTime} segundos";
                    }

                    var comboBoxSampleTime = new ComboBoxEcgCurvesSampleTime(sampleTimeToShow, (int)eSampleTime);
                    samplingTimesToShow.Add(comboBoxSampleTime);
                });
                eSampleTimes.Clear();
            } finally
            {
                // AddRange sits in finally, so items built before a failure are still added to the
                // box.
                sampleTimeComboBox.Items.AddRange(samplingTimesToShow.ToArray());
                samplingTimesToShow.Clear();
            }
        }

        /// <summary>
        /// Rebuilds samples and then events inside a task started with Task.Factory.StartNew and
        /// awaits it. The order matters because the event pass reads the first and last sample
        /// timestamps.
        /// </summary>
        public async Task SetDataPointsBy(int treatmentNumber)
        {
            await Task.Factory.StartNew(() =>
            {
                SetEcgSamplePointsBy(treatmentNumber);
                SetEcgEventPointsBy(treatmentNumber);
            });
        }
        #endregion // SetContents

        #region EventsMethods

        /// <summary>
        /// Handles a treatment selection. A negative id means a selection without curves: if the id
        /// changed, the data is rebuilt and redrawn without advancing, and the no-curves modal is
        /// shown in every case. A non-negative id equal to the current one is ignored. Otherwise
        /// the window is reset and the data is rebuilt and redrawn behind a loading overlay.
        /// </summary>
        public async Task OnItemSelectedInTreatmentListBox()
        {
            var treatmentNumberSelected = this.EcgCurvesControl.GetIdTreatmentSelected();
            if (treatmentNumberSelected < 0)
            {
                if (EcgCurvesControl.GetIdTreatment() != treatmentNumberSelected)
                {
                    await this.SetDataPointsBy(treatmentNumberSelected);

                    await this.EcgCurvesControl.StepForwardAsync(mustIncrement: false);

                    // Here the id is stored after the redraw, whereas the path below stores it
                    // before loading.
                    this.EcgCurvesControl.SetIdTreatment(treatmentNumberSelected);
                }

                // This call blocks until the dialog closes, then returns to this method while the
                // method's delayed garbage-collection pass is still pending.
                ShowModalWithoutTreatmentCurves();

                return;
            }

            if (this.EcgCurvesControl.GetIdTreatment() == treatmentNumberSelected)
            {
                return;
            }

            try
            {
                await EcgCurvesControl.ToogleShowChartLoading(visible: true);

                this.EcgCurvesControl.SetIdTreatment(treatmentNumberSelected);

                // Offset 0 and a width derived from the sampling time show the new treatment from
                // its first point.
                this.EcgCurvesControl.OffsetPoints = 0;
                this.EcgCurvesControl.CountPoints =  GetCountPointsBySamplingTime();

                await this.SetDataPointsBy(treatmentNumberSelected);

                await this.EcgCurvesControl.StepForwardAsync(mustIncrement: false);
            }
            catch (Exception)
            {
                // Any failure is traced without details and swallowed; the finally block still
                // hides the loading overlay.
                Trace.TraceError($@"OnItemSelectedInTreatmentListBox em classe EcgCurvesModelView");
            }
            finally
            {
                await EcgCurvesControl.ToogleShowChartLoading(visible: false);
            }
        }

        /// <summary>
        /// Shows the no-curves modal over a fading background owned by the control's form, and
        /// ShowDialog blocks until it closes. After a 50 ms delay it forces a collection, waits for
        /// finalizers, and collects again, so objects released by finalizers are also reclaimed.
        /// </summary>
        private async void ShowModalWithoutTreatmentCurves()
        {
            try
            {
                using (ModalWithoutTreatmentCurves modal = new ModalWithoutTreatmentCurves())
                using (FadeBackgroundComponent fade = new FadeBackgroundComponent(EcgCurvesControl.GetOwnerForm(), modal))
                {
                    try
                    {
                        fade.ShowDialog();
                    }
                    finally
                    {
                        modal.Close();
                        fade.Close();
                    }
                }
            }
            finally
            {
                await Task.Delay(50);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        /// <summary>
        /// Handles a sampling-time selection; 0 means nothing is selected, and an unchanged value
        /// is ignored. In LIST mode only the window width changes. In other modes the offset is
        /// first copied from the first child chart, so the view keeps that chart's scroll position.
        /// A redraw happens only when a valid treatment is selected.
        /// </summary>
        public async Task OnItemSelectedInSamplingTimeListBox()
        {
            var sampleTimeSeleted = this.EcgCurvesControl.GetSamplingTimeSelected();
            if (sampleTimeSeleted == 0)
            {
                return;
            }

            if (this.EcgCurvesControl.GetSamplingTimeNumber() == sampleTimeSeleted)
            {
                return;
            }

            try
            {
                if (this.EcgCurvesControl.GraphicsMode == EGraphicsMode.LIST)
                {
                    this.EcgCurvesControl.SetSamplingTimeNumber(sampleTimeSeleted);
                    this.EcgCurvesControl.CountPoints = GetCountPointsBySamplingTime();
                }
                else
                {
                    // With no child charts, FirstOrDefault returns null and this access throws,
                    // which the catch below traces.
                    this.EcgCurvesControl.OffsetPoints = EcgCurvesControl.GetEcgChartChildControls().FirstOrDefault().OffsetPoints;

                    this.EcgCurvesControl.SetSamplingTimeNumber(sampleTimeSeleted);
                    this.EcgCurvesControl.CountPoints = GetCountPointsBySamplingTime();
                }
                
                if (this.EcgCurvesControl.IsValidTreatmentSelected())
                {
                    await this.EcgCurvesControl.ToogleShowChartLoading(visible: true);
                    await this.EcgCurvesControl.StepForwardAsync(mustIncrement: false);
                }
            }
            catch (Exception)
            {
                Trace.TraceError($@"OnItemSelectedInSamplingTimeListBox em classe EcgCurvesModelView");
            }
            finally
            {
                // The overlay is hidden under the same condition that showed it, so it is not
                // toggled when no redraw ran.
                if (this.EcgCurvesControl.IsValidTreatmentSelected())
                {
                    await this.EcgCurvesControl.ToogleShowChartLoading(visible: false);
                }
            }
        }
        #endregion // EventsMethods

        #region Chart methods

        #region Add chart to controls

        /// <summary>
        /// Builds a new chart for the given number and fills it from the current offset. The window
        /// width comes from the sampling time, not from CountPoints, and the chart is returned to
        /// the caller.
        /// </summary>
        public async Task<IEcgChartControl<EcgClass, EventClass>> CreateAndSetSeriesValues(int ecgChartNumber, bool generateImageMode = false)
        {
            var ecgChartControl = CreateEcgChartControl(ecgChartNumber);

            await ecgChartControl.SetSeriesValuesAsync(offsetPoints: GetOffsetPoints(), 
                GetCountPointsBySamplingTime(), generateImageMode);

            return ecgChartControl;
        }

        #endregion // Add chart to controls

        #region SeriesCharts

        /// <summary>
        /// Disposes and clears the existing sample points, then rebuilds them from every curve log
        /// of the treatment with the given id. X is a running index across all logs, so two logs of
        /// 3 samples each give X values 0 to 5. The timestamp comes from the log timestamp and the
        /// sample key, and Y from the linearized raw value.
        /// </summary>
        private void SetEcgSamplePointsBy(int idTreatment)
        {
            var ecgSamplesPoints = EcgCurvesControl.GetSamples();
            if (ecgSamplesPoints != null)
            {
                foreach (var pointToDispose in ecgSamplesPoints)
                {
                    pointToDispose?.Dispose();
                }
            }

            ecgSamplesPoints?.Clear();

            var dEATreatments = this.EcgCurvesControl.GetAllTreatments();
            int treatmentIndex = dEATreatments.FindIndex(t => t.Id == idTreatment);
            // An unknown id leaves the collection cleared, giving an empty chart.
            if (treatmentIndex < 0)
            {
                return;
            }

            long valueX = 0;

            var Logs = dEATreatments[treatmentIndex]?.LogsCurves;
            if (Logs.Count == 0)
            {
                return;
            }

            foreach (var logCurve in Logs)
            {
                logCurve.ExtraInformation?.EcgSample?.ForEach(sample =>
                {
                    long timestamp = Phoenix.UI.ViewModels
                            .DEA.Curves.DEACurvesProcessment.GetValueTimestampToSample(logCurve.Timestamp, sample.Key);
                    double valueY = Phoenix.UI.ViewModels
                        .DEA.Curves.DEACurvesProcessment.GetValueECGLinearized(sample.Value);

                    var ecgSample = new EcgClass()
                    {
                        Timestamp = timestamp,
                        Y = valueY,
                        X = valueX++
                    };

                    ecgSamplesPoints.Add(ecgSample);
                });
            }
        }

        /// <summary>
        /// Disposes and clears the old event points, then rebuilds them for the treatment, skipping
        /// names in EventsAlertToExclude. Each label joins the translated name, the tag and the
        /// event's own UTC time. Each position is clamped into the sample range, so a marker
        /// outside the recorded curve sits at its first or last sample.
        /// </summary>
        private void SetEcgEventPointsBy(int idTreatment)
        {
            var ecgSamplesPoints = EcgCurvesControl.GetSamples();
            var ecgEventPoints = EcgCurvesControl.GetEvents();

            if (ecgEventPoints != null)
            {
                foreach (var pointToDispose in ecgEventPoints)
                {
                    pointToDispose?.Dispose();
                }
            }
            ecgEventPoints?.Clear();

            // These are read after the samples are refilled; with no samples both are null.
            long? MinSampleTimestamp = ecgSamplesPoints.FirstOrDefault()?.Timestamp;
            long? MaxSampleTimestamp = ecgSamplesPoints.LastOrDefault()?.Timestamp;

            var dEATreatments = this.EcgCurvesControl.GetAllTreatments();
            int treatmentIndex = dEATreatments.FindIndex(t => t.Id == idTreatment);
            if (treatmentIndex < 0)
            {
                return;
            }

            var Events = dEATreatments[treatmentIndex]?.LogsEvents;
            if (Events.Count == 0)
            {
                return;
            }

            foreach (var v in Events)
            {
                if (EventsAlertToExclude.Contains(v.Name))
                {
                    continue;
                }

                long dateTimestamp = v.Timestamp;
                
                var dateUTC = DateTimeOffset.FromUnixTimeMilliseconds(dateTimestamp).UtcDateTime;
                // The label uses the unclamped time, so a clamped marker still shows when the
                // event happened.
                string textTimestamp = $@"{dateUTC:HH:mm:ss}";

                // If samples span 1000 to 9000 ms, an event at 500 is drawn at 1000 and one at
                // 9500 is drawn at 9000. A lifted comparison with a null bound is false, so
                // nothing is clamped when there are no samples.
                if (v.Timestamp < MinSampleTimestamp && MinSampleTimestamp != null)
                {
                    dateTimestamp = MinSampleTimestamp.Value;
                }
                else if (v.Timestamp > MaxSampleTimestamp && MaxSampleTimestamp != null)
                {
                    dateTimestamp = MaxSampleTimestamp.Value;
                }

                var eventCurve = new EventClass()
                {
                    Timestamp = dateTimestamp,
                    Name = v.TranslationName + " ( " + v.TranslationTagName + " ) - " + textTimestamp,
                    EnumPalletColors = v.EPalletColors
                };

                ecgEventPoints.Add(eventCurve);
            }

            // Events with the same drawn timestamp and full label are collapsed to the first one.
            // The control receives this new collection, while ecgEventPoints still holds the
            // duplicates.
            ObservableCollection<EventClass> events =
                new ObservableCollection<EventClass>(ecgEventPoints.Distinct(new EcgEventComparer<EventClass>()));
            this.EcgCurvesControl.SetEvents(events);
        }

        #endregion // SeriesCharts

        #region Set series values

        /// <summary>
        /// Função que atualiza os valores com base no offsetPoints
        /// </summary>
        /// <param name="ecgChildChartControl">Controle de curva ECG</param>
        private async Task SetSeriesValuesTo(IEcgChartControl<EcgClass, EventClass> ecgChildChartControl)
        {
            if (ecgChildChartControl == null)
            {
                Trace.TraceWarning("Não será possível definir os valores para" +
                    " o gráfico filho do tipo eletrocardiograma, pois o mesmo é nulo");

                return;
            }

            // Unlike CreateAndSetSeriesValues, this uses the control's current CountPoints rather
            // than the width derived from the sampling time.
            await ecgChildChartControl.SetSeriesValuesAsync(offsetPoints: GetOffsetPoints(), GetCountPoints(), false);
        }

        #endregion // Set series values

        #endregion // Chart methods

        #endregion // Methods
    }
}
