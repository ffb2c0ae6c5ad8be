/*
 * Sampling-time choices whose numeric values, from 5 to 60, match the seconds in their names.
 */
namespace Phoenix.UI.Components.Curves.ECG.MapComboBox
{
    public enum EnumEcgSampleTime
    {
        SAMPLE_FIVE_SECONDS = 5,
        SAMPLE_TEN_SECONDS = 10,
        SAMPLE_TWENTY_SECONDS = 20,
        SAMPLE_THIRTY_SECONDS = 30,
        SAMPLE_SIXTY_SECONDS = 60,
    }
}
