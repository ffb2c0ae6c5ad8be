/*
 * DesktopFixture starts the program once by invoking its non-public Main on a background STA
 * thread. It waits until MainPage is open with its header handlers attached and shares that window
 * with every test in the "Desktop window" collection. Tests write log files built with
 * BuildLogById into the fixture's folder and open them through MainPage.LoadFiles. They reach
 * private controls and members by reflection through Get and Click, and go through OnUi to act on
 * the window's thread. Checks mostly poll with WaitUntil or WaitOnUi, since loading and redrawing
 * finish after the call returns. The window, the selected tab and static view models such as
 * MVDataEvents carry over from test to test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.UI;
using Phoenix.UI.Components.ECG;
using Phoenix.UI.Components.Events;
using Phoenix.UI.Components.Shared.Header;
using Phoenix.UI.ViewModels.DEA.Curves;
using Phoenix.UI.ViewModels.DEA.Events;
using Phoenix.UI.Views;
using Phoenix.UI.Views.Components.Modals;
using Xunit;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogId;

namespace Phoenix.Tests
{
    /// <summary>
    /// The desktop program started once through Program.Main on an STA thread (needs a display:
    /// the README's command runs under xvfb-run); the tests drive its window through Invoke.
    /// </summary>
    public sealed class DesktopFixture : IDisposable
    {
        /// <summary>
        /// A background thread, so a window that fails to close cannot keep the test process alive;
        /// Dispose joins it with a limit.
        /// </summary>
        private readonly Thread uiThread;
        public MainPage Page { get; }
        /// <summary>
        /// One folder per fixture, holding every log file the tests write; Dispose removes it.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "phoenix-desktop-" + Guid.NewGuid().ToString("N"));

        public DesktopFixture()
        {
            Directory.CreateDirectory(Folder);
            // Invoke(null, null) passes no arguments, so it calls a parameterless static Main
            // found by reflection despite being non-public.
            uiThread = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null)) { IsBackground = true };
            // Must come before Start, since the apartment state cannot be changed once the thread
            // runs; WinForms needs STA.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            // The window's handlers are attached once its splash screen is done.
            DesktopTests.WaitUntil(() => System.Windows.Forms.Application.OpenForms.OfType<MainPage>().FirstOrDefault() is MainPage page
                && DesktopTests.Get<object>(page, "ControlHeader") is HeaderControl header && DesktopTests.Get<object>(header, "OnClickHomePage") != null, 60);
            // The wait above allowed 60 s for the splash screen; the form it found is looked up
            // again here.
            Page = System.Windows.Forms.Application.OpenForms.OfType<MainPage>().First();
        }

        /// <summary>
        /// Page.Invoke runs func on the window's thread and blocks until it returns; the cast
        /// unboxes the result for value types.
        /// </summary>
        public T OnUi<T>(Func<T> func) => (T)Page.Invoke(func);

        /// <summary>
        /// A user's pointer click on the middle of a control, through the X server (xdotool).
        /// </summary>
        public void UserClick(Control control)
        {
            // The centre is turned into screen coordinates on the window's thread, as xdotool
            // moves the X pointer in screen pixels.
            var point = OnUi(() => control.PointToScreen(new Point(control.Width / 2, control.Height / 2)));
            // Button 1 is the left mouse button.
            XDoTool($"mousemove {point.X} {point.Y} click 1");
        }

        /// <summary>
        /// A user's typing into the focused window, through the X server.
        /// </summary>
        public void UserType(string text) => XDoTool($"type --delay 20 \"{text}\"");

        /// <summary>
        /// Waits for xdotool to exit, then 300 ms more so the window can handle the X events before
        /// the test looks.
        /// </summary>
        public void XDoTool(string arguments)
        {
            using (var xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
                xdotool.WaitForExit();
            Thread.Sleep(300);
        }

        public void Dispose()
        {
            // BeginInvoke queues Close on the window's thread without blocking here; the join then
            // gives Main up to 30 s to return before the folder goes.
            Page.BeginInvoke(new Action(Page.Close));
            uiThread.Join(TimeSpan.FromSeconds(30));
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The tests that drive the one window; they run alone, after the others (UsbSettingsPagesTests
    /// writes in the uploader's work folders).
    /// </summary>
    [CollectionDefinition("Desktop window", DisableParallelization = true)]
    public class DesktopWindow : ICollectionFixture<DesktopFixture> { }

    [Collection("Desktop window")]
    public class DesktopTests
    {
        /// <summary>
        /// One day in milliseconds, the unit of record timestamps.
        /// </summary>
        private const long DAY = 86400000;
        private const long T0 = 1700000000000; // 14/11/2023 22:13:20 UTC
        private readonly DesktopFixture app;

        public DesktopTests(DesktopFixture fixture) => app = fixture;

        #region helpers

        /// <summary>
        /// The condition runs on the calling thread every 100 ms; once the limit passes a
        /// TimeoutException fails the test.
        /// </summary>
        internal static void WaitUntil(Func<bool> condition, int seconds = 30)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until) throw new TimeoutException("The window did not reach the expected state.");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Each poll hops onto the window's thread, so the condition can read controls there.
        /// </summary>
        private void WaitOnUi(Func<bool> condition, int seconds = 30) => WaitUntil(() => app.OnUi(condition), seconds);

        /// <summary>
        /// Waits for a curves control to finish redrawing: its loading overlay is gone and its
        /// buttons take clicks again.
        /// </summary>
        private void WaitRedrawn(EcgCurvesControl curvesControl)
        {
            // The first pause lets the redraw put its overlay up, so the check cannot pass before
            // the redraw has begun; the last lets the buttons settle.
            Thread.Sleep(300);
            WaitOnUi(() => Get<object>(curvesControl, "BackgroundFadeComponent") == null);
            Thread.Sleep(300);
        }

        /// <summary>
        /// Walks from the runtime type up the base types with DeclaredOnly, because private members
        /// of a base class are not returned by a lookup on the derived type. At each level fields
        /// are tried before properties. If no level has the name, a MissingMemberException names
        /// the type and member.
        /// </summary>
        internal static T Get<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                if (type.GetField(name, flags) is FieldInfo field) return (T)field.GetValue(owner);
                if (type.GetProperty(name, flags) is PropertyInfo property) return (T)property.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Calls the protected OnClick, which raises the control's Click handlers directly, with no
        /// mouse involved.
        /// </summary>
        internal static void Click(Control control)
            => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        private TabPage SelectedTab => app.OnUi(() => Get<TabControl>(app.Page, "FormMainBodyTabsControls").SelectedTab);

        private TabPage Tab(string name) => Get<TabPage>(app.Page, name);

        /// <summary>
        /// Clicks the header entry found for the tab type, on the window's thread.
        /// </summary>
        private void ClickHeader(EHeaderTabType tab) => app.OnUi(() => { Click(Get<HeaderControl>(app.Page, "ControlHeader").GetTabHeaderMaperBy(tab).TabControl); return 0; });

        private static byte[] Record(EnumLogId id, long timestamp, params byte[] payload) => LogsBusinessLogics.BuildLogById(id, payload, timestamp);

        /// <summary>
        /// An extracted log file: its file and equipment records, then one treatment per list.
        /// </summary>
        private string WriteLog(string name, params IEnumerable<byte[]>[] treatments)
        {
            // The file name and serial records are stamped just before T0, so they precede every
            // treatment.
            var records = new List<byte[]>
            {
                Record(E_LOG_ID_FILE_NAME, T0 - 2, Encoding.ASCII.GetBytes(name)),
                Record(E_LOG_ID_EQUIPMENT_SERIAL, T0 - 1, Encoding.ASCII.GetBytes("AB123\01")),
            };
            // Treatments are appended in argument order.
            records.AddRange(treatments.SelectMany(t => t));
            var path = Path.Combine(app.Folder, name + ".log");
            File.WriteAllBytes(path, records.SelectMany(r => r).ToArray());
            return path;
        }

        private static IEnumerable<byte[]> Treatment(long start, params byte[][] records)
            => new[] { Record(E_LOG_ID_SYSTEM_ON, start) }.Concat(records).Concat(new[] { Record(E_LOG_ID_SYSTEM_OFF, start + 60000) });

        /// <summary>
        /// Half a second of ECG (125 samples) ending at the given time.
        /// </summary>
        private static byte[] EcgHalfSecond(long timestamp)
            => Record(E_LOG_ID_ECG_SAMPLE, timestamp, Enumerable.Range(0, 125).SelectMany(i => BitConverter.GetBytes((ushort)(1024 + i))).ToArray());

        private void Open(string path)
        {
            // LoadFiles is called on the window's thread and hands back a Task, which the test
            // thread then waits on for up to 60 s.
            var loading = app.OnUi(() => app.Page.LoadFiles(new[] { path }));
            Assert.True(loading.Wait(TimeSpan.FromSeconds(60)));
            Assert.Null(loading.Exception);
        }

        #endregion

        [Fact]
        public void The_window_opens_through_Program_and_its_header_and_toolbar_switch_the_tabs()
        {
            ClickHeader(EHeaderTabType.E_BASIC_TAB_USB_TRANSFER);
            Assert.Same(Tab("TabControlUsbExtractFiles"), SelectedTab);
            ClickHeader(EHeaderTabType.E_BASIC_TAB_SETTINGS);
            Assert.Same(Tab("TabControlSettings"), SelectedTab);
            ClickHeader(EHeaderTabType.E_BASIC_TAB_HOME);
            // Back on home after the round trip.
            Assert.Same(Tab("TabControlHomePage"), SelectedTab);

            // The toolbar's settings button opens the same page; the header follows it.
            app.OnUi(() => { Click(Get<Control>(app.Page, "ControlDefaultToolbar").Controls[0].Controls[2]); return 0; });
            Assert.Same(Tab("TabControlSettings"), SelectedTab);
            Assert.True(app.OnUi(() => Get<HeaderControl>(app.Page, "ControlHeader").GetTabHeaderMaperBy(EHeaderTabType.E_BASIC_TAB_SETTINGS).TabControl.Checked));
            // Leaves the home tab selected for the tests that follow.
            ClickHeader(EHeaderTabType.E_BASIC_TAB_HOME);
        }

        [Fact]
        public void An_opened_log_file_fills_the_curves_and_events_tabs_and_the_curves_page_by_sampling_time()
        {
            var autoTest = new byte[16];
            for (var i = 1; i < 13; i++) autoTest[i] = 1; // SpO2 failed
            // 30 records × 125 samples = 3750, at T0+1500 up to T0+16000, all inside the first
            // treatment's minute.
            var ecg = Enumerable.Range(1, 30).Select(i => EcgHalfSecond(T0 + 1000 + 500 * i)).ToArray(); // 15 s, 3750 samples
            // Two treatments one DAY apart, the second without ECG, so curves cover one day and
            // events two.
            var path = WriteLog("231114AB",
                Treatment(T0, new[] { Record(E_LOG_ID_AUTOTEST, T0 + 500, autoTest) }.Concat(ecg).ToArray()),
                Treatment(T0 + DAY, Record(E_LOG_ID_POWER_SUPPLY_FAILED, T0 + DAY + 500, 0, 1, 0, 0, 0)));

            ClickHeader(EHeaderTabType.E_BASIC_TAB_HOME);
            Open(path);

            // The curves tab opens with one curves control for the file, on the day of its curves.
            WaitUntil(() => SelectedTab == Tab("TabControlCurves"));
            // A static view model, shared by whatever file was opened last.
            var curves = DEACurvesProcessment.MVDataCurves;
            Assert.Equal(new[] { new DateTime(2023, 11, 14) }, curves.DateTimes);
            var curvesControl = Assert.Single(curves.MainControls);
            Assert.Equal("231114AB.log", curvesControl.GetFileName());

            // The events tab has one accordion per treatment and a date button per day.
            var events = DEAEventsProcessment.MVDataEvents;
            Assert.Equal(new[] { new DateTime(2023, 11, 14), new DateTime(2023, 11, 15) }, events.DateTimes);
            // Treatments are numbered in file order across days.
            Assert.Equal(new[] { 1, 2 }, events.MainControls.Select(a => a.GetTreatmentNumber()));
            ClickHeader(EHeaderTabType.E_ADVANCED_TAB_EVENTS);
            Assert.Same(Tab("TabControlEvents"), SelectedTab);
            // One treatment shown for the first of the two days.
            WaitOnUi(() => app.Page.LblLoadRegistersEventsTab.Text == "Total de tratamentos: 1" && app.Page.LblDaysRegistersEventsTab.Text == "Períodos: 1 / 2");

            // The day's treatment shows its header inside the tab; a click on it shows its events.
            var tab = Tab("TabControlEvents");
            // Maps a control's client area into the tab's coordinates, or Empty when the control
            // is hidden.
            Rectangle Seen(Control control) => app.OnUi(() => control.Visible ? tab.RectangleToClient(control.RectangleToScreen(control.ClientRectangle)) : Rectangle.Empty);
            // Counts as shown only when wider than 100 px and wholly inside the tab's client area.
            bool Shown(Rectangle bounds) => bounds.Width > 100 && bounds.Height > 0 && app.OnUi(() => tab.ClientRectangle.Contains(bounds));
            var header = Get<Control>(events.MainControls[0], "BtnHeader");
            Assert.True(Shown(Seen(header)), $"Header at {Seen(header)}");
            // The event stays hidden until its treatment's header is clicked.
            Assert.False(Shown(Seen(events.MainControls[0].GetEventControls()[0])));
            app.OnUi(() => { Click(header); return 0; });
            Assert.True(Shown(Seen(events.MainControls[0].GetEventControls()[0])), $"Event at {Seen(events.MainControls[0].GetEventControls()[0])}");

            // The auto-test event offers its results: SpO2 failed, the other twelve passed.
            var autoTestEvent = events.MainControls[0].GetEventControls().Single(c => c.GetEventLog().Type == EnumLogType.E_LOG_TYPE_AUTOTEST_RUN);
            // The form is built, read and disposed on the window's thread.
            var results = app.OnUi(() =>
            {
                using (var form = new ExtraInfoEventFormComponent(autoTestEvent.GetEventLog()))
                    return Get<TableLayoutPanel>(form, "TLPBody").Controls.OfType<Control>().Select(c => c.Text).ToList();
            });
            // Label and value pairs: 13 results × 2 = 26 texts, so the value follows its label.
            Assert.Equal(26, results.Count);
            Assert.Equal("Falha", results[results.IndexOf("SPO2:") + 1]);
            Assert.Equal(12, results.Count(r => r == "Ok"));

            // Curves: a 5 s window (1250 samples) over 3750 samples; the last page starts at 2500.
            ClickHeader(EHeaderTabType.E_ADVANCED_TAB_CURVES);
            // Waits for the single chart and all 3750 samples before reading the window.
            WaitOnUi(() => curvesControl.GetEcgChartChildControls()?.Count == 1 && curvesControl.GetSamples().Count == 3750);
            // 125 samples per half second makes 250 per second, so 5 s is 1250.
            Assert.Equal(1250, app.OnUi(() => curvesControl.CountPoints));
            // Forward-all goes to the last full window: 3750 − 1250 = 2500.
            app.OnUi(() => { Click(Get<Control>(curvesControl, "BtnForwardAllCurve")); return 0; });
            WaitOnUi(() => curvesControl.OffsetPoints == 2500);
            WaitRedrawn(curvesControl);
            // 10 s: the window grows to 2500 samples and stays where it is in list mode.
            app.OnUi(() => curvesControl.GetSampleTimeComboBox().SelectedIndex = 1);
            WaitOnUi(() => curvesControl.CountPoints == 2500 && curvesControl.GetSamplingTimeNumber() == 10);
            WaitRedrawn(curvesControl);
            Assert.Equal(2500, app.OnUi(() => curvesControl.OffsetPoints));
            app.OnUi(() => { Click(Get<Control>(curvesControl, "BtnBackwardAllCurve")); return 0; });
            WaitOnUi(() => curvesControl.OffsetPoints == 0);
            WaitRedrawn(curvesControl);
            // A step forward moves a whole window, but not past the last sample.
            app.OnUi(() => { Click(Get<Control>(curvesControl, "BtnForwardCurve")); return 0; });
            // From 0 one step of 2500 reaches 2500.
            WaitOnUi(() => curvesControl.OffsetPoints == 2500);
            WaitRedrawn(curvesControl);
            app.OnUi(() => { Click(Get<Control>(curvesControl, "BtnForwardCurve")); return 0; });
            WaitRedrawn(curvesControl);
            // A second step would reach 5000, past the 3750 samples, so the offset stays.
            Assert.Equal(2500, app.OnUi(() => curvesControl.OffsetPoints));
        }

        [Fact]
        public void A_log_with_a_record_before_its_first_start_opens_that_record_as_a_treatment_of_its_own()
        {
            // The power-failure record at T0+100 comes before the first system-on at T0+1000.
            var path = WriteLog("231114CD", new[] { Record(E_LOG_ID_POWER_SUPPLY_FAILED, T0 + 100, 0, 1, 0, 0, 0) }, Treatment(T0 + 1000));
            ClickHeader(EHeaderTabType.E_BASIC_TAB_HOME);
            Open(path);
            // Matching the file name makes sure the view holds this file rather than one from an
            // earlier test.
            WaitUntil(() => DEAEventsProcessment.MVDataEvents?.MainControls?.Count == 2 && DEAEventsProcessment.MVDataEvents.MainControls[0].GetFileName() == "231114CD.log");
            Assert.Equal(new[] { 1, 2 }, DEAEventsProcessment.MVDataEvents.MainControls.Select(a => a.GetTreatmentNumber()));
        }

        [Fact]
        public void The_home_page_offers_the_kept_files_once_there_are_some_and_opens_those_chosen()
        {
            // Three treatments on three consecutive days.
            var path = WriteLog("231114EF", Enumerable.Range(0, 3).Select(d => Treatment(T0 + d * DAY)).ToArray());
            ClickHeader(EHeaderTabType.E_BASIC_TAB_HOME);
            var card = app.OnUi(() => Get<Control>(Get<Control>(app.Page, "ControlMainPage"), "CardHistoryFiles"));

            // The USB page keeps what it downloaded and tells the window, which shows the card.
            Assert.True(Program.GetTypeService<Phoenix.Application.Interfaces.UseCases.App.IAppConfigStorageUseCase>().SaveHistoryFilesAsync(new List<string> { path }).Result);
            var usbPage = Get<object>(app.Page, "UsbDataTransferControl");
            // Calls the delegate held in the page's OnShowHistoryFiles on the window's thread,
            // with the page as sender.
            app.OnUi(() => { Get<EventHandler>(usbPage, "OnShowHistoryFiles").Invoke(usbPage, EventArgs.Empty); return 0; });
            Assert.True(app.OnUi(() => card.Visible));

            // Every card at its designed size, inside the page.
            var page = Tab("TabControlHomePage");
            foreach (var shown in app.OnUi(() => card.Parent.Controls.OfType<Control>().Where(c => c.Visible).Select(c => page.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))).ToList()))
            {
                // 660 × 106 is the size each visible card must keep.
                Assert.Equal(new Size(660, 106), shown.Size);
                Assert.True(app.OnUi(() => page.ClientRectangle.Contains(shown)), $"Card at {shown}");
            }

            // The user's click through the X server opens the list once.
            app.UserClick(card);
            WaitUntil(() => System.Windows.Forms.Application.OpenForms.OfType<Form>().Any(f => f.Text == "Histórico de arquivos"));
            // An extra second lets a second dialog appear if one click opened two.
            Thread.Sleep(1000);
            var dialogs = System.Windows.Forms.Application.OpenForms.OfType<Form>().Where(f => f.Text == "Histórico de arquivos").ToList();
            // Extra dialogs are closed before the assertion fails, so none stays open for later
            // tests.
            if (dialogs.Count > 1) dialogs.ForEach(d => d.Invoke(new Action(d.Close)));
            var dialog = Assert.Single(dialogs);
            dialog.Invoke(new Action(() =>
            {
                var files = dialog.Controls.OfType<CheckedListBox>().Single();
                // The list holds full paths, so the item is found by the written path.
                files.SetItemChecked(files.Items.IndexOf(path), true);
                dialog.Controls.OfType<Button>().Single().PerformClick();
            }));

            // All three treatments must come from the chosen file.
            WaitUntil(() => DEAEventsProcessment.MVDataEvents?.MainControls?.Count == 3
                && DEAEventsProcessment.MVDataEvents.MainControls.All(a => a.GetFileName() == "231114EF.log"), 60);
        }

        [Fact]
        public void The_date_buttons_page_by_whole_windows_and_the_calendar_jumps_to_the_window_of_its_day()
        {
            // Twelve treatments on twelve days.
            var path = WriteLog("231114CD", Enumerable.Range(0, 12).Select(d => Treatment(T0 + d * DAY)).ToArray());
            // Opened without going home first; the events tab must still fill.
            Open(path);
            ClickHeader(EHeaderTabType.E_ADVANCED_TAB_EVENTS);
            var controller = Get<object>(app.Page, "ControllerEvents");
            // Read by reflection, so the test holds for any window size from 2 to 6.
            var window = Get<int>(controller, "MAX_BUTTONS_TO_SHOW");
            Assert.InRange(window, 2, 6);
            WaitOnUi(() => DEAEventsProcessment.MVDataEvents.ButtonControls.Count == 12 && app.Page.LblDaysRegistersEventsTab.Text == "Períodos: 1 / 12");
            var buttons = DEAEventsProcessment.MVDataEvents.ButtonControls;
            int[] Shown() => app.OnUi(() => buttons.Select((b, i) => b.Visible ? i : -1).Where(i => i >= 0).ToArray());
            int Position() => app.OnUi(() => Get<int>(controller, "SliceButtonsPosition"));
            // Invokes a public handler by name with a null sender and empty event args.
            void Call(string method) => app.OnUi(() => { controller.GetType().GetMethod(method).Invoke(controller, new object[] { null, EventArgs.Empty }); return 0; });

            Assert.Equal(Enumerable.Range(0, window), Shown());
            Assert.False(app.OnUi(() => app.Page.BtnStepBackwardEventsTab.Visible));
            Call("SliceForward");
            // One step moves the position by exactly one window.
            Assert.Equal(window, Position());
            Assert.Equal(Enumerable.Range(window, window), Shown());
            Assert.True(app.OnUi(() => app.Page.BtnStepBackwardEventsTab.Visible));
            // The last window starts on the same grid and holds what is left.
            Call("SliceForwardAll");
            // The last window starts at 11 − 11 % window: for window 4 that is 8, showing days 8
            // to 11; for window 5 it is 10, showing only two.
            var last = 12 - 1 - (12 - 1) % window;
            Assert.Equal(last, Position());
            Assert.Equal(Enumerable.Range(last, 12 - last), Shown());
            Assert.False(app.OnUi(() => app.Page.BtnStepForwardEventsTab.Visible));
            Call("SliceBackAll");
            Assert.Equal(0, Position());

            // Picking the 8th day in the calendar moves to the window holding it and loads that day.
            app.OnUi(() =>
            {
                var calendar = Get<MonthCalendar>(controller, "CalendarMonth");
                // The private handler gets the calendar as sender and the one-day range
                // 21/11/2023, the 8th day counted from 14/11, index 7.
                controller.GetType().GetMethod("MonthCalendar_DateSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(controller, new object[] { calendar, new DateRangeEventArgs(new DateTime(2023, 11, 21), new DateTime(2023, 11, 21)) });
                return 0;
            });
            // The window holding index 7 starts at 7 / window × window, e.g. 4 for a window of 4
            // and 6 for a window of 3.
            Assert.Equal(7 / window * window, Position());
            WaitOnUi(() => app.Page.LblDaysRegistersEventsTab.Text == "Períodos: 8 / 12" && app.Page.LblLoadRegistersEventsTab.Text == "Total de tratamentos: 1");
        }
    }
}
