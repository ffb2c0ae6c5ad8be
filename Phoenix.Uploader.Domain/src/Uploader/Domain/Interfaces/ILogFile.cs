/*
 * Base for log entries: name and path can be set only by derived types, while data and the
 * originating equipment serial number can be filled in later.
 */
namespace Phoenix.Uploader.Domain.Interfaces
{
    public abstract class ILogFile
    {
        public string Name { get; protected set; }
        public string Path { get; protected set; }
        public byte[] Data { get; protected set; }

        /// <summary>
        /// Virtual so that derived types can change how data is stored; a later call replaces any
        /// earlier data, and null is accepted.
        /// </summary>
        public virtual void SetEquipmentLogFileData(byte[] data)
        {
            Data = data;
        }

        public string OriginEquipmentSerialNumber { get; set; }

        protected ILogFile() { }
    }
}
