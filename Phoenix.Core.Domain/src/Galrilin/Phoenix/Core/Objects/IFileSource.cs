using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects
{

	/// <summary>
	/// A class that has an object that is stored in a user-defined file.
	/// The class that implements this interface assumes that the user-defined file consists of one
	/// or more objects that are actually stored in the user-defined file.
	/// </summary>
    public interface IFileSource : IObjectSource, IModifiable, ISerializable
	{
		/// <summary>
		/// The path of the user-defined file that holds the object.
		/// </summary>
		string SourceFilePath { get; set; }
	}
}
