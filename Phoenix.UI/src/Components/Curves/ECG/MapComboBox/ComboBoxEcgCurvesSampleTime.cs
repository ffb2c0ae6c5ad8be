/*
 * Combo-box item pairing a sampling time in seconds with its label; ToString returns the label,
 * which the combo box displays for each item.
 */
namespace Phoenix.UI.Components.Curves.ECG.MapComboBox
{
    public class ComboBoxEcgCurvesSampleTime
    {
        public int SampleTime { get; set; }
        public string TextSampleTime { get; set; }

        public ComboBoxEcgCurvesSampleTime(string textSampleTime, int sampleTime)
        {
            SampleTime = sampleTime;
            TextSampleTime = textSampleTime;
        }

        ~ComboBoxEcgCurvesSampleTime()
        {
            SampleTime = 0;
            TextSampleTime = string.Empty;
        }

        public override string ToString()
        {
            return TextSampleTime;
        }
    }
}
