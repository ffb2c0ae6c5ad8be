/*
 * Runs the main window's lifecycle and user actions. On load it sizes the form to the primary
 * screen and shows a splash dialog, then wires the child controls' events to handlers here; on
 * closing it unwires them, closes the USB connection and disposes the two view controllers.
 * Navigation handlers switch the body tab control and keep the header's checked tab and the
 * toolbar's basic or advanced icons in step, using TabsMapper to learn whether a tab is advanced
 * and LastTabPageSelected to return from the settings and USB pages. Files chosen in a dialog or
 * sent by the main and USB pages go through LoadFiles, which decodes each file on a worker task,
 * gathers the logs by file name, hands them to ProcessFileRegistersService and then switches to
 * the curves tab. Print and export ask for report settings in a modal page, render the chosen
 * treatment's ECG windows to PNG files in a temporary folder and build a PDF from them, previewing
 * it in print mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Phoenix.Application.Interfaces.UseCases.App;
using Phoenix.Application.Interfaces.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase;
using Phoenix.Core.Domain.Entities.AppConfig;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports.EventsModel;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Core.Domain.Validation;
using Phoenix.UI.Components.Shared.Header;
using Phoenix.UI.Shared;
using Phoenix.UI.ViewModels.DEA.Curves;
using Phoenix.UI.ViewModels.DEA.Events;
using Phoenix.UI.Views.Components.Modals;
using Phoenix.UI.Views.ViewControllers;

namespace Phoenix.UI.Views
{
    public partial class MainPage : Form
    {
        #region Init

        /// <summary>
        /// Steps run in a fixed order. The controllers are created before
        /// SetEventsAfterInitializeComponent subscribes their methods to buttons. The config use
        /// case is resolved before CheckIfShouldShowHistoryFiles and the extract-directory lookup
        /// read from it.
        /// </summary>
        public async void FormMain_Load(object sender, EventArgs e)
        {
            // The form stays hidden while it is pinned to the top-left corner and resized. The
            // working area is both the starting size and the minimum, and the full screen bounds
            // are the maximum.
            Hide();
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            MinimumSize = Screen.PrimaryScreen.WorkingArea.Size;
            MaximumSize = Screen.PrimaryScreen.Bounds.Size;
            Size = Screen.PrimaryScreen.WorkingArea.Size;
            WindowState = FormWindowState.Normal;
            ControllerEvents = new EventsViewController(formMain: this);
            ControllerCurves = new CurvesViewController(formMain: this);

            // Resolved from the service locator only when nothing set it earlier, so an instance
            // provided beforehand is kept.
            if (_AppConfigStorageUseCase == null)
            {
                _AppConfigStorageUseCase = Program.GetTypeService<IAppConfigStorageUseCase>();
            }

            CheckIfShouldShowHistoryFiles();
            // Kept for FormMain_OpenHistoryFiles_Click, which opens the file dialog in this
            // folder.
            DirectoryExtractedFiles = _AppConfigStorageUseCase.RecoveryDirectoryExtractFile();

            using (var splashForm = new SplashScreen())
            {
                // Shown modal with this form as owner; any result other than Yes calls
                // Application.Exit.
                DialogResult splashScreenResult = splashForm.ShowDialog(this);
                splashForm?.Close();
                if (splashScreenResult != DialogResult.Yes)
                {
                    System.Windows.Forms.Application.Exit();
                }
            }

            // A short pause and a forced full collection come first: collect, run finalizers, then
            // collect again to reclaim what the finalizers released. Only after that are the
            // handlers wired and the form shown.
            await Task.Delay(300);

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            // Events are wired only after the splash closes, so while the splash is up, child
            // controls have no subscribers here.
            SetEventsAfterInitializeComponent();
            Show();
            BringToFront();
        }

        /// <summary>
        /// Builds TabsMapper, which pairs each body tab page with its header tab descriptor. The
        /// lookups below call First on it, so a tab page that can become selected without an entry
        /// here makes them throw. The body's own tab strip is hidden, and tabs are switched from
        /// the header and toolbar.
        /// </summary>
        private void SetPropertiesToInitializeComponent()
        {
            TabsMapper = new List<FormMainTabsMapper>() {
                new FormMainTabsMapper(TabControlHomePage,   ControlHeader.GetTabHeaderMaperBy(EHeaderTabType.E_BASIC_TAB_HOME)),
                new FormMainTabsMapper(TabControlUsbExtractFiles, ControlHeader.GetTabHeaderMaperBy(EHeaderTabType.E_BASIC_TAB_USB_TRANSFER)),
                new FormMainTabsMapper(TabControlSettings,   ControlHeader.GetTabHeaderMaperBy(EHeaderTabType.E_BASIC_TAB_SETTINGS)),
                new FormMainTabsMapper(TabControlCurves,     ControlHeader.GetTabHeaderMaperBy(EHeaderTabType.E_ADVANCED_TAB_CURVES)),
                new FormMainTabsMapper(TabControlEvents,     ControlHeader.GetTabHeaderMaperBy(EHeaderTabType.E_ADVANCED_TAB_EVENTS))
            };

            FormMainBodyTabsControls.TabMenuVisible = false;
            FormMainBodyTabsControls.SelectedTab = TabControlHomePage;
        }

        /// <summary>
        /// Each Set... method takes an unregister flag, so the same pairs serve both the wiring
        /// here and the unwiring in FormMain_FormClosing. Any subscription added to one branch
        /// needs the matching removal in the other.
        /// </summary>
        private void SetEventsAfterInitializeComponent()
        {
            SetEventsToTabEvents(unregister: false);
            SetEventsToTabCurves(unregister: false);
            SetEventsToHeader(unregister: false);
            SetEventsToDefaultToolbar(unregister: false);
            SetEventsToMainPage(unregister: false);
            SetEventsToUSBPage(unregister: false);
            SetEventTabSettings(unregister: false);
        }

        #endregion

        #region Calendar

        /// <summary>
        /// When the filtered message arrives, closes the curves or events calendar dropdown if it
        /// is open and the mouse is over the header or outside that calendar's month area.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0210)
            {
                Point posicaoMouse = Control.MousePosition;
                if (ControlHeader.Bounds.Contains(posicaoMouse))
                {
                    // A message with the mouse over the header closes either calendar that is
                    // open.
                    if (ControllerCurves?.IsCalendarOpened() == true) ControllerCurves.ToogleCalendar();
                    if (ControllerEvents?.IsCalendarOpened() == true) ControllerEvents.ToogleCalendar();
                }
                if (ControllerCurves != null)
                {
                    // Toggling here happens only when the calendar reports itself open, so this
                    // code never opens a closed calendar.
                    Rectangle? monthBounds = ControllerCurves.GetCalendarMonthBounds();
                    if (!monthBounds.HasValue) return;
                    if (!monthBounds.Value.Contains(posicaoMouse) && ControllerCurves.IsCalendarOpened()) ControllerCurves.ToogleCalendar();
                }
                if (ControllerEvents != null)
                {
                    Rectangle? monthBounds = ControllerEvents.GetCalendarMonthBounds();
                    if (!monthBounds.HasValue) return;
                    if (!monthBounds.Value.Contains(posicaoMouse) && ControllerEvents.IsCalendarOpened()) ControllerEvents.ToogleCalendar();
                }
            }
            base.WndProc(ref m);
        }
        #endregion

        #region Settings Tab Events

        private void SetEventTabSettings(bool unregister = false)
        {
            // Lets the settings page's close request return to the previous tab through
            // FormMain_OnCloseSettingsPage.
            if (!unregister) SettingsControl.CloseSettings += FormMain_OnCloseSettingsPage;
            else             SettingsControl.CloseSettings -= FormMain_OnCloseSettingsPage;
        }
        #endregion

        #region Events Tab

        private void SetEventsToTabEvents(bool unregister = false)
        {
            // Processing results for the events tab go straight to the events controller. The four
            // buttons page through slices, and the header panel, period label and calendar icon
            // each toggle the calendar.
            if (!unregister) DEAEventsProcessment.OnGeneratedComponentHandler += ControllerEvents.OnGeneratedNewComponents;
            else             DEAEventsProcessment.OnGeneratedComponentHandler -= ControllerEvents.OnGeneratedNewComponents;

            if (!unregister) BtnBackAllEventsTab.Click += ControllerEvents.SliceBackAll;
            else             BtnBackAllEventsTab.Click -= ControllerEvents.SliceBackAll;

            if (!unregister) BtnStepBackwardEventsTab.Click += ControllerEvents.SliceBackward;
            else             BtnStepBackwardEventsTab.Click -= ControllerEvents.SliceBackward;

            if (!unregister) BtnStepForwardEventsTab.Click += ControllerEvents.SliceForward;
            else             BtnStepForwardEventsTab.Click -= ControllerEvents.SliceForward;

            if (!unregister) BtnForwardAllEventsTab.Click += ControllerEvents.SliceForwardAll;
            else             BtnForwardAllEventsTab.Click -= ControllerEvents.SliceForwardAll;

            if (!unregister) { HeaderLeftPanelEventsTab.Click += ControllerEvents.ToogleCalendar; LblPeriodEventsTab.Click += ControllerEvents.ToogleCalendar; IconCalendarEventsTab.Click += ControllerEvents.ToogleCalendar; }
            else             { HeaderLeftPanelEventsTab.Click -= ControllerEvents.ToogleCalendar; LblPeriodEventsTab.Click -= ControllerEvents.ToogleCalendar; IconCalendarEventsTab.Click -= ControllerEvents.ToogleCalendar; }
        }

        #endregion

        #region Curves Tab

        private void SetEventsToTabCurves(bool unregister = false)
        {
            // Same wiring as the events tab, aimed at the curves controller and the curves tab's
            // own buttons.
            if (!unregister) DEACurvesProcessment.OnGeneratedComponentHandler += ControllerCurves.OnGeneratedNewComponents;
            else             DEACurvesProcessment.OnGeneratedComponentHandler -= ControllerCurves.OnGeneratedNewComponents;

            if (!unregister) BtnBackAllCurvesTab.Click += ControllerCurves.SliceBackAll;
            else             BtnBackAllCurvesTab.Click -= ControllerCurves.SliceBackAll;

            if (!unregister) BtnStepBackwardCurvesTab.Click += ControllerCurves.SliceBackward;
            else             BtnStepBackwardCurvesTab.Click -= ControllerCurves.SliceBackward;

            if (!unregister) BtnStepForwardCurvesTab.Click += ControllerCurves.SliceForward;
            else             BtnStepForwardCurvesTab.Click -= ControllerCurves.SliceForward;

            if (!unregister) BtnForwardAllCurvesTab.Click += ControllerCurves.SliceForwardAll;
            else             BtnForwardAllCurvesTab.Click -= ControllerCurves.SliceForwardAll;

            if (!unregister) { LblPeriodCurvesTab.Click += ControllerCurves.ToogleCalendar; IconCalendarCurvesTab.Click += ControllerCurves.ToogleCalendar; HeaderLeftPanelCurvesTab.Click += ControllerCurves.ToogleCalendar; }
            else             { LblPeriodCurvesTab.Click -= ControllerCurves.ToogleCalendar; IconCalendarCurvesTab.Click -= ControllerCurves.ToogleCalendar; HeaderLeftPanelCurvesTab.Click -= ControllerCurves.ToogleCalendar; }
        }

        #endregion

        #region Events

        private void SetEventsToHeader(bool unregister = false)
        {
            if (!unregister)
            {
                // The advanced-page subscriber receives which advanced tab was chosen as an
                // EHeaderTabType; the other three take plain EventArgs.
                ControlHeader.OnClickHomePage             += FormMain_OnClickHomePage;
                ControlHeader.OnClickSettingsPage         += FormMain_OnClickSettingsPage;
                ControlHeader.OnClickAdvancedPage         += FormMain_OnClickAdvancedPage;
                ControlHeader.OnClickUsbDataTransferPage  += FormMain_OnClickUsbDataTransferPage;
            }
            else
            {
                ControlHeader.OnClickHomePage             -= FormMain_OnClickHomePage;
                ControlHeader.OnClickSettingsPage         -= FormMain_OnClickSettingsPage;
                ControlHeader.OnClickAdvancedPage         -= FormMain_OnClickAdvancedPage;
                ControlHeader.OnClickUsbDataTransferPage  -= FormMain_OnClickUsbDataTransferPage;
            }
        }

        private void SetEventsToDefaultToolbar(bool unregister = false)
        {
            if (!unregister)
            {
                ControlDefaultToolbar.OnOpenFilesClick       += FormMain_OpenFiles_Click;
                // The toolbar's settings and USB buttons share the header's handlers, so both
                // entry points follow the same navigation rules.
                ControlDefaultToolbar.OnSettingsClick        += FormMain_OnClickSettingsPage;
                ControlDefaultToolbar.OnUsbDataTransferClick += FormMain_OnClickUsbDataTransferPage;
                ControlDefaultToolbar.OnPrintClick           += FormMain_PrintEvent_Click;
                ControlDefaultToolbar.OnExportReportClick    += FormMain_GeneratePdf_Click;
            }
            else
            {
                ControlDefaultToolbar.OnOpenFilesClick       -= FormMain_OpenFiles_Click;
                ControlDefaultToolbar.OnSettingsClick        -= FormMain_OnClickSettingsPage;
                ControlDefaultToolbar.OnUsbDataTransferClick -= FormMain_OnClickUsbDataTransferPage;
                ControlDefaultToolbar.OnPrintClick           -= FormMain_PrintEvent_Click;
                ControlDefaultToolbar.OnExportReportClick    -= FormMain_GeneratePdf_Click;
            }
        }

        private void SetEventsToMainPage(bool unregister = false)
        {
            if (!unregister)
            {
                ControlMainPage.OnOpenFilesClick            += FormMain_OpenFiles_Click;
                ControlMainPage.OnSettingsClick             += FormMain_OnClickSettingsPage;
                ControlMainPage.OnUsbDataTransferClick      += FormMain_OnClickUsbDataTransferPage;
                // OnRequiredProcessFiles is also raised by the USB page (see SetEventsToUSBPage).
                // Both deliver a list of file paths to ControlMainPage_OnOpenFiles.
                ControlMainPage.OnRequiredProcessFiles      += ControlMainPage_OnOpenFiles;
            }
            else
            {
                ControlMainPage.OnOpenFilesClick            -= FormMain_OpenFiles_Click;
                ControlMainPage.OnSettingsClick             -= FormMain_OnClickSettingsPage;
                ControlMainPage.OnUsbDataTransferClick      -= FormMain_OnClickUsbDataTransferPage;
                ControlMainPage.OnRequiredProcessFiles      -= ControlMainPage_OnOpenFiles;
            }
        }

        /// <summary>
        /// Takes paths from the main or USB page and loads them on the UI thread; an empty list
        /// returns at once.
        /// </summary>
        private async void ControlMainPage_OnOpenFiles(object sender, List<string> e)
        {
            if (e?.Count == 0) return;
            try
            {
                await Task.Delay(100);
                // Invoke runs the async lambda synchronously up to its first await, so e.ToArray()
                // copies the paths before the finally block below clears the list. Errors from
                // LoadFiles, including its "no records" AppException, are caught inside the lambda
                // and shown in a message box.
                Invoke(new Action(async () =>
                {
                    try { await LoadFiles(e.ToArray()); }
                    catch (Exception ex) { MessageBox.Show(ex.Message, "Erro ao extrair/decoficar arquivos: ", MessageBoxButtons.OK, MessageBoxIcon.Question); }
                }));
            }
            finally
            {
                e.ForEach(r => r = string.Empty);
                // The list is cleared in place, so the sender finds its own list empty once this
                // handler finishes.
                e.Clear();
                e = null;
            }
        }

        private void SetEventsToUSBPage(bool unregister = false)
        {
            if (!unregister)
            {
                // The USB page reuses the same file-loading handler as the main page.
                UsbDataTransferControl.OnRequiredProcessFiles += ControlMainPage_OnOpenFiles;
                UsbDataTransferControl.OnCloseUsbDataTransfer += FormMain_CloseUsbDataTransfer;
                UsbDataTransferControl.OnShowHistoryFiles      += ControlUSBConnectPage_OnShowHistoryFiles;
            }
            else
            {
                UsbDataTransferControl.OnRequiredProcessFiles -= ControlMainPage_OnOpenFiles;
                UsbDataTransferControl.OnCloseUsbDataTransfer -= FormMain_CloseUsbDataTransfer;
                UsbDataTransferControl.OnShowHistoryFiles     -= ControlUSBConnectPage_OnShowHistoryFiles;
            }
        }

        private void ControlUSBConnectPage_OnShowHistoryFiles(object sender, EventArgs e)
        {
            // The event can arrive off the UI thread, so when InvokeRequired is set the refresh is
            // marshalled through ControlMainPage.
            if (ControlMainPage.InvokeRequired)
            {
                ControlMainPage.Invoke(new Action(CheckIfShouldShowHistoryFiles));
                return;
            }
            CheckIfShouldShowHistoryFiles();
        }

        private void CheckIfShouldShowHistoryFiles()
        {
            // Shows the history card on the main page only when config storage reports files in
            // the history.
            ControlMainPage.ShouldVisibleCardHistoryFiles(_AppConfigStorageUseCase.HasFilesInHistoryFiles());
        }

        /// <summary>
        /// Opens settings and remembers the tab it replaces, so FormMain_OnCloseSettingsPage can
        /// return to it. Clicking while settings is already shown does nothing, which also keeps
        /// LastTabPageSelected from being set to the settings tab here. Leaving an advanced tab
        /// switches the toolbar to its basic icons.
        /// </summary>
        private void FormMain_OnClickSettingsPage(object sender, EventArgs e)
        {
            // Invoke runs the body on the thread that owns the tab control, so the handler works
            // whichever thread raised the header or toolbar event.
            FormMainBodyTabsControls.Invoke(new MethodInvoker(() =>
            {
                if (FormMainBodyTabsControls.SelectedTab == TabControlSettings) return;
                ControlHeader.SetCheckedTabBy(EHeaderTabType.E_BASIC_TAB_SETTINGS);
                LastTabPageSelected = FormMainBodyTabsControls.SelectedTab;
                FormMainBodyTabsControls.SelectedTab = TabControlSettings;
                if (TabsMapper.Where(t => t.TabControl == LastTabPageSelected).First().TabHeaderMapper.IsTabAdvanced) ControlDefaultToolbar.VisibleBasicIconControls();
            }));
        }

        /// <summary>
        /// Undoes FormMain_OnClickSettingsPage. It resets the settings page and reselects the
        /// remembered tab, using home when the remembered tab is settings itself. For an advanced
        /// tab it restores the advanced toolbar icons, and it rechecks that tab in the header.
        /// Nothing happens while home is selected.
        /// </summary>
        private void FormMain_OnCloseSettingsPage(object sender, EventArgs e)
        {
            if (FormMainBodyTabsControls.SelectedTab == TabControlHomePage) return;
            SettingsControl.ResetAllProperties();
            if (LastTabPageSelected == TabControlSettings) LastTabPageSelected = TabControlHomePage;
            FormMainBodyTabsControls.SelectedTab = LastTabPageSelected;
            FormMainTabsMapper lastTabMapper = TabsMapper.Where(t => t.TabControl == LastTabPageSelected).First();
            if (lastTabMapper.TabHeaderMapper.IsTabAdvanced) ControlDefaultToolbar.VisibleAdvancedIconControls();
            ControlHeader.SetCheckedTabBy(lastTabMapper.TabHeaderMapper.TabType);
        }

        /// <summary>
        /// Same pattern as the settings page, applied to the USB transfer tab.
        /// </summary>
        private void FormMain_OnClickUsbDataTransferPage(object sender, EventArgs e)
        {
            FormMainBodyTabsControls.Invoke(new MethodInvoker(() =>
            {
                if (FormMainBodyTabsControls.SelectedTab == TabControlUsbExtractFiles) return;
                ControlHeader.SetCheckedTabBy(EHeaderTabType.E_BASIC_TAB_USB_TRANSFER);
                LastTabPageSelected = FormMainBodyTabsControls.SelectedTab;
                FormMainBodyTabsControls.SelectedTab = TabControlUsbExtractFiles;
                if (TabsMapper.Where(t => t.TabControl == LastTabPageSelected).First().TabHeaderMapper.IsTabAdvanced) ControlDefaultToolbar.VisibleBasicIconControls();
            }));
        }

        /// <summary>
        /// Mirrors FormMain_OnCloseSettingsPage for the USB tab, without a reset step. For example,
        /// opening USB from the events tab and then closing it returns to events, with the advanced
        /// icons and the events header tab checked.
        /// </summary>
        private void FormMain_CloseUsbDataTransfer(object sender, EventArgs e)
        {
            if (FormMainBodyTabsControls.SelectedTab == TabControlHomePage) return;
            if (LastTabPageSelected == TabControlUsbExtractFiles) LastTabPageSelected = TabControlHomePage;
            FormMainBodyTabsControls.SelectedTab = LastTabPageSelected;
            FormMainTabsMapper lastTabMapper = TabsMapper.Where(t => t.TabControl == LastTabPageSelected).First();
            if (lastTabMapper.TabHeaderMapper.IsTabAdvanced) ControlDefaultToolbar.VisibleAdvancedIconControls();
            ControlHeader.SetCheckedTabBy(lastTabMapper.TabHeaderMapper.TabType);
        }

        /// <summary>
        /// Reveals the body tabs. Unless an advanced tab is already shown, it switches to the
        /// curves tab, shows the header's advanced buttons, checks curves and shows the advanced
        /// toolbar icons. ProcessFiles calls this after a successful load.
        /// </summary>
        private void FormMain_OnOpenAdvancedButtons(object sender, EventArgs e)
        {
            FormMainBodyTabsControls.Show();
            FormMainBodyTabsControls.BringToFront();
            if (TabsMapper.Where(t => t.TabControl == FormMainBodyTabsControls.SelectedTab).First().TabHeaderMapper.IsTabAdvanced) return;
            FormMainBodyTabsControls.SelectedTab = TabControlCurves;
            ControlHeader.ShowAdvancedTabButtons(true);
            ControlHeader.SetCheckedTabBy(EHeaderTabType.E_ADVANCED_TAB_CURVES);
            ControlDefaultToolbar.VisibleAdvancedIconControls();
        }

        /// <summary>
        /// Selects the advanced tab matching e through TabsMapper. The advanced toolbar icons are
        /// turned on only when coming from a basic tab.
        /// </summary>
        private void FormMain_OnClickAdvancedPage(object _, EHeaderTabType e)
        {
            Invoke(new MethodInvoker(delegate ()
            {
                if (!TabsMapper.Where(t => t.TabControl == FormMainBodyTabsControls.SelectedTab).First().TabHeaderMapper.IsTabAdvanced)
                {
                    ControlDefaultToolbar.VisibleAdvancedIconControls();
                }
                var thisTab = TabsMapper.Where(t => t.TabHeaderMapper.TabType == e).First();
                // The old page is hidden before the switch. The new page is then hidden, enabled
                // if needed, shown, and ResumeLayout(true) makes any pending layout run.
                FormMainBodyTabsControls.SelectedTab.Hide();
                FormMainBodyTabsControls.SelectedTab = thisTab.TabControl;
                FormMainBodyTabsControls.SelectedTab.Hide();
                if (!FormMainBodyTabsControls.SelectedTab.Enabled) FormMainBodyTabsControls.SelectedTab.Enabled = true;
                FormMainBodyTabsControls.SelectedTab.Show();
                FormMainBodyTabsControls.SelectedTab.ResumeLayout(performLayout: true);
            }));
        }

        private void FormMain_OnClickHomePage(object sender, EventArgs e)
        {
            // Returns to the home tab, brings the main page control to the front and restores the
            // basic toolbar icons; nothing happens when home is already selected.
            FormMainBodyTabsControls.Invoke(new MethodInvoker(() =>
            {
                if (FormMainBodyTabsControls.SelectedTab == TabControlHomePage) return;
                FormMainBodyTabsControls.SelectedTab = TabControlHomePage;
                ControlMainPage.Show();
                ControlDefaultToolbar.VisibleBasicIconControls();
                ControlMainPage.BringToFront();
            }));
        }

        private async void FormMain_OpenFiles_Click(object sender, EventArgs e)
        {
            // OpenFilesEventFired is shared with FormMain_OpenHistoryFiles_Click, so while one
            // file-selection flow runs, a click on either entry returns at once. The finally
            // clears the flag even when selection fails.
            if (OpenFilesEventFired) return;
            OpenFilesEventFired = true;
            try
            {
                await SelectFilesAsync(initialDirectory: "");
            }
            finally { OpenFilesEventFired = false; }
        }

        /// <summary>
        /// Same as FormMain_OpenFiles_Click, but the dialog starts in the extracted-files folder
        /// read at load.
        /// </summary>
        private async void FormMain_OpenHistoryFiles_Click(object sender, EventArgs e)
        {
            if (OpenFilesEventFired) return;
            OpenFilesEventFired = true;
            try
            {
                await SelectFilesAsync(initialDirectory: DirectoryExtractedFiles);
            }
            finally { OpenFilesEventFired = false; }
        }

        /// <summary>
        /// Shows the file dialog in a loop until the user cancels or aborts, or a selection within
        /// the limit is loaded. Too many files shows a notice and reopens the dialog. An
        /// AppException from loading is shown and the dialog reopens. Any other exception ends the
        /// loop with a plain message box.
        /// </summary>
        private async Task SelectFilesAsync(string initialDirectory = "")
        {

            try
            {
                // Read once per call from ApplicationConfig; the same value appears in the title
                // and in the over-limit message.
                int MAX_LOGS_TO_OPEN = ApplicationConfig.MaxLogQuantityToOpen;

                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Title            = $"Selecione no máximo {MAX_LOGS_TO_OPEN} registros: ";
                    dialog.Multiselect       = true;
                    dialog.CheckFileExists   = true;
                    dialog.CheckPathExists   = true;
                    dialog.RestoreDirectory  = true;
                    dialog.DefaultExt        = ApplicationConfig.LogsExtesionsAvailable?.FirstOrDefault();
                    dialog.Filter            = "Arquivos|";
                    dialog.InitialDirectory  = initialDirectory;

                    // Appends each configured extension to the "Arquivos|" filter, separated by
                    // semicolons with none after the last. For example, extensions ".x" and ".y"
                    // give "Arquivos|*.x;*.y".
                    for (int i = 0; i < ApplicationConfig.LogsExtesionsAvailable.Length; i++)
                    {
                        var extension = ApplicationConfig.LogsExtesionsAvailable[i];
                        if (i + 1 == ApplicationConfig.LogsExtesionsAvailable.Length)
                            dialog.Filter += "*" + extension;
                        else
                            dialog.Filter += "*" + extension + ";";
                    }


                    // Any result other than Cancel, Abort or OK loops back and shows the dialog
                    // again.
                    while (true)
                    {
                        try
                        {
                            DialogResult result = dialog.ShowDialog();
                            if (result == DialogResult.Cancel) return;
                            if (result == DialogResult.Abort) return;
                            if (result == DialogResult.OK)
                            {
                                // For example, with a limit of 10, choosing 11 files shows the
                                // notice, and the same dialog object is shown again with its
                                // settings unchanged.
                                if (dialog.FileNames.Length > MAX_LOGS_TO_OPEN)
                                {
                                    using (MessageBoxSettings messageBoxSettings = new MessageBoxSettings())
                                    {
                                        messageBoxSettings.Title = "Limite de seleção de arquivos excedido.";
                                        messageBoxSettings.Message = "Limite de arquivos selecionados excedido!" +
                                                                    $"\nPor favor, certifique-se de selecionar {MAX_LOGS_TO_OPEN} arquivos, no máximo.";
                                        messageBoxSettings.BoxButtons = MessageBoxButtons.OK;
                                        messageBoxSettings.BoxIcon = MessageBoxIcon.Exclamation;
                                        messageBoxSettings.DefaultSelectedButton = MessageBoxDefaultButton.Button1;

                                        using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(messageBoxSettings))
                                        {
                                            // A continue inside the try still runs the finally, so
                                            // the notice is closed before the dialog reappears.
                                            try { fadeForm.ShowDialog(); continue; }
                                            finally { fadeForm.Close(); }
                                        }
                                    }
                                }

                                // The return after loading leaves the loop. An AppException from
                                // here, such as files without records, is shown below and the loop
                                // reopens the dialog.
                                await LoadFiles(dialog.FileNames);
                                return;
                            }
                        }
                        catch (AppException thrown)
                        {
                            MessageBox.Show(thrown.Message, "Erro ao extrair/decoficar arquivos: ", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        }
                    }
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message ?? ""); }
            finally { await Task.Delay(100); GC.Collect(); GC.WaitForPendingFinalizers(); GC.Collect(); }
        }

        /// <summary>
        /// Shows a loading component over a fade background while ProcessFiles runs, and closes
        /// both in the finally whether or not processing succeeded. A false result becomes an
        /// AppException, so callers see every failure as an exception.
        /// </summary>
        public async Task LoadFiles(string[] fileNamesPath)
        {
            using (LoadingFilesComponent loadingComponent = new LoadingFilesComponent())
            {
                using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(this, loadingComponent))
                {
                    try
                    {
                        // Show rather than ShowDialog, so this method keeps running and can await
                        // processing while the overlay is up.
                        fadeForm.Show();
                        bool processIsSuccess = await ProcessFiles(fileNamesPath, action: loadingComponent);
                        if (!processIsSuccess) throw new AppException(errorMessage: "Arquivo(s) sem registros.");
                    }
                    finally { loadingComponent.Close(); fadeForm.Close(); }
                }
            }
        }

        /// <summary>
        /// Decodes the files in parallel with one Task.Run each, collects the non-empty results
        /// into a dictionary keyed by file name, and passes it to ProcessFileRegistersService. An
        /// empty array returns false. If no file yields logs, an AppException is thrown.
        /// </summary>
        private async Task<bool> ProcessFiles(string[] fileNamesPath, ILoadingComponent action = null)
        {
            if (fileNamesPath?.Length == 0) return false;

            // Each file can report progress twice, before and after decoding, so the shares add up
            // to 10. For example, 4 files give 10 / 8 = 1.25 per step, and the final call at the
            // end adds another 10.
            double percentualToIncrement = 10 / (double)(fileNamesPath.Length * 2);
            Dictionary<string, List<DEALog>> fileRegisters = null;
            Task[] tasks = new Task[fileNamesPath.Length];

            // The lock statement uses this Mutex object only as a monitor. It guards the lazy
            // creation of fileRegisters and the adds from the worker tasks.
            Mutex syncTasks = new Mutex(false, $"Mutex.Add.DEA.Json.Registers");

            for (int i = 0; i < fileNamesPath.Length; i++)
            {
                // Copied into a loop-local so each task closes over its own path.
                string filePath = fileNamesPath[i];
                tasks[i] = Task.Run(async () =>
                {
                    string fileType = System.IO.Path.GetExtension(filePath).ToLower();
                    // A file whose lower-cased extension is not in the configured list is skipped
                    // with no progress step and no error.
                    if (!Core.Domain.Entities.AppConfig.ApplicationConfig.LogsExtesionsAvailable.Contains(fileType)) return;
                    if (action != null) await action.UpdateProgressBar(percentualToIncrement);

                    var deaDecoderService = Program.GetTypeService<Application.Interfaces.UseCases.Logs.DecodeRegistersUseCase.IDEADecoderLogsUseCase>();
                    var deaLogs = deaDecoderService.ExecuteAsync(filePath);
                    // A file that decodes to nothing adds no entry and counts only its first
                    // progress step.
                    if (deaLogs == null || deaLogs.Count == 0) return;

                    if (action != null) await action.UpdateProgressBar(percentualToIncrement);
                    var fileName = System.IO.Path.GetFileName(filePath);
                    lock (syncTasks) {
                        if (fileRegisters == null) fileRegisters = new Dictionary<string, List<DEALog>>();
                        // Two paths with the same file name make Add throw, which faults that task
                        // and is rethrown by the await on Task.WhenAll.
                        fileRegisters.Add(string.Copy(fileName), deaLogs);
                    }
                });
            }

            await Task.WhenAll(tasks);

            if (fileRegisters == null) throw new AppException("O arquivo selecionado não contém registros válidos. Por favor, certifique-se de ter selecionado um arquivo que, de fato, tenha sido extraído do equipamento.");

            // When the response is true, the switch to the advanced tabs is queued on the UI
            // thread with BeginInvoke, and this method does not wait for it.
            bool response = await ProcessFileRegistersService.ExecuteAsync(fileRegisters, action);
            if (response) {
                this.BeginInvoke(new MethodInvoker(() => {
                    if (!TabsMapper.Where(t => t.TabControl == FormMainBodyTabsControls.SelectedTab).FirstOrDefault().TabHeaderMapper.IsTabAdvanced)
                    {
                        FormMain_OnOpenAdvancedButtons(new object(), new EventArgs());
                    }
                }));
            }
            // Adds the progress bar's last share before returning.
            if (action != null) await action.UpdateProgressBar(10);
            await Task.Delay(100);
            return response;
        }

        #endregion

        #region Components

        /// <summary>
        /// Closes the USB page's device connection; FormMain_FormClosing awaits this before any
        /// events are unwired.
        /// </summary>
        public async Task ForceCloseConnectionAsync()
        {
            await UsbDataTransferControl?.ForceCloseConnectionAsync();
        }

        private bool _closeCleanupDone;

        /// <summary>
        /// The first close request is cancelled so cleanup can await the USB close: the form is
        /// hidden, handlers are removed, the controllers are disposed on the UI thread, and
        /// _closeCleanupDone is set before Close runs again. The second FormClosing returns without
        /// cancelling, so the form closes and FormMain_FormClosed exits the application.
        /// </summary>
        private async void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_closeCleanupDone) return;
            // Without the cancel, the form would close while ForceCloseConnectionAsync is still
            // pending.
            e.Cancel = true;
            Hide();
            SuspendLayout();
            await ForceCloseConnectionAsync();
            SetEventsToTabEvents(unregister: true);
            SetEventsToTabCurves(unregister: true);
            SetEventsToHeader(unregister: true);
            SetEventsToDefaultToolbar(unregister: true);
            SetEventsToUSBPage(unregister: true);
            SetEventsToMainPage(unregister: true);
            SetEventTabSettings(unregister: true);
            Invoke(new MethodInvoker(() =>
            {
                ControllerEvents?.Dispose();
                ControllerCurves?.Dispose();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                Dispose(true);
            }));
            _closeCleanupDone = true;
            Close();
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.Exit ends the message loops and closes every open form of the
            // application, not only this one.
            System.Windows.Forms.Application.Exit();
        }

        #endregion

        #region Print / Export

        /// <summary>
        /// Export flow: a modal settings page in export mode over a fade background, where any
        /// result other than OK ends the handler. An exception while showing it is discarded.
        /// </summary>
        private async void FormMain_GeneratePdf_Click(object sender, EventArgs e)
        {
            using (PrintSettingsReportPage configComponent = new PrintSettingsReportPage(ControllerCurves, EModeReportGenerate.E_EXPORT_MODE))
            {
                using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(this, configComponent))
                {
                    try { if (fadeForm.ShowDialog() != DialogResult.OK) return; }
                    catch (Exception) { /* swallow */ }
                    finally { configComponent.Close(); fadeForm.Close(); }
                }
                // The page keeps what was filled after it closes; a cancelled save dialog ends here.
                string filePath = ShowSaveFileDialog();
                if (filePath != string.Empty) await GenerateReportAsync(configComponent, EModeReportGenerate.E_EXPORT_MODE, filePath);
            }
            await Task.Delay(100);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Returns the chosen .pdf path, or string.Empty when the dialog is not confirmed.
        /// Replacing an existing file asks for confirmation first. The starting folder is the
        /// desktop path with "/Graficos/Testes_Impressao" appended.
        /// </summary>
        private string ShowSaveFileDialog()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "pdf";
                saveFileDialog.AddExtension = true;
                saveFileDialog.ValidateNames = true;
                saveFileDialog.Filter = "Arquivos PDF (*.pdf)|*.pdf";
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                saveFileDialog.InitialDirectory += @"/Graficos/Testes_Impressao";
                return saveFileDialog.ShowDialog(this) != DialogResult.OK ? string.Empty : saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Print flow: the same settings page in printer mode, after which the report is generated
        /// without a path because GenerateReportAsync picks one. A cancelled page returns, but the
        /// outer finally still runs its delay and collection.
        /// </summary>
        private async void FormMain_PrintEvent_Click(object sender, EventArgs e)
        {
            try
            {
                using (PrintSettingsReportPage configComponent = new PrintSettingsReportPage(ControllerCurves, EModeReportGenerate.E_PRINTER_MODE))
                {
                    using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(this, configComponent))
                    {
                        try
                        {
                            if (fadeForm.ShowDialog() != DialogResult.OK) return;
                        }
                        catch (Exception ex) { Console.WriteLine(ex.Message); }
                        finally { configComponent.Close(); fadeForm.Close(); }
                    }
                    await GenerateReportAsync(configComponent, EModeReportGenerate.E_PRINTER_MODE);
                }
            }
            finally
            {
                await Task.Delay(100);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        /// <summary>
        /// Builds the PDF for the treatment chosen on the settings page and, in print mode, shows
        /// it in a preview dialog. Exceptions are caught here and shown with a title for the
        /// current mode.
        /// </summary>
        private async Task GenerateReportAsync(PrintSettingsReportPage configComponent, EModeReportGenerate generateReportMode, string filePath = null)
        {
            try
            {
                string targetReportPdfPath = string.Empty;
                if (generateReportMode == EModeReportGenerate.E_PRINTER_MODE)
                {
                    // Print mode writes to the roaming application data folder under a name built
                    // from _reportNumber, one more for each print, so a report still shown keeps its
                    // file; export mode uses the caller's path.
                    targetReportPdfPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), $"Relatorio_{++_reportNumber}.pdf");
                }
                else if (generateReportMode == EModeReportGenerate.E_EXPORT_MODE)
                {
                    targetReportPdfPath = filePath;
                }
                else
                {
                    throw new AppException("Modo de geração de relatório desconhecido.");
                }

                // The treatment chosen on the page: its ECG curves become images, one per window of
                // the sampling time, and its events the report's events.
                ReportConfigParameters reportParameters = configComponent.ReportParameters;
                // First throws if no chart set carries the selected date. Array.IndexOf gives -1
                // for a file name that is not listed, which makes the index lookup in
                // GetSelectedPrintTreatment throw. Both failures end in the catch below.
                SEcgCurvesInformation curvesInformation = ControllerCurves.GetParametersEcgCharts().First(c => c.Date == reportParameters.Date);
                SPrintTreatmentInfo printTreatmentInfo = GetSelectedPrintTreatment(curvesInformation, reportParameters.IdTreatment,
                    Array.IndexOf(curvesInformation.FileNames, reportParameters.FileName), reportParameters.SamplingTime).Value;
                // Each report gets a fresh GUID-named temp folder, so images from another report
                // never end up in this PDF.
                string directoryImages = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"Phoenix_Graficos_{Guid.NewGuid():N}");
                try
                {
                    await GenerateEcgImagesAsync(printTreatmentInfo, directoryImages);
                    // Each event log becomes one printable row holding its translated name, tag,
                    // description and timestamp.
                    List<DEAEventsReportPrintableModel> events = printTreatmentInfo.Treatment.EventsLogs
                        .Select(l => new DEAEventsReportPrintableModel(l.TranslationName, l.TranslationTagName, l.Description, l.Timestamp)).ToList();
                    // The builder is chosen by the paper type and orientation from the settings
                    // page.
                    using (var pdfParameters = new DEAPdfParameters(targetReportPdfPath, directoryImages, EImageExtensions.PNG, configComponent.PdfFormReport, events, Properties.Resources.CMOS_Logo_PDF))
                    using (var reportBuilder = Program.GetTypeService<IDEAReportGenerateTypeUseCase>().GetTypePrinterSettingsServiceBy(reportParameters.PaperType, reportParameters.Orientation))
                    {
                        await reportBuilder.BuildPdfAsync(pdfParameters);
                    }
                }
                finally
                {
                    // Runs even when image or PDF generation fails: the curves control built for
                    // printing is disposed, and the temp folder is deleted with its images.
                    printTreatmentInfo.Treatment.CurvesControl?.Dispose();
                    if (System.IO.Directory.Exists(directoryImages)) System.IO.Directory.Delete(directoryImages, true);
                }

                // The preview opens only after the temp folder is gone, so it relies on the PDF at
                // targetReportPdfPath alone.
                if (generateReportMode == EModeReportGenerate.E_PRINTER_MODE)
                {
                    using (Phoenix.UI.Components.Report.Modals.ReportPrintPreviewPage printReportPreview = new Phoenix.UI.Components.Report.Modals.ReportPrintPreviewPage(targetReportPdfPath))
                    {
                        using (FadeBackgroundComponent fadeForm = new FadeBackgroundComponent(this, printReportPreview))
                        {
                            try { fadeForm.ShowDialog(); }
                            finally { printReportPreview.Close(); fadeForm.Close(); }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (generateReportMode == EModeReportGenerate.E_PRINTER_MODE) MessageBox.Show(ex.Message, "Erro ao tentar gerar impressão de relatório de tratamento: ");
                if (generateReportMode == EModeReportGenerate.E_EXPORT_MODE)  MessageBox.Show(ex.Message, "Erro ao tentar gerar exportação de relatório de tratamento: ");
            }
            finally
            {
                await Task.Delay(50);
                GC.Collect(); GC.WaitForPendingFinalizers(); GC.Collect();
            }
        }

        /// <summary>
        /// Maps a paper name and orientation to a paper kind string. Either value null gives "A4",
        /// and "LANDSCAPE" or "Paisagem" appends "_LANDSCAPE". For example, ("A3", "Paisagem")
        /// gives "A3_LANDSCAPE" and ("A3", "PORTRAIT") gives "A3".
        /// </summary>
        private string ConfigurePaperKind(string paperName, string orientation)
        {
            if (paperName == null || orientation == null) return "A4";
            return paperName + (orientation == "LANDSCAPE" || orientation == "Paisagem" ? "_LANDSCAPE" : "");
        }

        #endregion

        #region Test Graph Methods

        /// <summary>
        /// Finds the file name by index and asks the curves controller for a chart control built
        /// for that date, file, treatment and period; the returned value is never null.
        /// </summary>
        private SPrintTreatmentInfo? GetSelectedPrintTreatment(SEcgCurvesInformation curvesInformation, int treatmentIndex, int fileIndex, int period)
        {
            string fileName = curvesInformation.FileNames[fileIndex];
            PrintableTreatment printableTreatment = ControllerCurves.GetEcgCurvesControlToGenerateImage(curvesInformation.Date, fileName, treatmentIndex, period);
            return new SPrintTreatmentInfo { Treatment = printableTreatment, TreatmentIndex = treatmentIndex, Period = period };
        }

        /// <summary>
        /// Draws the treatment's ECG, window after window of its period, each into its own chart
        /// saved as grafico_NNNN.png (1, 2, ...) in the given folder. A treatment without curves
        /// gives no image.
        /// </summary>
        private async Task GenerateEcgImagesAsync(SPrintTreatmentInfo printTreatmentInfo, string directoryImages)
        {
            var curvesControl = printTreatmentInfo.Treatment.CurvesControl;
            if (curvesControl == null) return;
            var ecgModelView = curvesControl.GetEcgModelView();
            // The sampling time and the treatment are set on the control before SetDataPointsBy
            // loads the treatment's points. CountPoints is read only afterwards, from the sampling
            // time.
            curvesControl.SetSamplingTimeNumber(printTreatmentInfo.Period);
            curvesControl.SetIdTreatment(printTreatmentInfo.TreatmentIndex);
            await ecgModelView.SetDataPointsBy(printTreatmentInfo.TreatmentIndex);
            curvesControl.CountPoints = curvesControl.GetCountPointsBySamplingTime();
            int chartNumber = 0;
            // OffsetPoints moves one window of CountPoints samples at a time. For example, 2,500
            // samples at 1,000 per window give offsets 0, 1,000 and 2,000, which makes three
            // charts numbered 1 to 3.
            for (curvesControl.OffsetPoints = 0; curvesControl.OffsetPoints < curvesControl.GetSamples().Count; curvesControl.OffsetPoints += curvesControl.CountPoints)
            {
                // Each chart control is disposed right after its image is written, so only one
                // exists at a time.
                using (var ecgChartControl = await ecgModelView.CreateAndSetSeriesValues(++chartNumber, generateImageMode: true))
                {
                    await ecgChartControl.GenerateImage(directoryImages);
                }
            }
        }

        #endregion
    }
}
