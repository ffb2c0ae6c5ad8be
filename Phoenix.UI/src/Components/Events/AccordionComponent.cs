using Guna.UI2.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Events
{
    /// <summary>
    /// One treatment of a file in the events tab: a header with the treatment number and file name
    /// that opens and closes the list of its events below it.
    /// </summary>
    public class AccordionComponent : UserControl
    {
        private readonly string FileName;
        private readonly int TreatmentNumber;
        private readonly List<InfoEventComponent> EventControls;
        private readonly Guna2Button BtnHeader;
        private readonly FlowLayoutPanel FLPEvents;
        private bool _disposedValue;

        public AccordionComponent(string fileName, int treatmentNumber, List<InfoEventComponent> eventControls)
        {
            FileName = fileName;
            TreatmentNumber = treatmentNumber;
            EventControls = eventControls;

            BtnHeader = new Guna2Button
            {
                Dock = DockStyle.Top,
                Height = 48,
                Cursor = Cursors.Hand,
                FillColor = Color.FromArgb(233, 234, 237),
                ForeColor = Color.FromArgb(65, 65, 75),
                Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold),
                TextAlign = HorizontalAlignment.Left,
                Text = $"Atendimento {treatmentNumber} - {fileName} ({eventControls.Count} eventos)",
            };
            FLPEvents = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Visible = false,
                Padding = new Padding(16, 8, 0, 8),
            };
            FLPEvents.Controls.AddRange(eventControls.ToArray<Control>());
            BtnHeader.Click += BtnHeader_Click;

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(16, 0, 16, 16);
            Controls.Add(FLPEvents);
            Controls.Add(BtnHeader);
        }

        /// <summary>
        /// Shows or hides the treatment's events.
        /// </summary>
        public bool Expanded
        {
            get => FLPEvents.Visible;
            set
            {
                FLPEvents.Visible = value;
                // The events table gets the new height through its own layout.
                Parent?.ResumeLayout(true);
            }
        }

        private void BtnHeader_Click(object sender, EventArgs e) => Expanded = !Expanded;

        /// <summary>
        /// As wide as the header's text or the widest event: Mono's layout sizes an AutoSize
        /// control by the heights of its Top-docked children only, which left the treatment no
        /// width in the events tab's AutoSize column.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            int width = Math.Max(BtnHeader.GetPreferredSize(Size.Empty).Width, FLPEvents.GetPreferredSize(Size.Empty).Width);
            return new Size(Math.Max(size.Width, width + Padding.Horizontal), size.Height);
        }

        public string GetFileName() => FileName;

        public int GetTreatmentNumber() => TreatmentNumber;

        public List<InfoEventComponent> GetEventControls() => EventControls;

        /// <summary>
        /// The UTC day of the treatment's first event, as the date buttons use.
        /// </summary>
        public DateTime GetDateOnly() => EventControls.FirstOrDefault()?.GetDateTimeEvent().Date ?? DateTime.MinValue;

        protected override void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                _disposedValue = true;
                BtnHeader.Click -= BtnHeader_Click;
                if (disposing) EventControls?.ForEach(c => c?.Dispose());
                EventControls?.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
