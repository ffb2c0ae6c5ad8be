/*
 * Drives the ECG curves tab of the main form. The constructor maps the tab's header, navigation
 * buttons, day label and body table into a HandlerViewControls. RenderNewComponents loads the
 * curve controls from DEACurvesProcessment.MVDataCurves and selects the first date.
 * SetMainComponentsToShow adds every control to the body table and reveals only those dated on the
 * chosen day, one at a time, and LoadDataToMainComponentSelected repeats that filtering when
 * another day is picked. These steps coordinate through SyncSemaphore: a layout pass is entered
 * after waiting on it and releases it when its reveal ends. Two public methods read the loaded
 * controls back to build report and export data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.Core.Domain.Validation;
using Phoenix.UI.Components.Curves.ECG.MapComboBox;
using Phoenix.UI.Components.ECG;
using Phoenix.UI.ViewModels.DEA.Curves;
using Phoenix.UI.Views.Components.GunaCustoms;
using Phoenix.UI.Views.ViewControllers.DEA;

namespace Phoenix.UI.Views.ViewControllers
{
    public sealed class CurvesViewController : BaseViewController<DEAVMCurves, EcgCurvesControl, MainPage>
    {
        /// <summary>
        /// Filled in the constructor before any initialisation step, because
        /// SetPropertiesToInitialize reads BodyMainInForm and HeaderPanel from it.
        /// </summary>
        protected internal override HandlerViewControls HandlerControls { get; set; }
        #region constructors and destructor
        public CurvesViewController(MainPage formMain) : base(formMain)
        {
            // TotalEvents is left null, so nothing on this tab writes a per-day total.
            HandlerControls = new HandlerViewControls
            {
                BodyMainInForm = FormMainPage.BodyFormMain,
                CurrentTabPage = FormMainPage.TabControlCurves,
                HeaderPanel = FormMainPage.HeaderPanelCurvesTab,
                HeaderLeftPanel = FormMainPage.HeaderLeftPanelCurvesTab,
                HeaderLeftNavigationPanel = FormMainPage.HeaderLeftPanelNavigationButtonsCurvesTab,
                HeaderCenterPanelWithNavigationButtons = FormMainPage.HeaderCenterPanelNavigationButtonsCurvesTab,
                HeaderRightPanel = FormMainPage.HeaderRightPanelCurvesTab,
                DaysRegisters = FormMainPage.LblDaysRegistersCurvesTab,
                GroupMainControls = FormMainPage.TLPBodyCurvesTab,
                GroupButtonsDateTimes = FormMainPage.FLPButtonsDateTimesCurvesTab,
                ButtonBackwardAll = FormMainPage.BtnBackAllCurvesTab,
                ButtonStepBackward = FormMainPage.BtnStepBackwardCurvesTab,
                ButtonForwardAll = FormMainPage.BtnForwardAllCurvesTab,
                ButtonStepForward = FormMainPage.BtnStepForwardCurvesTab,
                TotalEvents = null
            };

            // Order matters: HandlerControls must already be assigned, since the calendar's
            // position below is computed from its panels.
            SetPropertiesToInitialize();
            SetEventsToInitialize();
            SetCountDateTimeButtons();
        }

        ~CurvesViewController()
        {
            Dispose(false);
        }
        #endregion

        protected internal override void SetPropertiesToInitialize()
        {
            // Each call starts from an empty bold-date list and no loaded model.
            BoldDateTimes = new List<DateTime>();
            ModelViewComponents = null;
            // The calendar is created only on the first call and reused afterwards; it starts
            // hidden and disabled.
            if (CalendarMonth == null)
            {
                // Placed at the body's left edge plus MARGIN_LEFT_CALENDAR_MONTH, just below the
                // header panel; a body at (0, 40) with a 60-pixel header puts its top at y = 100.
                CalendarMonth = new MonthCalendarComponent
                {
                    Visible = false,
                    Enabled = false,
                    ShowToday = true,
                    Name = "Período",
                    Font = new Font("Comic Sans MS", 12F),
                    Margin = new Padding(0),
                    Parent = FormMainPage,
                    Location = new Point(HandlerControls.BodyMainInForm.Location.X + MARGIN_LEFT_CALENDAR_MONTH,
                        HandlerControls.BodyMainInForm.Location.Y + HandlerControls.HeaderPanel.Height)
                };
            }
        }

        protected internal override void RenderNewComponents()
        {
            // Invoke runs the lambda on the tab's UI thread; because the lambda is async, Invoke
            // returns once it reaches its first incomplete await and the rest resumes later on
            // that thread.
            HandlerControls.CurrentTabPage.Invoke(
                (MethodInvoker) (async () =>
                {
                    // Held until the end of this block so the reset and rebuild below do not
                    // interleave with another pass that waits on the same semaphore.
                    await SyncSemaphore.WaitAsync();

                    // Configure base attributes to load data
                    CheckedButtonNumber = 0;
                    // Zero for both selects the first date and the first slice of date buttons
                    // before anything is rendered.
                    SliceButtonsPosition = 0;
                    ModelViewComponents?.Dispose();
                    ModelViewComponents = null;
                    ModelViewComponents = DEACurvesProcessment.MVDataCurves;
                    
                    // With no dates there is nothing to select, so the tab shows its empty view
                    // and no date buttons are rendered.
                    if (ModelViewComponents.DateTimes.Count == 0)
                    {
                        SetViewWithoutComponents();
                    }
                    else
                    {
                        SetInBoldDateTimes();
                        RenderDateTimeButtons();
                        SetTextToInfoPeriod();
                        // SetMainComponentsToShow is async void and first waits on SyncSemaphore,
                        // so this call returns at once and its layout work queues behind the
                        // semaphore still held here.
                        SetMainComponentsToShow(SliceButtonsPosition);
                    }

                    SyncSemaphore.Release();
                }));
        }

        /// <summary>
        /// Builds one SEcgCurvesInformation per distinct day among the loaded controls, in order of
        /// each day's first appearance. For controls dated A, A, B it yields two entries: A with
        /// two file names and two treatment lists, B with one of each. The sampling-time list is
        /// taken from the first control of each day only. An empty control list yields an empty
        /// result.
        /// </summary>
        public List<SEcgCurvesInformation> GetParametersEcgCharts()
        {
            var ecgCurvesInformations = new List<SEcgCurvesInformation>();

            ModelViewComponents.MainControls
                .GroupBy(x => x.GetDateOnly())
                .ToList()
                .ForEach(ecgCurvesGrouped =>
                {
                    var ecgCurvesAsList = ecgCurvesGrouped.ToList();
                    var ecgCurvesTempInformations = new SEcgCurvesInformation
                    {
                        Date = ecgCurvesGrouped.Key,
                        FileNames = ecgCurvesAsList.Select(e => e.GetFileName()).ToArray(),
                        Treatments = ecgCurvesAsList.Select(e => e.GetTreatmentComboBox().Items.Cast<ComboBoxEcgCurvesTreatments>().ToList()).ToList(),
                        SamplingTimes = ecgCurvesAsList.Select(e => e.GetSampleTimeComboBox().Items.Cast<ComboBoxEcgCurvesSampleTime>().ToList()).ToList().First()
                    };
                    ecgCurvesInformations.Add(ecgCurvesTempInformations);
                });
            
            return ecgCurvesInformations;
        }

        /// <summary>
        /// Finds the first loaded control with the given day and file name and packs the matching
        /// treatment's event log, plus a new EcgCurvesControl built from the same file, serial,
        /// treatment list and frequency, into a PrintableTreatment. When no treatment carries
        /// idTreatment as its Id, the result comes back without logs or curves. CurvesControl stays
        /// null when the treatment has no curve logs.
        /// </summary>
        public PrintableTreatment GetEcgCurvesControlToGenerateImage(DateTime dateTime, string fileName, int idTreatment,
            int samplingTime = 5)
        {
            try
            {
                var result = new PrintableTreatment();
                var ecgCurverControl = ModelViewComponents.MainControls
                    .Where(m => m.GetDateOnly() == dateTime && m.GetFileName() == fileName)
                    .FirstOrDefault();
                // If no control matched, ecgCurverControl is null and this call throws, which the
                // catch below turns into an AppException.
                List<DEATreatment> treatments = ecgCurverControl.GetAllTreatments();
                bool existsTreatment = treatments.Exists(t => t.Id.Equals(idTreatment));
                if (existsTreatment)
                {
                    result.EventsLogs = treatments[idTreatment].LogsEvents;
                    if (treatments[idTreatment].LogsCurves.Count>0)
                    {
                        result.CurvesControl =
                            new EcgCurvesControl(
                                fileName,
                                ecgCurverControl.GetEquipmentSerial(),
                                treatments,
                                ecgCurverControl.GetFrequencyRate()
                            );
                    }
                    else
                    {
                        result.CurvesControl=null;
                    }
                }
                    

                return result;
            }
            catch (Exception)
            {
                // Any failure is replaced by an AppException with a user-facing message; the
                // original exception is not attached to it.
                throw new AppException("Ocorreu um erro ao gerar as informações necessárias para impressão/exportação do relatório.");
            }
        }

        /// <summary>
        /// Re-filters the already loaded controls for the day at CheckedButtonNumber without
        /// re-adding them to the table. The work is queued with BeginInvoke, so this method returns
        /// before the table changes, and SyncSemaphore is released at the end of that queued work.
        /// </summary>
        protected internal override void LoadDataToMainComponentSelected()
        {
            SetTextToInfoPeriod();
            HandlerControls.GroupMainControls.BeginInvoke((MethodInvoker) (async () =>
                {
                    HandlerControls.GroupMainControls.VerticalScroll.Value += 1;
                    // Hiding the table, suspending its layout and turning AutoScroll off keep it
                    // from relaying out and repainting as each child is hidden.
                    HandlerControls.GroupMainControls.Hide();
                    HandlerControls.GroupMainControls.SuspendLayout();
                    HandlerControls.GroupMainControls.AutoScroll = false;

                    int indexMain = 0;
                    int indexLastElement = -1;

                    List<int> indexFromControlsToShow = new List<int>();

                    DateTime clickedDateTime = ModelViewComponents.DateTimes[CheckedButtonNumber].Date;
                    // The calendar moves to the selected day and marks it as today.
                    CalendarMonth.SetDate(clickedDateTime);
                    CalendarMonth.TodayDate = clickedDateTime;

                    // Every control is hidden first; only the indices of controls on the selected
                    // day are collected, to be shown after the layout resumes.
                    for (var i = 0; i < ModelViewComponents.MainControls.Count; ++i)
                    {
                        DateTime controlDate = ModelViewComponents.MainControls[i].GetDateOnly();
                        ModelViewComponents.MainControls[i].Hide();
                        if (controlDate.Equals(clickedDateTime))
                        {
                            // The first match gets a 16-pixel top margin; each later match
                            // overwrites indexLastElement, so it ends on the last one. With
                            // matches at indices 2, 5 and 7, index 2 gets top 16 and index 7 gets
                            // bottom 32.
                            if (indexMain == 0)
                            {
                                Padding currentMargin = ModelViewComponents.MainControls[i].Margin;
                                ModelViewComponents.MainControls[i].Margin = new Padding(currentMargin.Left,
                                    16,
                                    currentMargin.Right,
                                    currentMargin.Bottom);
                            }
                            else
                            {
                                indexLastElement = i;
                            }

                            ++indexMain;
                            indexFromControlsToShow.Add(i);
                        }
                    }

                    // Still -1 when at most one control matched, in which case no bottom margin is
                    // set.
                    if (indexLastElement != -1)
                    {
                        Padding currentMargin = ModelViewComponents.MainControls[indexLastElement].Margin;
                        ModelViewComponents.MainControls[indexLastElement].Margin = new Padding(
                            currentMargin.Left,
                            currentMargin.Top,
                            currentMargin.Right,
                            indexFromControlsToShow.Count > 1 ? 32 : 0
                        );
                    }

                    HandlerControls.GroupMainControls.Margin = new Padding(0, 0, 0, 0);
                    // Right padding the width of a vertical scrollbar reserves room for the
                    // scrollbar beside the controls.
                    HandlerControls.GroupMainControls.Padding =
                        new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                    // Scrolls back to the top before the table is shown again.
                    HandlerControls.GroupMainControls.AutoScrollPosition =
                        new Point(0, HandlerControls.GroupMainControls.VerticalScroll.Minimum);
                    HandlerControls.GroupMainControls.VerticalScroll.Enabled = true;
                    HandlerControls.GroupMainControls.HorizontalScroll.Enabled = false;
                    HandlerControls.GroupMainControls.ResumeLayout(true);

                    HandlerControls.GroupMainControls.ResumeLayout(true);

                    HandlerControls.GroupMainControls.Show();
                    HandlerControls.GroupMainControls.AutoScroll = true;

                    // Reveals the matching controls one by one, 300 ms apart; awaiting Task.Delay
                    // hands the UI thread back between them so each appears in turn.
                    for (int i = 0; i < indexFromControlsToShow.Count; i++)
                    {
                        var index = indexFromControlsToShow[i];
                        ModelViewComponents.MainControls[index].Invoke((MethodInvoker) (() =>
                        {
                            ModelViewComponents.MainControls[index].Show();
                        }));
                        await Task.Delay(300);
                    }

                    indexFromControlsToShow?.Clear();
                    HandlerControls.GroupMainControls.ResumeLayout(true);
                    // Released only after the last control is shown, so a pass waiting on the
                    // semaphore starts after this reveal finishes.
                    SyncSemaphore.Release();
                }));
        }

        /// <summary>
        /// Waits for SyncSemaphore, then on the table's thread sets the day label, adds every
        /// loaded control to the body table and reveals those dated on the day at
        /// indexToLookForRegisters, 500 ms apart. The semaphore stays held until the reveal ends
        /// and the header's left panel is enabled again.
        /// </summary>
        protected internal override async void SetMainComponentsToShow(int indexToLookForRegisters)
        {
            await SyncSemaphore.WaitAsync();

            HandlerControls.GroupMainControls.Invoke(
                (MethodInvoker) (async () =>
                {
                    // The label is 1-based: index 0 out of 4 dates reads as PeriodText followed by
                    // 1 / 4.
                    int trueIndex = indexToLookForRegisters + 1;

                    HandlerControls.DaysRegisters.SuspendLayout();
                    HandlerControls.DaysRegisters.Text =
                        $"{PeriodText} {trueIndex} / {ModelViewComponents.DateTimes.Count}";
                    HandlerControls.DaysRegisters.ResumeLayout();

                    HandlerControls.GroupMainControls.VerticalScroll.Value += 1;
                    HandlerControls.GroupMainControls.Hide();
                    HandlerControls.GroupMainControls.SuspendLayout();
                    HandlerControls.GroupMainControls.AutoScroll = false;
                    // AddRows lets the table grow as controls are placed; each control gets an
                    // AutoSize row, docks to the top and goes into column 1 at row i.
                    HandlerControls.GroupMainControls.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
                    HandlerControls.GroupMainControls.RowCount = ModelViewComponents.MainControls.Count;

                    int indexMain = 0;
                    int indexLastElement = -1;
                    
                    List<int> indexFromControlsToShow = new List<int>();

                    // Only date parts are compared, so a control at any time of that day matches.
                    DateTime dateToLook = ModelViewComponents.DateTimes[indexToLookForRegisters].Date;
                    for (var i = 0; i < ModelViewComponents.MainControls.Count; ++i)
                    {
                        DateTime controlDate = ModelViewComponents.MainControls[i].GetDateOnly();
                        HandlerControls.GroupMainControls.RowStyles.Add(
                            new RowStyle(SizeType.AutoSize));
                        ModelViewComponents.MainControls[i].Dock = DockStyle.Top;
                        HandlerControls.GroupMainControls.Controls.Add(
                            ModelViewComponents.MainControls[i], 1, i);
                        ModelViewComponents.MainControls[i].Hide();

                        if (controlDate.Equals(dateToLook))
                        {
                            if (indexMain == 0)
                            {
                                Padding currentMargin = ModelViewComponents.MainControls[i].Margin;
                                ModelViewComponents.MainControls[i].Margin = new Padding(currentMargin.Left,
                                    16,
                                    currentMargin.Right,
                                    currentMargin.Bottom);
                            }
                            else
                            {
                                indexLastElement = i;
                            }
                            indexFromControlsToShow.Add(i);
                            ++indexMain;
                        }
                        
                    }
                    
                    // Here the last match after the first always gets a 32-pixel bottom margin.
                    if (indexLastElement != -1)
                    {
                        Padding currentMargin = ModelViewComponents.MainControls[indexLastElement].Margin;
                        ModelViewComponents.MainControls[indexLastElement].Margin = new Padding(
                            currentMargin.Left,
                            currentMargin.Top,
                            currentMargin.Right,
                            32
                        );
                    }

                    HandlerControls.GroupMainControls.Margin = new Padding(0, 0, 0, 0);
                    HandlerControls.GroupMainControls.Padding =
                        new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                    HandlerControls.GroupMainControls.AutoScrollPosition =
                        new Point(0, HandlerControls.GroupMainControls.VerticalScroll.Minimum);
                    HandlerControls.GroupMainControls.VerticalScroll.Enabled = true;
                    HandlerControls.GroupMainControls.HorizontalScroll.Enabled = false;
                    HandlerControls.GroupMainControls.ResumeLayout(true);
                    HandlerControls.GroupMainControls.ResumeLayout(true);
                    
                    HandlerControls.GroupMainControls.Show();
                    HandlerControls.GroupMainControls.AutoScroll = true;

                    // Same staggered reveal as on a day change, but 500 ms apart.
                    for (int i = 0; i < indexFromControlsToShow.Count; i++)
                    {
                        var index = indexFromControlsToShow[i];
                        ModelViewComponents?.MainControls[index]?.Invoke((MethodInvoker) (() =>
                        {
                            ModelViewComponents.MainControls[index].Show();
                        }));
                        await Task.Delay(500);
                    }

                    indexFromControlsToShow?.Clear();
                    HandlerControls.GroupMainControls.Invalidate();
                    HandlerControls.GroupMainControls.Update();
                    HandlerControls.GroupMainControls.ResumeLayout(true);
                    // Re-enables the header's left panel once the day is shown, marshalling to its
                    // thread if needed.
                    if (HandlerControls.HeaderLeftPanel.InvokeRequired)
                    {
                        HandlerControls.HeaderLeftPanel.Invoke(
                            (MethodInvoker) (() => { HandlerControls.HeaderLeftPanel.Enabled = true; })
                        );
                    }
                    else
                    {
                        HandlerControls.HeaderLeftPanel.Enabled = true;
                    }

                    // Released last, after the reveal and the header re-enable, so a waiting pass
                    // cannot start midway.
                    SyncSemaphore.Release();
                }));
        }
    }
}
