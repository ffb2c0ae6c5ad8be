/*
 * Holds a report's settings (file, treatment, sampling time, date, printer, paper size and
 * orientation), and pairs a date with a display label.
 */
using Phoenix.Core.Domain.Entities.Reports.Enums;
using System;

namespace Phoenix.UI.Views.Components.Modals
{
    public class ReportConfigParameters
    {
        public string FileName { get; set; }
        public int IdTreatment { get; set; }
        public int SamplingTime { get; set; }
        public DateTime Date { get; set; }
        public string PrinterName { get; set; }
        public EnumSizePaper PaperType { get; set; }
        public EnumOrientationPaper Orientation { get; set; }

    }
    public class DateTimeComboBox
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public DateTimeComboBox(DateTime _date, string _name)
        {
            Date = _date;
            Name = _name;
        }
        /// <summary>
        /// Returns the label, so a list that shows items through ToString displays the name instead
        /// of the type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
