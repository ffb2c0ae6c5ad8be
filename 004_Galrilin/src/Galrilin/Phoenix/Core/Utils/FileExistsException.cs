using System;
using System.IO;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Thrown when a file exists that should not.
    /// </summary>
    [Serializable]
    public class FileExistsException : IOException
    {
        public FileExistsException(ResourceString message, string fileName)
            : base((string)message)
        {
            FileName = fileName;
        }

        protected FileExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public string FileName { get; }
    }
}
