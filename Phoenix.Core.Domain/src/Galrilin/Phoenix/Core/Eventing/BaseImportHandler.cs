namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Base class for import handlers.
	/// </summary>
	public abstract class BaseImportHandler
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		protected BaseImportHandler()
		{
		}


		/// <summary>
		/// Gets the number of overall steps needed to import the specified file.
		/// </summary>
		public virtual int GetNumberOfOverallImportSteps(FileOpenInformation fileInformation)
		{
			// Default of one step per file; derived classes override it for multi-step imports.
			return 1;
		}
	}
}
