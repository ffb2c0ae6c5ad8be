/*
 * Groups the shock settings for newborn, infant and adult patients. The parameterless constructor
 * gives each group its own LevelsShock with defaults; the other stores the given references as-is,
 * so null arguments stay null.
 */
namespace Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol
{
    public sealed class PatientsLevelsShock
    {
        public LevelsShock NewbornPatient { get; set; }
        public LevelsShock Infant { get; set; }
        public LevelsShock Adult { get; set; }

        public PatientsLevelsShock()
        {
            NewbornPatient = new LevelsShock();
            Infant = new LevelsShock();
            Adult = new LevelsShock();
        }

        public PatientsLevelsShock(
            LevelsShock newbornPatient,
            LevelsShock infant,
            LevelsShock adult)
        {
            NewbornPatient = newbornPatient;
            Infant = infant;
            Adult = adult;
        }
    }
}
