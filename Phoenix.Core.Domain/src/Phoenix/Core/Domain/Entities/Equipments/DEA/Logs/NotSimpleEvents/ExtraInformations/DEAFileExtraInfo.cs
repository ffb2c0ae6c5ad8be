namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations
{
    /// <summary>
    /// Name of the file the log belongs to; UnableToParse marks an empty name.
    /// </summary>
    public class DEAFileExtraInfo : DEAExtraInfo
    {
        public string FileName { get; set; }
        public bool   UnableToParse { get; set; }
    }
}
