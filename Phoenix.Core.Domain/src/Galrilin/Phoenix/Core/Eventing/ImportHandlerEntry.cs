/*
 * Binds an import handler to the file category held by the base entry; unlike the export entry,
 * equality stays by reference.
 */
namespace Galrilin.Phoenix.Core.Eventing
{
	public class ImportHandlerEntry : HandlerEntry
	{
		#region Private Member Variables.


		private IImportHandler importHandler;


		#endregion Private Member Variables.


		#region Properties.


		public IImportHandler ImportHandler
		{
			get { return importHandler; }

			set
			{
				if (importHandler != value)
				{
					importHandler = value;
				}
			}
		}


		#endregion Properties.
	}
}
