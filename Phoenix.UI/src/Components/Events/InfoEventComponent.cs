/*
 * Shows one DEA log entry as a single fixed-height row: time, translated type name, tag,
 * description, a copy button and a details button. The constructor stores the log, builds the
 * designer controls, wires the click handlers, converts the millisecond Unix timestamp to UTC and
 * then fills the labels. The copy handler reads back label texts instead of the log, so the labels
 * must already be filled. Disposal tears down the panels, children and handlers once, guarded by
 * _disposedValue.
 */
using Guna.UI2.WinForms;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.UI.Views.Components.GunaCustoms;
using Phoenix.UI.Views.Components.Modals;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Events
{
    public partial class InfoEventComponent: UserControl
    {
        //DECLARATIONS:
        private readonly DEALog EventLog;
        /// <summary>
        /// Set from EventLog.Timestamp in SetPropertiesToInitialize; both the hour label and the
        /// copied text format this UTC value.
        /// </summary>
        private DateTime DateTimeEvent;
        /// <summary>
        /// Separate from the designer's TooltipInfo and owned by this control, so the Dispose(true)
        /// path disposes it; the copy handler changes its title and icon for a moment and then puts
        /// them back.
        /// </summary>
        private readonly ToolTip ToolTipCopyButton = new()
        {
            ToolTipTitle = "Copiar",
            AutomaticDelay = 100,
            AutoPopDelay = 0,
            InitialDelay = 100,
            ReshowDelay = 20,
            ToolTipIcon = ToolTipIcon.Info,
        };

        //CONSTRUCTOR AND FINALIZER:
        public InfoEventComponent(DEALog eventLog)
        {
            // Assigned before the initialization calls below, since each of them reads EventLog.
            EventLog = eventLog;
            InitializeComponent();

            //Initializes data and inicializations methods:
            SetEventsToInitialize();
            // Must run before SetStyleAndDataToControl, because the hour label formats
            // DateTimeEvent. Example: Timestamp 3723000 ms becomes a time of day of 01:02:03 and
            // shows "• 01:02:03"; called in the other order, the label would show the default
            // DateTime, "• 00:00:00".
            SetPropertiesToInitialize();
            SetStyleAndDataToControl();
        }
        /// <summary>
        /// The finalizer path goes through Dispose(false), which marks the object disposed and
        /// calls the base without touching child controls.
        /// </summary>
        ~InfoEventComponent() { Dispose(false); }

        //AUXILIARY METHODS:
        private void SetPropertiesToInitialize()
        {
            //Properties to configure...
            this.BackColor = Color.Transparent;

            //Transform unixTimestamp to DateTime... 
            this.DateTimeEvent = DateTimeOffset.FromUnixTimeMilliseconds(this.EventLog.Timestamp).UtcDateTime;
        }
        /// <summary>
        /// Attached once here; Dispose(true) detaches both handlers.
        /// </summary>
        private void SetEventsToInitialize()
        {
            BtnCopyEvent.Click += new EventHandler(BtnCopyEvent_Click);
            BtnShowExtraInfo.Click += new EventHandler(BtnShowExtraInfo_Click);
        }
        //**************************************************************************************************
        //HANDLERS (EVENTS FOR INICIALIZATION):
        private void BtnShowExtraInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // A borderless, half-opaque black form copies the parent form's size, location and
                // window state and is shown owned by this control, so the modal details form
                // appears over a dimmed parent. With no ParentForm, the exception lands in the
                // empty catch and nothing is shown.
                using (Form background = new())
                {
                    background.StartPosition = FormStartPosition.Manual;
                    background.FormBorderStyle = FormBorderStyle.None;
                    background.WindowState = this.ParentForm.WindowState; //GET WINDOW STATE FROM PARENT COMPONENT
                    background.MinimumSize = this.ParentForm.MinimumSize; //GET MINIMUM SIZE FROM PARENT COMPONENT
                    background.MaximumSize = this.ParentForm.MaximumSize; //GET MAXIMUM SIZE FROM PARENT COMPONENT
                    background.Size = this.ParentForm.Size; //GET SIZE FROM PARENT COMPONENT
                    background.BackColor = Color.Black;
                    background.Opacity = .5d;
                    background.Location = this.ParentForm.Location;
                    background.TopMost = false;
                    background.ShowInTaskbar = false;
                    background.Show(this);

                    // ShowDialog blocks until the details form closes; the using block then
                    // disposes it.
                    using (ExtraInfoEventFormComponent extraEventInfo = new(EventLog))
                    {
                        extraEventInfo.ShowDialog(this);
                        extraEventInfo.Close();
                    }

                    // The overlay is closed only after the dialog returns, so the dimming lasts
                    // exactly as long as the details form.
                    background.Close();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Collects, waits for pending finalizers, then collects again, so objects released
                // by those finalizers are also reclaimed after each dialog.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }
        /// <summary>
        /// async void handler: the button stays disabled through the 500 ms tooltip delay, so a
        /// second click cannot start an overlapping run.
        /// </summary>
        private async void BtnCopyEvent_Click(object sender, EventArgs e)
        {
            this.BtnCopyEvent.Enabled = false;

            //GETS ALL INFO OF EVENT...
            string timestampEvent = string.Format("{0:dd/MM/yyyy HH:mm:ss}", this.DateTimeEvent);
            // Values come from the labels and the tag button rather than from EventLog. Example:
            // type "A", tag "B", description "C" copy as "Evento: <dd/MM/yyyy HH:mm:ss> - A (B).
            // C".
            string type = this.LblStatusEvent.Text;
            string tagName = this.BtnTagEvent.Text;
            string description = this.LblDescriptionEvent.Text;

            //SET DATA TO CLIPBOARD...
            Clipboard.SetText($"Evento: {timestampEvent} - {type} ({tagName}). {description}");

            //Change tooltip info... 
            this.ToolTipCopyButton.ToolTipTitle = null;
            // Title and icon are cleared so the confirmation shows as a plain message for 500 ms.
            this.ToolTipCopyButton.ToolTipIcon = ToolTipIcon.None;
            this.ToolTipCopyButton.Show("Copiado com sucesso!", this.BtnCopyEvent);
            await Task.Delay(500);
            this.ToolTipCopyButton.Hide(this.BtnCopyEvent);

            //Restore tooltip info... 
            this.ToolTipCopyButton.ToolTipTitle = "Copiar";
            // Title, icon and hover text are restored so later hovers show the normal copy hint.
            this.ToolTipCopyButton.ToolTipIcon = ToolTipIcon.Info;
            this.ToolTipCopyButton.SetToolTip(this.BtnCopyEvent, "Copiar dados deste evento");

            this.BtnCopyEvent.Enabled = true;
        }
        //**************************************************************************************************
        //**************************************************************************************************
        //EVENT AUXILIARY METHODS:
        private void InfoEventComponent_Load(object sender, EventArgs e)
        {
            //Show button to search extra data to view more infos...
            EnumLogType eventType = this.EventLog.Type;
            // Only auto-test and power-supply events, which carry extra information, get the details
            // button. The designer starts it both disabled and hidden, so both flags must be set.
            if (eventType == EnumLogType.E_LOG_TYPE_AUTOTEST_RUN || eventType == EnumLogType.E_LOG_TYPE_POWER_SUPPLY_FAILED)
            {
                this.BtnShowExtraInfo.Enabled = true;
                this.BtnShowExtraInfo.Visible = true;
            }
            // Unsubscribing makes this a one-time check, even if Load is raised again.
            this.Load -= InfoEventComponent_Load;
        }
        //**************************************************************************************************
        //PUBLIC METHODS:
        public DEALog GetEventLog() => this.EventLog;
        /// <summary>
        /// Returns the UTC value converted from the log's millisecond timestamp.
        /// </summary>
        public DateTime GetDateTimeEvent() => this.DateTimeEvent;
        /// <summary>
        /// Public and repeatable; it always reads the same readonly EventLog. The tooltips let the
        /// user read the full type and description text when AutoEllipsis cuts them off in the
        /// labels.
        /// </summary>
        public void SetStyleAndDataToControl()
        {
            //SET DATA:
            LblStatusEvent.Text = EventLog.TranslationName;
            LblDescriptionEvent.Text = EventLog.Description;
            TooltipInfo.SetToolTip(LblStatusEvent, EventLog.TranslationName); //Info of Type 
            TooltipInfo.SetToolTip(LblDescriptionEvent, EventLog.Description);
            // The tag button gets its text and colors from the log's translated tag name and
            // palette value.
            BtnTagEvent.SetStyleAndDataToTag(EventLog.TranslationTagName, EventLog.EPalletColors);

            SetStyleAndDataToHour();
            ToolTipCopyButton.SetToolTip(BtnCopyEvent, "Copiar dados do evento");
        }
        /// <summary>
        /// Aplica formatação brasileira e padrão do sistema a hora do evento em formatação 24hr
        /// </summary>
        private void SetStyleAndDataToHour()
        {
            // Tag keeps the full DateTime, while Text shows only the 24-hour time of day.
            LblTimeEvent.Tag = DateTimeEvent;
            LblTimeEvent.Text = string.Format("• {0:HH:mm:ss}", this.DateTimeEvent);
        }
        //**************************************************************************************************
        //DISPOSE:
        protected override void Dispose(bool disposing)
        {
            // Only the explicit path disposes the designer container, which owns TooltipInfo.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Finalizer path: it skips the child teardown, since other managed objects may already
            // be finalized, and only marks the object disposed and calls the base.
            if (!_disposedValue && !disposing)
            {
                _disposedValue = true;
                base.Dispose(disposing);
            }
            else if (!_disposedValue)
            {
                // The flag is set before teardown, so a second Dispose call skips this whole
                // branch.
                _disposedValue = true;

                //Left panel...
                if (this.FLPLeft?.Controls?.Count > 0)
                {
                    // Each child is disposed first and the collection is cleared after the loop,
                    // so the enumeration never runs over a collection that is changing.
                    foreach (Control item in this.FLPLeft.Controls)
                    {
                        item?.Dispose();
                    }
                    this.FLPLeft?.Controls?.Clear();
                }
                this.FLPLeft?.Dispose();

                //Right panel...
                if (this.FLPRight?.Controls?.Count > 0)
                {
                    foreach (Control item in this.FLPRight.Controls)
                    {
                        item?.Dispose();
                    }
                    this.FLPRight?.Controls?.Clear();
                }
                this.FLPRight?.Dispose();

                //Center panel...
                if (PanelCenter.Controls.Count > 0)
                {
                    foreach (Control item in this.PanelCenter.Controls)
                    {
                        item?.Dispose();
                    }
                    this.PanelCenter?.Controls?.Clear();
                }
                this.PanelCenter?.Dispose();

                //RightPanel...
                if (PanelRight.Controls.Count > 0)
                {
                    foreach (Control item in this.PanelRight.Controls)
                    {
                        item?.Dispose();
                    }
                    this.PanelRight?.Controls?.Clear();
                }

                //Events:
                BtnCopyEvent.Click -= this.BtnCopyEvent_Click;
                BtnShowExtraInfo.Click -= this.BtnShowExtraInfo_Click;

                this.PanelRight?.Dispose();
                this.ToolTipCopyButton?.Dispose();

                // The base disposal runs last, after the manual teardown of panels, handlers and
                // the copy tooltip.
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Runs the explicit disposal path and suppresses finalization, so ~InfoEventComponent does
        /// not run Dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        //**************************************************************************************************
    }
}
