namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Pairs a display name with a file name.
	/// </summary>
	public class FileNamePair
	{
		/// <summary>
		/// Parameterless constructor leaves both names null.
		/// </summary>
		public FileNamePair() { }
		public FileNamePair(string name, string fileName)
		{
			this.Name = name;
			this.FileName = fileName;
		}

		public string Name { get; set; }
		public string FileName { get; set; }
	}
}
