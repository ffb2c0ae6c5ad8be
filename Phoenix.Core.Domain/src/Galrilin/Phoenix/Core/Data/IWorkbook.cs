/*
 * Declares the workbook contract: a set of worksheets, one of them active, which can be created,
 * deleted, found by name or exported together as one DataSet.
 */
using System.Data;
using Galrilin.Phoenix.Core.Objects;


namespace Galrilin.Phoenix.Core.Data
{
	[FriendlyName(typeof(IWorkbook), "Galrilin.Phoenix.Core.Data.Messages", "iworkbook.friendly.name")]
	public interface IWorkbook : IObject
	{
		IWorksheet ActiveWorksheet { get; set; }

		IWorksheet [] Worksheets { get; }

		DataSet AsDataSet();

		IWorksheet CreateWorksheet();

		void DeleteWorksheet(IWorksheet worksheet);

		IWorksheet GetWorksheet( string worksheetName );
	}
}
