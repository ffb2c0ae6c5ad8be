using System;
using System.Data.SqlTypes;
using Galrilin.Phoenix.Core.Data;

namespace Galrilin.Phoenix.Core.Utils
{
	public static class DataConversionUtils
	{
		public static bool CanConvertData(IColumn column, Type dataType)
		{
			// A string target is always allowed, and so is the same type. Double is allowed only
			// when every non-null cell parses. An empty column passes, and the loop stops at the
			// first failure.
			bool canConverData = false;

			// If the data is the same type, OR the requested data type is a string.
			if (column.DataType == dataType || dataType == typeof(string))
			{
				canConverData = true;
			}
			// Only doubles can convert into, because our doubles can hold NaN, INF and -INF.
			else if (dataType == typeof(double))
			{
				canConverData = true;
				for (int count = 0; count < column.CellCount && canConverData; count++)
				{
					if (!Convert.IsDBNull(column[count]))
					{
						canConverData = !Convert.IsDBNull(ConvertToDouble(column[count]));
					}
				}
			}
			return canConverData;
		}
		/// <summary>
		/// Both null and DBNull become DBNull.
		/// </summary>
		public static object ConvertToString(object cell)
		{
			object returnValue = DBNull.Value;
			if (cell != null && !Convert.IsDBNull(cell))
			{
				returnValue = cell.ToString();
			}
			return returnValue;
		}

		public static object ConvertToDouble(object cell)
		{
			object returnValue = DBNull.Value;
			double theValue;
			// Parses the cell's ToString() with the current culture, so "1,5" may parse or fail
			// depending on it. Unparsable input gives DBNull.
			if (cell != null && !Convert.IsDBNull(cell) && Double.TryParse(cell.ToString(), out theValue))
			{
				returnValue = theValue;
			}
			return returnValue;
		}
    }
}
