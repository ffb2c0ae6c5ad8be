/*
 * Pairs an export handler and the object types it accepts with a file category inherited from the
 * base entry. Two entries count as equal when their categories share an id, whatever their
 * handlers or types.
 */
using System;


namespace Galrilin.Phoenix.Core.Eventing
{
	public class ExportHandlerEntry : HandlerEntry
	{
		#region Private Member Variables.


		private IExportHandler exportHandler;
		private Type[] handledObjectTypes;


		#endregion Private Member Variables.


		#region Properties.


		public IExportHandler ExportHandler
		{
			get { return exportHandler; }

			set
			{
				if (exportHandler != value)
				{
					exportHandler = value;
				}
			}
		}


		public Type[] HandledObjectTypes
		{
			get { return handledObjectTypes; }

			set
			{
				if (handledObjectTypes != value)
				{
					handledObjectTypes = value;
				}
			}
		}


		#endregion Properties.


		#region System.Object overrides.

		/// <summary>
		/// Creates a boolean value indicating whether or not this instance is equal to
		/// a specified object.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is ExportHandlerEntry)
			{
				// Category must be set on both entries before comparing; GetHashCode hashes the
				// same id, so equal entries hash alike in sets and dictionaries.
				result = ((ExportHandlerEntry)obj).Category.Id == this.Category.Id;
			}

			return result;
		}

		public override int GetHashCode()
		{
			return this.Category.Id.GetHashCode();
		}


		#endregion
	}
}
