/*
 * Holds one rule for a result output file: its pattern, the format used to import it, and whether
 * the file has a header row and a units row. The pattern is fixed at construction, while the
 * format and row flags can be changed afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    [Serializable]
    public class ResultOutputFileRule : SerializableObject
    {
        private string filePattern;
        private ResultOutputFileFormatType fileImportFormat;

        public ResultOutputFileRule(string filePattern)
        {
            // New rules assume a header row and no units row.
            HasHeaderRow = true;
            HasUnitsRow = false;
            this.filePattern = filePattern;
        }

        public ResultOutputFileRule(string filePattern, ResultOutputFileFormatType fileImportFormat)
            : this(filePattern)
        {
            // Without this constructor the format stays at the enum's default value.
            this.fileImportFormat = fileImportFormat;
        }

        protected ResultOutputFileRule(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string FilePattern
        {
            get { return filePattern; }
        }

        public ResultOutputFileFormatType FileImportFormat
        {
            get { return fileImportFormat; }
            set { fileImportFormat = value; }
        }

        public bool HasHeaderRow { get; set; }

        public bool HasUnitsRow { get; set; }
    }
}
