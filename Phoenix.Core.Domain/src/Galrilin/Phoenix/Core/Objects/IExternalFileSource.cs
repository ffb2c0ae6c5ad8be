using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// This interace describes functionality for a class that has an object that is
    /// stored in an external file.  The external file version of the IObject is
    /// wrapped in a proxy (the object that directly implements this interface)
    /// </summary>
    public interface IExternalFileSource : IObjectSource, IModifiable, ISerializable
	{
		/// <summary>
		/// The path of the external file that holds the object.
		/// </summary>
		string SourceFilePath { get; set; }
	}
}
