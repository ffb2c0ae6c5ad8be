namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Result of a self-test run, one flag per checked part; true means the part passed.
    /// </summary>
    public class DEAAutoTestExtraInfo : DEAExtraInfo
    {
        public bool Battery { get; set; }
        public bool Defibrillation { get; set; }
        public bool Display { get; set; }
        public bool Dsp { get; set; }
        public bool Ecg { get; set; }
        public bool Eeprom { get; set; }
        public bool Fbr { get; set; }
        public bool Paddles { get; set; }
        public bool PheripheralData { get; set; }
        public bool PowerSupply { get; set; }
        public bool SdCard { get; set; }
        public bool Spo2 { get; set; }
        public bool UserInterface { get; set; }
    }
}
