/*
 * Combo-box item for a treatment that builds its label once, from the treatment number and from
 * the start and end timestamps read as Unix milliseconds in UTC.
 */
using System;

namespace Phoenix.UI.Components.Curves.ECG.MapComboBox
{
    public sealed class ComboBoxEcgCurvesTreatments
    {
        public int IdTreatment { get; set; }
        public bool HasSamples { get; set; }
        public string TextTreatment { get; set; }

        public ComboBoxEcgCurvesTreatments(int idTreatment, int numberToShow, long timestampStart, long timestampEnd)
        {
            // A zero in either timestamp marks a treatment without curves, which is what
            // FillListTreatmentBox passes for empty logs; HasSamples is then false. In the other
            // branch, a start of 3600000 and an end of 3660000 give 01:00:00 até 01:01:00.
            if (timestampStart == 0 || timestampEnd == 0)
            {
                IdTreatment = idTreatment;
                HasSamples = false;
                TextTreatment = string.Format("Atendimento {0} ( Sem amostras gráficas )", numberToShow);
            }
            else
            {
                HasSamples = true;
                IdTreatment = idTreatment;
                var dateTimeStart = DateTimeOffset.FromUnixTimeMilliseconds(timestampStart).UtcDateTime;
                var dateTimeEnd = DateTimeOffset.FromUnixTimeMilliseconds(timestampEnd).UtcDateTime;
                TextTreatment = string.Format("Atendimento {0} ( {1:HH:mm:ss} até {2:HH:mm:ss} )", numberToShow,
                    dateTimeStart, dateTimeEnd);
            }
        }

        ~ComboBoxEcgCurvesTreatments()
        {
            IdTreatment = 0;
            TextTreatment = string.Empty;
        }

        public override string ToString()
        {
            return TextTreatment;
        }
    }
}
