/*
 * Holds the settings for one column during an import: its name, target type, format string, source
 * position, and flags for skipping, visibility and whether the user chose the settings. The type
 * is kept wrapped in a SerializableType, and DataType wraps and unwraps it so callers only see
 * System.Type. The setters for the first four properties return early when the value is unchanged.
 * Nothing else is raised, so that check only avoids a redundant write.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	[Serializable]
	public class ColumnImportInformation : SerializableObject
	{
		#region Fields
		private bool ignoreOnImport;
		private Type dataTypeOnImport;
		private bool specifiedOnImport;
		private string columnNameNoUnits;
		/// <summary>
		/// Defaults to string, so a column built with the parameterless constructor reports string
		/// as its type.
		/// </summary>
		private SerializableType dataType = new SerializableType(typeof(string));
		private string columnName = string.Empty;
		private string dataFormat = string.Empty;
		/// <summary>
		/// -1 means no position has been assigned. Positions set later are stored without any range
		/// check.
		/// </summary>
		private int columnPosition = -1;
		private bool visible = true;
		#endregion

		#region Constructors
		public ColumnImportInformation()
		{
		}

		public ColumnImportInformation(string columnName, Type dataType)
		{
			this.columnName = columnName;
			this.dataType = new SerializableType(dataType);
		}

		protected ColumnImportInformation(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region Properties
		public Type DataType
		{
			get => dataType.Type;
			set
			{
				// Comparing the unwrapped Type first avoids building a new wrapper when the type
				// is the same.
				if (value == dataType.Type)
				{
					return;
				}
				// A fresh wrapper replaces the old one rather than altering it.
				dataType = new SerializableType(value);
			}
		}

		public string ColumnName
		{
			get => columnName;
			set
			{
				if (value == columnName)
				{
					return;
				}
				columnName = value;
			}
		}

		public string DataFormat
		{
			get => dataFormat;
			set
			{
				if (value == dataFormat)
				{
					return;
				}
				dataFormat = value;
			}
		}

		public int ColumnPosition
		{
			get => columnPosition;
			set
			{
				if (value == columnPosition)
				{
					return;
				}
				columnPosition = value;
			}
		}

		public bool IgnoreOnImport
		{
			get => ignoreOnImport;
			set => ignoreOnImport = value;
		}

		public Type DataTypeOnImport
		{
			get => dataTypeOnImport;
			set => dataTypeOnImport = value;
		}

		public bool UserSpecifiedOnImport
		{
			get => specifiedOnImport;
			set => specifiedOnImport = value;
		}

		public string ColumnNameNoUnits
		{
			get => columnNameNoUnits;
			set => columnNameNoUnits = value;
		}

		public bool Visible
		{
			get => visible;
			set => visible = value;
		}
		#endregion
	}
}
