/*
 * Shows a borderless, auto-sized form that lists the pass or fail result of each check stored in
 * one device log entry. It handles only autotest-run and power-supply-failed entries. The
 * constructor builds the designer controls, makes the header draggable, then picks a builder by
 * the log's type. Each builder turns the typed extra information into (label, tag, flag) triples
 * through AddControls. It then clears the two-column table and puts each triple in its own
 * auto-sized row, label on the left and tag on the right. Label and tag names draw on a static
 * counter that all instances share.
 */
using Guna.UI2.WinForms;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Phoenix.UI.Views.Components.GunaCustoms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Views.Components.Modals
{
    public class ExtraInfoEventFormComponent : Form
    {
        /// <summary>
        /// Read only while the constructor runs: its Type selects the builder, and its
        /// ExtraInformation is cast to the type that matches it.
        /// </summary>
        private readonly DEALog EventLog;
        /// <summary>
        /// Static, so the counter is shared by every instance and keeps growing across forms.
        /// BuildStatusLabel reads it and BuildTagButton increments it, so one row's label and tag
        /// share a suffix (LblStatus0 and TagButton0, then LblStatus1 and TagButton1).
        /// </summary>
        private static int LblStatusIndex = 0;
        /// <summary>
        /// Tag text and palette pairs: a true flag gets Ok on the green palette, and a false flag
        /// gets Falha on the red one.
        /// </summary>
        private const string FAIL_TEXT = "Falha";
        private const string OK_TEXT = "Ok";
        private const EnumPalletColors PALLET_OK = EnumPalletColors.GREEN_PALLET;
        private const EnumPalletColors PALLET_FAIL = EnumPalletColors.RED_PALLET;

        private IContainer components;
        private Guna2Panel HeaderPanel;
        private Guna2Panel PanelLeftHeader;
        private Guna2Panel PanelRightHeader;
        private Guna2ControlBox BtnCloseWindow;
        private Guna2BorderlessForm BorderlessForm;
        private Guna2PictureBox IconInfo;
        private Label LblTitle;
        private Panel PanelSeparator;
        private Panel FooterPanel;
        private Panel BodyForm;
        private TableLayoutPanel TLPBody;

        /// <summary>
        /// A null eventLog is stored as it is, and BuildExtraInfoComponents then throws a
        /// NullReferenceException when it reads Type.
        /// </summary>
        public ExtraInfoEventFormComponent(DEALog eventLog)
        {
            EventLog = eventLog;
            // Must run first: the designer fields are null until InitializeComponent creates them,
            // and both following calls use them.
            InitializeComponent();
            SetPropertiesToInitialize();
            BuildExtraInfoComponents();
        }

        private void ExtraInfoEventFormComponent_Load(object sender, EventArgs e)
        {
            // Lays the form out again at load so the auto-sized form fits the rows added in the
            // constructor.
            PerformLayout();
        }

        private void SetPropertiesToInitialize()
        {
            // The form has no border, so these header controls are what the user drags to move it.
            BorderlessForm.SetDrag(new Control[] { IconInfo, LblTitle, PanelLeftHeader });
            // Resizing is off, so the size comes from AutoSize with GrowAndShrink, kept between
            // the 431x100 minimum and the 431x700 maximum set in InitializeComponent.
            BorderlessForm.ResizeForm = false;
        }

        private void BuildExtraInfoComponents()
        {
            switch (EventLog.Type)
            {
                case EnumLogType.E_LOG_TYPE_AUTOTEST_RUN:
                    BuildComponentsAutoTest();
                    break;

                case EnumLogType.E_LOG_TYPE_POWER_SUPPLY_FAILED:
                    BuildComponentsPowerSupplyFailed();
                    break;

                // Any other log type makes the constructor throw, so the form is never created for
                // it.
                default:
                    throw new NotImplementedException("This type log is not implemented in this class.");
            }
        }

        private void BuildComponentsAutoTest()
        {
            // Each tuple is one row: the name label, its status tag, and whether that check
            // passed.
            var autoTestControlListToShow = new List<Tuple<Label, TagButtonComponent, bool>>();
            // The cast throws if ExtraInformation is not a DEAAutoTestExtraInfo. If it is null,
            // the property reads below throw instead.
            var extraInfo = (DEAAutoTestExtraInfo)EventLog.ExtraInformation;

            // These calls set the on-screen order of the thirteen rows, top to bottom. Each flag
            // is used as it is, so true shows Ok.
            AddControls(autoTestControlListToShow, "Bateria", extraInfo.Battery);
            AddControls(autoTestControlListToShow, "Display", extraInfo.Display);
            AddControls(autoTestControlListToShow, "Cartão de memória", extraInfo.SdCard);
            AddControls(autoTestControlListToShow, "DSP", extraInfo.Dsp);
            AddControls(autoTestControlListToShow, "ECG", extraInfo.Ecg);
            AddControls(autoTestControlListToShow, "Eeprom", extraInfo.Eeprom);
            AddControls(autoTestControlListToShow, "Periféricos de dados", extraInfo.PheripheralData);
            AddControls(autoTestControlListToShow, "Suprimento de energia", extraInfo.PowerSupply);
            AddControls(autoTestControlListToShow, "Eletrodos conectados", extraInfo.Defibrillation);
            AddControls(autoTestControlListToShow, "FBR conectado", extraInfo.Fbr);
            AddControls(autoTestControlListToShow, "Pás de choque conectadas", extraInfo.Paddles);
            AddControls(autoTestControlListToShow, "SPO2", extraInfo.Spo2);
            AddControls(autoTestControlListToShow, "Teclado conectado", extraInfo.UserInterface);

            var lineIndex = 0;
            // Clearing drops the designer's four 25% rows, so only the AutoSize rows added below
            // size the table.
            TLPBody.Controls.Clear();
            TLPBody.RowStyles.Clear();
            autoTestControlListToShow.ForEach(controlGroup =>
            {
                // This gets the same value on every pass: 13 rows gives 15, so two trailing rows
                // have no style of their own.
                TLPBody.RowCount = autoTestControlListToShow.Count + 2;
                var (statusNameLbl, tagButton, checkIfIsOk) = controlGroup;

                // Example: Battery true gives an Ok tag on green, and Display false gives a Falha
                // tag on red.
                tagButton.SetStyleAndDataToTag(checkIfIsOk ? OK_TEXT : FAIL_TEXT, checkIfIsOk ? PALLET_OK : PALLET_FAIL);
                // One AutoSize style is added per row in the same pass, so style index n belongs
                // to the row at lineIndex n.
                TLPBody.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                TLPBody.Controls.Add(statusNameLbl, 0, lineIndex);
                // The label and the tag share one row, and lineIndex moves on only after the tag
                // is placed.
                TLPBody.Controls.Add(tagButton, 1, lineIndex++);
            });
        }

        private void BuildComponentsPowerSupplyFailed()
        {
            var powerSupplyControlListToShow = new List<Tuple<Label, TagButtonComponent, bool>>();
            // The same cast rules as in the autotest builder apply here, with
            // DEAPowerSupplyFailedExtraInfo as the required type.
            var extraInfo = (DEAPowerSupplyFailedExtraInfo)EventLog.ExtraInformation;

            // The flags are inverted before display, so a set Ps_*Pg flag shows as "Falha" and a
            // clear one as "Ok".
            AddControls(powerSupplyControlListToShow, "Fonte 3.3v", !extraInfo.Ps_3V3Pg);
            AddControls(powerSupplyControlListToShow, "Fonte 3.3v (backup)", !extraInfo.Ps_3V3BkpPg);
            AddControls(powerSupplyControlListToShow, "Fonte 4.5v", !extraInfo.Ps_4V5Pg);
            AddControls(powerSupplyControlListToShow, "Fonte 5v", !extraInfo.Ps_5VPg);
            AddControls(powerSupplyControlListToShow, "Fonte 12v", !extraInfo.Ps_12VPg);

            var lineIndex = 0;
            TLPBody.Controls.Clear();
            TLPBody.RowStyles.Clear();
            // This placement loop matches the autotest one step for step, so a change to the row
            // layout has to be made in both.
            powerSupplyControlListToShow.ForEach(controlGroup =>
            {
                // With 5 supplies this is 7 rows.
                TLPBody.RowCount = powerSupplyControlListToShow.Count + 2;
                var (statusNameLbl, tagButton, checkIfIsOk) = controlGroup;

                tagButton.SetStyleAndDataToTag(checkIfIsOk ? OK_TEXT : FAIL_TEXT, checkIfIsOk ? PALLET_OK : PALLET_FAIL);
                TLPBody.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                TLPBody.Controls.Add(statusNameLbl, 0, lineIndex);
                TLPBody.Controls.Add(tagButton, 1, lineIndex++);
            });
        }

        /// <summary>
        /// Builds both controls but leaves the tag unstyled; the builders set its text and palette
        /// later, while placing the row.
        /// </summary>
        private void AddControls(List<Tuple<Label, TagButtonComponent, bool>> controls, string nameToLabel, bool propertyToCheck)
        {
            // C# evaluates arguments left to right, so the label takes the counter before
            // BuildTagButton increments it. A null name gives a label reading just ":".
            controls.Add(new Tuple<Label, TagButtonComponent, bool>(BuildStatusLabel(nameToLabel ?? ""), BuildTagButton(), propertyToCheck));
        }

        /// <summary>
        /// Names the label from the counter without changing it, so the label must be built before
        /// its tag for the pair to share a suffix. AutoSize and table placement override Size and
        /// Location, and the left margin of 32 sets the text indent.
        /// </summary>
        private Label BuildStatusLabel(string statusName)
        {
            return new Label
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                Anchor = AnchorStyles.Left | AnchorStyles.Right,
                Text = statusName + ":",
                Name = $"LblStatus{LblStatusIndex}",
                ForeColor = Color.FromArgb(82, 82, 93),
                Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)0),
                Size = new Size(183, 32),
                Location = new Point(32, 10),
                Margin = new Padding(32, 0, 0, 0),
                TabIndex = 1,
                UseCompatibleTextRendering = false,
                TextAlign = ContentAlignment.MiddleLeft,
            };
        }

        /// <summary>
        /// Uses the shared counter and then increments it, so the next row's controls get the next
        /// suffix. The minimum height of 32 and the bottom margin of 8 set the row height and the
        /// spacing between rows.
        /// </summary>
        private TagButtonComponent BuildTagButton()
        {
            return new TagButtonComponent
            {
                AutoSize = false,
                Name = $"TagButton{LblStatusIndex++}",
                Margin = new Padding(12, 0, 32, 8),
                MinimumSize = new Size(0, 32),
                Padding = new Padding(0, 0, 0, 2),
            };
        }

        #region Dispose
        private bool _disposedValue = false;

        /// <summary>
        /// Unlike the cleanup below, disposal of components is outside the _disposedValue guard and
        /// runs on every call made with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // This guard keeps the cleanup below to one run.
            if (!_disposedValue)
            {
                _disposedValue = true;

                if (TLPBody?.Controls != null)
                {
                    // ToList takes a snapshot first, because disposing a control removes it from
                    // its parent's Controls and would change the collection while it is being
                    // enumerated.
                    foreach (var control in TLPBody.Controls.Cast<Control>().ToList())
                    {
                        control?.Dispose();
                    }
                }
                // Clearing after the controls are disposed leaves the table holding no references
                // to them and no leftover row styles.
                TLPBody?.Controls?.Clear();
                TLPBody?.RowStyles?.Clear();
                BorderlessForm?.Dispose();
                // Unhooks the Load handler that InitializeComponent attached.
                Load -= new EventHandler(ExtraInfoEventFormComponent_Load);
                // base.Dispose is inside the guard, so a second Dispose call does not reach it.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and configures the designer controls with layout suspended, then resumes it.
        /// Controls added later are docked first: FooterPanel takes the bottom, HeaderPanel the
        /// top, PanelSeparator the space under the header, and BodyForm fills what is left. The
        /// four 25% rows set here are replaced by the builders.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ExtraInfoEventFormComponent));
            HeaderPanel = new Guna2Panel();
            PanelLeftHeader = new Guna2Panel();
            LblTitle = new Label();
            IconInfo = new Guna2PictureBox();
            PanelRightHeader = new Guna2Panel();
            BtnCloseWindow = new Guna2ControlBox();
            BorderlessForm = new Guna2BorderlessForm(components);
            PanelSeparator = new Panel();
            FooterPanel = new Panel();
            BodyForm = new Panel();
            TLPBody = new TableLayoutPanel();
            HeaderPanel.SuspendLayout();
            PanelLeftHeader.SuspendLayout();
            ((ISupportInitialize)IconInfo).BeginInit();
            PanelRightHeader.SuspendLayout();
            BodyForm.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.BackColor = Color.FromArgb(65, 65, 75);
            HeaderPanel.BorderRadius = 8;
            HeaderPanel.Controls.Add(PanelLeftHeader);
            HeaderPanel.Controls.Add(PanelRightHeader);
            HeaderPanel.Dock = DockStyle.Top;
            HeaderPanel.Location = new Point(0, 0);
            HeaderPanel.Margin = new Padding(0, 0, 0, 34);
            HeaderPanel.Name = "HeaderPanel";
            HeaderPanel.Size = new Size(431, 48);
            HeaderPanel.TabIndex = 0;
            // 
            // PanelLeftHeader
            // 
            PanelLeftHeader.BackColor = Color.Transparent;
            PanelLeftHeader.Controls.Add(LblTitle);
            PanelLeftHeader.Controls.Add(IconInfo);
            PanelLeftHeader.Dock = DockStyle.Fill;
            PanelLeftHeader.Location = new Point(0, 0);
            PanelLeftHeader.Name = "PanelLeftHeader";
            PanelLeftHeader.Size = new Size(375, 48);
            PanelLeftHeader.TabIndex = 0;
            // 
            // LblTitle
            // 
            LblTitle.AutoSize = true;
            LblTitle.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            LblTitle.ForeColor = Color.WhiteSmoke;
            LblTitle.Location = new Point(65, 9);
            LblTitle.Margin = new Padding(16, 0, 16, 0);
            LblTitle.Name = "LblTitle";
            LblTitle.Size = new Size(202, 29);
            LblTitle.TabIndex = 1;
            LblTitle.Text = "Mais informações";
            LblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // IconInfo
            // 
            IconInfo.FillColor = Color.Transparent;
            IconInfo.Image = (Image)resources.GetObject("IconInfo.Image");
            IconInfo.ImageRotate = 0F;
            IconInfo.Location = new Point(21, 10);
            IconInfo.Margin = new Padding(12, 10, 0, 10);
            IconInfo.Name = "IconInfo";
            IconInfo.Size = new Size(28, 28);
            IconInfo.SizeMode = PictureBoxSizeMode.Zoom;
            IconInfo.TabIndex = 0;
            IconInfo.TabStop = false;
            // 
            // PanelRightHeader
            // 
            PanelRightHeader.BackColor = Color.Transparent;
            PanelRightHeader.Controls.Add(BtnCloseWindow);
            PanelRightHeader.Dock = DockStyle.Right;
            PanelRightHeader.Location = new Point(375, 0);
            PanelRightHeader.Margin = new Padding(0);
            PanelRightHeader.Name = "PanelRightHeader";
            PanelRightHeader.Size = new Size(56, 48);
            PanelRightHeader.TabIndex = 1;
            // 
            // BtnCloseWindow
            // 
            BtnCloseWindow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnCloseWindow.BackColor = Color.Transparent;
            BtnCloseWindow.BorderColor = Color.Transparent;
            BtnCloseWindow.ControlBoxStyle = Guna.UI2.WinForms.Enums.ControlBoxStyle.Custom;
            BtnCloseWindow.Cursor = Cursors.Hand;
            BtnCloseWindow.CustomIconSize = 14F;
            BtnCloseWindow.FillColor = Color.Transparent;
            BtnCloseWindow.IconColor = Color.WhiteSmoke;
            BtnCloseWindow.Location = new Point(16, 12);
            BtnCloseWindow.Margin = new Padding(16, 12, 16, 12);
            BtnCloseWindow.Name = "BtnCloseWindow";
            BtnCloseWindow.Size = new Size(24, 24);
            BtnCloseWindow.TabIndex = 0;
            // 
            // BorderlessForm
            // 
            BorderlessForm.AnimateWindow = true;
            BorderlessForm.AnimationInterval = 100;
            BorderlessForm.BorderRadius = 8;
            BorderlessForm.ContainerControl = this;
            BorderlessForm.DockForm = false;
            BorderlessForm.DockIndicatorTransparencyValue = 0.6D;
            BorderlessForm.TransparentWhileDrag = true;
            // 
            // PanelSeparator
            // 
            PanelSeparator.BackColor = Color.Transparent;
            PanelSeparator.Dock = DockStyle.Top;
            PanelSeparator.Enabled = false;
            PanelSeparator.Location = new Point(0, 48);
            PanelSeparator.Margin = new Padding(0);
            PanelSeparator.Name = "PanelSeparator";
            PanelSeparator.Size = new Size(431, 34);
            PanelSeparator.TabIndex = 2;
            // 
            // FooterPanel
            // 
            FooterPanel.BackColor = Color.Transparent;
            FooterPanel.Dock = DockStyle.Bottom;
            FooterPanel.Location = new Point(0, 176);
            FooterPanel.Margin = new Padding(0);
            FooterPanel.Name = "FooterPanel";
            FooterPanel.Size = new Size(431, 24);
            FooterPanel.TabIndex = 3;
            // 
            // BodyForm
            // 
            BodyForm.AutoSize = true;
            BodyForm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BodyForm.BackColor = Color.Transparent;
            BodyForm.Controls.Add(TLPBody);
            BodyForm.Dock = DockStyle.Fill;
            BodyForm.Location = new Point(0, 82);
            BodyForm.Margin = new Padding(0);
            BodyForm.Name = "BodyForm";
            BodyForm.Size = new Size(431, 94);
            BodyForm.TabIndex = 4;
            // 
            // TLPBody
            // 
            TLPBody.AutoSize = true;
            TLPBody.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TLPBody.ColumnCount = 2;
            TLPBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TLPBody.ColumnStyles.Add(new ColumnStyle());
            TLPBody.Dock = DockStyle.Fill;
            TLPBody.Location = new Point(0, 0);
            TLPBody.Margin = new Padding(0);
            TLPBody.Name = "TLPBody";
            TLPBody.RowCount = 4;
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            TLPBody.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            TLPBody.Size = new Size(431, 94);
            TLPBody.TabIndex = 2;
            // 
            // ExtraInfoEventFormComponent
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(431, 200);
            ControlBox = false;
            Controls.Add(BodyForm);
            Controls.Add(PanelSeparator);
            Controls.Add(HeaderPanel);
            Controls.Add(FooterPanel);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MaximumSize = new Size(431, 700);
            MinimizeBox = false;
            MinimumSize = new Size(431, 100);
            Name = "ExtraInfoEventFormComponent";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ExtraInfoEventComponent";
            TopMost = true;
            Load += new EventHandler(ExtraInfoEventFormComponent_Load);
            HeaderPanel.ResumeLayout(false);
            PanelLeftHeader.ResumeLayout(false);
            PanelLeftHeader.PerformLayout();
            ((ISupportInitialize)IconInfo).EndInit();
            PanelRightHeader.ResumeLayout(false);
            BodyForm.ResumeLayout(false);
            BodyForm.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
