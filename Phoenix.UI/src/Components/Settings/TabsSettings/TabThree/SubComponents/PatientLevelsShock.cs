/*
 * Carries a patient type's check-box state with its shock levels, given either as three integers
 * or as a LevelsShock.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol;

namespace Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents
{
    public class PatientLevelsShock
    {
        public bool Checked { get; private set; }

        public LevelsShock ShocksConfiguration { get; private set; }

        public int FirstShock { get; set; }

        public int SecondShock { get; set; }

        public int ThirdShock { get; set; }



        /// <summary>
        /// Leaves ShocksConfiguration null; only the integer properties are filled.
        /// </summary>
        public PatientLevelsShock(bool _checked, int firstShock, int _secondShock, int _thirdShock)
        {
            Checked = _checked;

            FirstShock = firstShock;

            SecondShock = _secondShock;

            ThirdShock = _thirdShock;
        }

        /// <summary>
        /// Leaves the three integer properties at 0; this is the form ShocksValues builds.
        /// </summary>
        public PatientLevelsShock(bool _checked, LevelsShock shocksConfiguration)
        {
            Checked = _checked;
            ShocksConfiguration = shocksConfiguration;
        }
    }
}
