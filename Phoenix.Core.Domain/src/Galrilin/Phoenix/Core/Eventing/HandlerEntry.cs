namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Base entry associating a handler with a file handler category.
	/// </summary>
	public class HandlerEntry
	{
		#region Private Member Variables.


		/// <summary>
		/// Null until assigned; ExportHandlerEntry's equality reads it without a null check.
		/// </summary>
		private FileHandlerCategory category;


		#endregion Private Member Variables.


		#region Properties.


		/// <summary>
		/// Gets or sets the file handler category of this entry.
		/// </summary>
		public FileHandlerCategory Category
		{
			get { return category; }

			set
			{
				if (category != value)
				{
					category = value;
				}
			}
		}


		#endregion Properties.
	}
}
