/*
 * Drives the events tab. The constructor maps the tab's widgets, including the total label, into
 * HandlerViewControls. RenderNewComponents loads accordion controls from
 * DEAEventsProcessment.MVDataEvents and selects the first date. SetMainComponentsToShow rebuilds
 * the body table from all controls, shows those on the chosen day and writes their count. A
 * date-button click switches the day through LoadDataToMainComponentSelected, which only toggles
 * visibility. SyncSemaphore is taken before each layout step and released when that step's work
 * ends, and Dispose releases the model, calendar and loading thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Phoenix.UI.Components.Events;
using Phoenix.UI.ViewModels.DEA.Events;
using Phoenix.UI.Views.Components.GunaCustoms;
using Phoenix.UI.Views.Components.UserControls;
using Phoenix.UI.Views.ViewControllers.DEA;

namespace Phoenix.UI.Views.ViewControllers
{
    internal class EventsViewController : BaseViewController<DEAVMEvents, AccordionComponent, MainPage>
    {
        /// <summary>
        /// Prefix of the per-day count written to TotalEvents; three accordions on the selected day
        /// give this text followed by 3.
        /// </summary>
        private const string TotalTreatmentsText = "Total de tratamentos:";

        protected internal override HandlerViewControls HandlerControls { get; set; }

        #region constructors and destructor

        public EventsViewController(MainPage formMain) : base(formMain)
        {
            // TotalEvents is set here because both layout methods below write the day's treatment
            // count into it.
            HandlerControls = new HandlerViewControls
            {
                BodyMainInForm = FormMainPage.BodyFormMain,
                CurrentTabPage = FormMainPage.TabControlEvents,
                HeaderPanel = FormMainPage.HeaderPanelEventsTab,
                HeaderLeftPanel = FormMainPage.HeaderLeftPanelEventsTab,
                HeaderLeftNavigationPanel = FormMainPage.HeaderLeftPanelNavigationButtonsEventsTab,
                HeaderCenterPanelWithNavigationButtons = FormMainPage.HeaderCenterPanelNavigationButtonsEventsTab,
                HeaderRightPanel = FormMainPage.HeaderRightPanelEventsTab,
                DaysRegisters = FormMainPage.LblDaysRegistersEventsTab,
                GroupMainControls = FormMainPage.TLPBodyEventsTab,
                GroupButtonsDateTimes = FormMainPage.FLPButtonsDateTimesEventsTab,
                ButtonBackwardAll = FormMainPage.BtnBackAllEventsTab,
                ButtonStepBackward = FormMainPage.BtnStepBackwardEventsTab,
                ButtonForwardAll = FormMainPage.BtnForwardAllEventsTab,
                ButtonStepForward = FormMainPage.BtnStepForwardEventsTab,
                TotalEvents = FormMainPage.LblLoadRegistersEventsTab
            };

            // HandlerControls must be set first, since the calendar's position is read from its
            // panels.
            SetPropertiesToInitialize();
            SetEventsToInitialize();
            SetCountDateTimeButtons();
        }

        ~EventsViewController()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs the managed cleanup and removes this object from the finalizer queue, as the
        /// finalizer would have nothing left to do.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // _disposed turns second and later calls into no-ops.
            if (!_disposed)
            {
                // Managed objects are touched only on an explicit Dispose; the finalizer path
                // passes false and skips this block.
                if (disposing)
                {
                    // free managed bojects
                    ModelViewComponents?.Dispose();
                    CalendarMonth.Dispose();
                    try
                    {
                        // An exception from aborting the loading thread is swallowed so the rest
                        // of the cleanup still runs.
                        ThreadToLoadData?.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }

                // On both paths the references are dropped and the object is marked disposed.
                BoldDateTimes?.Clear();
                ModelViewComponents = null;
                FormMainPage = null;
                CalendarMonth = null;
                BoldDateTimes = null;
                _disposed = true;
            }
        }
        #endregion

        protected internal override void SetPropertiesToInitialize()
        {
            // Each call starts from an empty bold-date list and no loaded model.
            BoldDateTimes = new List<DateTime>();
            ModelViewComponents = null;
            // The calendar is created only on the first call, hidden and disabled, just below the
            // header and offset by MARGIN_LEFT_CALENDAR_MONTH.
            if (CalendarMonth == null)
            {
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
            // Invoke runs the async lambda on the tab's UI thread and returns once it reaches its
            // first incomplete await.
            HandlerControls.CurrentTabPage.Invoke(
                (MethodInvoker) (async () =>
                {
                    // If waiting fails, the message goes to the console and the reset below still
                    // runs, ending with the Release.
                    try
                    {
                        await SyncSemaphore.WaitAsync();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    
                    // Configure base attributes to load data
                    CheckedButtonNumber = 0;
                    // Zero for both selects the first date and the first slice of date buttons.
                    SliceButtonsPosition = 0;
                    ModelViewComponents?.Dispose();
                    ModelViewComponents = null;
                    ModelViewComponents = DEAEventsProcessment.MVDataEvents;
                    // With no dates the tab shows its empty view and no date buttons are rendered.
                    if (ModelViewComponents.DateTimes.Count == 0)
                    {
                        SetViewWithoutComponents();
                    }
                    else
                    {
                        SetInBoldDateTimes();
                        RenderDateTimeButtons();
                        SetTextToInfoPeriod();
                        // SetMainComponentsToShow is async void and waits on SyncSemaphore first,
                        // so it queues behind the semaphore held here.
                        SetMainComponentsToShow(SliceButtonsPosition);
                    }

                    SyncSemaphore.Release();
                }));
        }

        /// <summary>
        /// Rebuilds the body table from scratch on each call: all controls are removed, every
        /// loaded accordion is re-added in its own row, and only those dated on the day at
        /// indexToLookForRegisters are shown. The work runs synchronously inside Invoke with no
        /// staggered reveal, and ends by writing the day's count to TotalEvents and releasing the
        /// semaphore.
        /// </summary>
        protected internal override async void SetMainComponentsToShow(int indexToLookForRegisters)
        {
            await SyncSemaphore.WaitAsync();

            HandlerControls.GroupMainControls.Invoke(
                (MethodInvoker) (() =>
                {
                    int trueIndex = indexToLookForRegisters + 1;
                    
                    HandlerControls.DaysRegisters.SuspendLayout();
                    HandlerControls.DaysRegisters.Text =
                        $"{PeriodText} {trueIndex} / {ModelViewComponents.DateTimes.Count}";
                    HandlerControls.DaysRegisters.ResumeLayout();

                    HandlerControls.GroupMainControls.VerticalScroll.Value += 1;
                    HandlerControls.GroupMainControls.Hide();
                    HandlerControls.GroupMainControls.SuspendLayout();
                    HandlerControls.GroupMainControls.AutoScroll = false;
                    // Clearing controls and row styles first keeps repeated calls from piling up
                    // rows.
                    HandlerControls.GroupMainControls.Controls.Clear();

                    // Always have at least one row
                    HandlerControls.GroupMainControls.RowStyles.Clear();
                    HandlerControls.GroupMainControls.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
                    // One extra row for the fixed 32-pixel first row: with 3 controls RowCount is
                    // 4, row 0 holds no control and the accordions go into rows 1 to 3.
                    HandlerControls.GroupMainControls.RowCount = ModelViewComponents.MainControls.Count + 1;
                    HandlerControls.GroupMainControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));

                    int countTotalDayTreatments = 0;
                    DateTime dateToLook = ModelViewComponents.DateTimes[indexToLookForRegisters].Date;
                    for (var i = 0; i < ModelViewComponents.MainControls.Count; ++i)
                    {
                        DateTime controlDate = ModelViewComponents.MainControls[i].GetDateOnly();
                        HandlerControls.GroupMainControls.RowStyles.Add(
                            new RowStyle(SizeType.AutoSize));
                        ModelViewComponents.MainControls[i].Dock = DockStyle.Top;
                        HandlerControls.GroupMainControls.Controls.Add(
                            ModelViewComponents.MainControls[i], 1, i + 1);
                        AccordionComponent tempTreatment = ModelViewComponents.MainControls[i];
                        
                        // Matching controls are shown at once and counted; all others are hidden.
                        if (controlDate.Date.Equals(dateToLook))
                        {
                            tempTreatment.Show();
                            ++countTotalDayTreatments;
                        }
                        else
                        {
                            tempTreatment.Hide();
                        }
                    }

                    HandlerControls.TotalEvents.Text = $"{TotalTreatmentsText} {countTotalDayTreatments}";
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
                    HandlerControls.GroupMainControls.ResumeLayout(true);
                    // The header's left panel is re-enabled before the semaphore is released.
                    HandlerControls.HeaderLeftPanel.Enabled = true;
                    SyncSemaphore.Release();
                }));
        }

        // Handlers events
        protected internal override async void ButtonDateTime_Click(object sender, EventArgs e)
        {
            // Waits at most 10 ms for SyncSemaphore; if another layout pass holds it, the click is
            // dropped, not queued.
            if (!await SyncSemaphore.WaitAsync(10))
            {
                return;
            }

            // The semaphore stays held from here: it is released on the early return below, or at
            // the end of the work LoadDataToMainComponentSelected queues.
            HandlerControls.GroupButtonsDateTimes.Invoke(
                (MethodInvoker) (() =>
                {
                    HandlerControls.GroupButtonsDateTimes.SuspendLayout();
                    var currentButton = sender as ButtonDateTimeComponent;
                    // CheckedButtonNumber is used as the position of the previously checked button
                    // within the date-button strip.
                    var lastButton =
                        HandlerControls.GroupButtonsDateTimes.Controls[CheckedButtonNumber] as ButtonDateTimeComponent;

                    // Clicking the already checked button releases the semaphore and changes
                    // nothing.
                    if (currentButton.Tag == lastButton.Tag)
                    {
                        HandlerControls.GroupButtonsDateTimes.ResumeLayout();
                        SyncSemaphore.Release();
                        return;
                    }

                    lastButton.CheckButton(false);
                    lastButton.EnableShadowDecoration(false);
                    currentButton.CheckButton(true);
                    currentButton.EnableShadowDecoration(true);
                    // The clicked button's Tag holds its index, which becomes the selection
                    // LoadDataToMainComponentSelected uses to pick the date.
                    CheckedButtonNumber = (int) currentButton.Tag;
                    HandlerControls.GroupButtonsDateTimes.ResumeLayout(true);
                    HandlerControls.GroupButtonsDateTimes.Invalidate();
                    HandlerControls.GroupButtonsDateTimes.Update();
                    LoadDataToMainComponentSelected();
                }));
        }

        /// <summary>
        /// Switches the visible day without rebuilding the table: controls are only shown or hidden
        /// by date and the day's count is rewritten. Work is queued with BeginInvoke so this
        /// returns at once; the semaphore taken by ButtonDateTime_Click is released when that work
        /// ends.
        /// </summary>
        protected internal override void LoadDataToMainComponentSelected()
        {
            SetTextToInfoPeriod();
            HandlerControls.GroupMainControls.BeginInvoke((MethodInvoker) (() =>
                {
                    HandlerControls.GroupMainControls.VerticalScroll.Value += 1;
                    // Hiding the table and suspending its layout keep it from relaying out while
                    // many controls change visibility.
                    HandlerControls.GroupMainControls.Hide();
                    HandlerControls.GroupMainControls.SuspendLayout();
                    HandlerControls.GroupMainControls.AutoScroll = false;

                    // Counter to sum total events of day
                    int countTotalDayTreatments = 0;

                    DateTime dateToLook = ModelViewComponents.DateTimes[CheckedButtonNumber].Date;
                    // The calendar moves to the selected day and marks it as today.
                    CalendarMonth.SetDate(dateToLook);
                    CalendarMonth.TodayDate = dateToLook;
                    for (var i = 0; i < ModelViewComponents.MainControls.Count; ++i)
                    {
                        // Only date parts are compared, so a control at any time of the selected
                        // day matches.
                        DateTime controlDate = ModelViewComponents.MainControls[i].GetDateOnly().Date;
                        if (controlDate.Equals(dateToLook))
                        {
                            ModelViewComponents.MainControls[i].Show();
                            ++countTotalDayTreatments;
                        }
                        else
                        {
                            ModelViewComponents.MainControls[i].Hide();
                        }
                    }

                    HandlerControls.TotalEvents.Text = $"{TotalTreatmentsText} {countTotalDayTreatments}";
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
                    HandlerControls.GroupMainControls.ResumeLayout(true);
                    // Releases the semaphore acquired by ButtonDateTime_Click, ending the day
                    // switch.
                    SyncSemaphore.Release();
                }));
        }
    }
}
