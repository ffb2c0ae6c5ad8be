/*
 * Represents one log file by name and path, and throws DomainValidationException when either is
 * null or empty; Data stays unset until SetEquipmentLogFileData is called.
 */
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Domain.Validation;

namespace Phoenix.Uploader.Domain.Entities
{
    public sealed class DEALogFile : ILogFile
    {
        public DEALogFile(string name, string path)
        {
            ValidateDomain(name, path);
        }

        private void ValidateDomain(string name, string path)
        {
            DomainValidationException.When(string.IsNullOrEmpty(name), "EquipmentLogFile name is null or empty!");
            DomainValidationException.When(string.IsNullOrEmpty(path), "EquipmentLogFile path is null or empty!");

            // The protected setters of ILogFile are filled only after both checks pass.
            Name = name;
            Path = path;
        }
    }
}
