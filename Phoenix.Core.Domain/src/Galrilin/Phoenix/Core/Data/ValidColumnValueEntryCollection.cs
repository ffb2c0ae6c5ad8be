using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Collections;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for ValidColumnValueEntryCollection.
	/// </summary>
	[Serializable]
	public class ValidColumnValueEntryCollection : GenericCollection<ValidColumnValueEntry>
	{
		#region Fields
		/// <summary>
		/// Nesting counter, not serialized. IsUpdating is true while it is above zero.
		/// </summary>
		[NonSerializedAttribute]
		private int beginUpdateCount;
		private bool useValidations;
		private bool isEnumerationValue;
		private Type enumerationType;
		#endregion

		#region Constructors
		public ValidColumnValueEntryCollection()
		{
		}

		protected ValidColumnValueEntryCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region Public Methods
		public void BeginUpdate()
		{
			++beginUpdateCount;
		}

		public void EndUpdate()
		{
			// Extra EndUpdate calls are ignored, so the count never goes negative.
			if (beginUpdateCount > 0)
			{
				--beginUpdateCount;
			}
		}
		#endregion

		#region Properties
		public bool UseValidations => useValidations;

		public bool IsEnumerationValue => isEnumerationValue;

		public Type EnumerationType => enumerationType;

		public bool IsUpdating => beginUpdateCount != 0;
		#endregion

		/// <summary>
		/// Clearing the list drops the validation and enumeration state so the next insert can set
		/// it afresh.
		/// </summary>
		protected override void PerformOnClearComplete()
		{
			useValidations = false;
			isEnumerationValue = false;
			enumerationType = null;
			base.PerformOnClearComplete();
		}

		/// <summary>
		/// Perform additional custom actions when inserting the value into
		/// the interior collection.
		/// </summary>
		/// <param name="index">
		///     The zero-based index at which to insert value.
		/// </param>
		/// <param name="value">
		///     The new value of the element at index.
		/// </param>
		protected override void PerformOnInsert(int index, ValidColumnValueEntry value)
		{
			base.PerformOnInsert(index, value);
			if (useValidations)
			{
				return;
			}
			// Only the first inserted entry decides whether the list holds enum values and which
			// enum type. Later entries are not checked.
			useValidations = true;
			// A null Value in the first entry means the list does not hold enum values.
			isEnumerationValue = value.Value != null && value.Value.GetType().IsEnum;
			if (isEnumerationValue)
			{
				enumerationType = value.Value.GetType();
			}
		}

		/// <summary>
		/// Perform additional custom actions when removing the value from
		/// the interior collection.
		/// </summary>
		/// <param name="index">
		///      The zero-based index at which to remove value.
		/// </param>
		/// <param name="value">The value to remove.</param>
		protected override void PerformOnRemove(int index, ValidColumnValueEntry value)
		{
			base.PerformOnRemove(index, value);
			// Tests for a count of 1, not 0, so this relies on the base removal not yet being
			// reflected in List.Count when this runs. Removing the last entry then turns
			// validation off.
			useValidations = List.Count != 1;
			if (useValidations)
			{
				return;
			}
			isEnumerationValue = false;
			enumerationType = null;
		}
	}
}
