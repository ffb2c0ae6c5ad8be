/*
 * One allowed value for a column, paired with a caption to display, which reports edits through
 * Modified and ModifiedChanged. The event and the modified flag are not serialized, so a
 * deserialized entry starts unmodified with no subscribers. Equality and hashing use Value only,
 * so two entries with the same value but different captions are equal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for ValidColumnValueEntry.
	/// </summary>
	[Serializable]
	public class ValidColumnValueEntry : SerializableObject, IModifiable
	{
		[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
		[field: NonSerializedAttribute()]
		public event ModifiedChangedEventHandler ModifiedChanged;

		private object value;
		[NonSerialized]
		private bool modified;
		private ResourceString displayCaption = ResourceString.Empty;

		public ValidColumnValueEntry(object value)
		{
			this.value = value;
			if (value != null)
			{
				// The caption defaults to the value's ToString as a literal. A null value keeps
				// the empty caption.
				displayCaption = ResourceString.FromLiteral(value.ToString());
			}
		}

		public ValidColumnValueEntry(object value, ResourceString displayCaption)
		{
			this.value = value;
			this.displayCaption = displayCaption;
		}

		protected ValidColumnValueEntry(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#region Properties
		public object Value
		{
			get => value;
			set
			{
				if (this.value != value)
				{
					this.value = value;
					setModified(true);
				}
			}
		}

		public ResourceString DisplayCaption
		{
			get => displayCaption;
			set
			{
				if (displayCaption != value)
				{
					displayCaption = value;
					setModified(true);
				}
			}
		}

		/// <summary>
		/// Enum values are handed out as their name string, so a member Red gives "Red". Other
		/// values pass through unchanged.
		/// </summary>
		public object DataValue => value is Enum ? (value.ToString()) : value;

		public bool Modified
		{
			get => modified;
			set => setModified(value);
		}
		#endregion

		#region Public Methods
		public override bool Equals(object obj)
		{
			// Compares Value by value equality, consistent with the value hashing in GetHashCode.
			return obj is ValidColumnValueEntry && object.Equals((obj as ValidColumnValueEntry).Value, value);
		}

		public override int GetHashCode()
		{
			return value?.GetHashCode() ?? 0;
		}
		#endregion

		private void setModified(bool value)
		{
			// Raises ModifiedChanged only when the flag actually flips, so setting Modified to its
			// current value is silent.
			if (value != modified)
			{
				modified = value;

				// Skipped when nothing is subscribed.
				if (ModifiedChanged != null)
				{
					ModifiedChanged(this, new ModifiedChangedEventArgs(this));
				}
			}
		}
	}
}
