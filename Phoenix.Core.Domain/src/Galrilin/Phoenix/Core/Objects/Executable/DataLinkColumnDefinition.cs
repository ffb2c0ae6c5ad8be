/*
 * Holds one datalink column's name, data type, required flag and context id, and tracks whether
 * any of them has been edited. Each property setter acts only on a real change and then calls
 * setModified. setModified raises ModifiedChanged only when the modified flag itself flips.
 * Equality compares the name case-insensitively plus the other three fields.
 */
using System;
using System.Security;
using System.Security.Permissions;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// This is a serializable object that will contain the definition of a column in a datalink.
	/// </summary>
	[Serializable]
	public class DataLinkColumnDefinition : IModifiable
	{
		/// <summary>
		/// Assigns the fields directly, so the name is not trimmed or converted, and the object
		/// starts unmodified with no event raised.
		/// </summary>
		public DataLinkColumnDefinition(string name, Type dataType,bool required)
		{
			columnName = name;
			this.dataType = dataType;
			this.required = required;
		}

		/// <summary>
		/// Defaults Required to true.
		/// </summary>
		public DataLinkColumnDefinition(string name, Type dataType) : this(name,dataType,true)
		{}

		public string ColumnName
		{
			get
			{
				return columnName;
			}
			set
			{
				if (columnName != value)
				{
					// The change check compares the raw value, so assigning " Sales " when the
					// name is already "Sales" still stores the trimmed, converted name and marks
					// the object modified.
					if (value == null)
						columnName = string.Empty;
					else
						columnName = Services.ServiceManager.DataService.ConvertToValidColumnName(value.Trim());

					setModified(true);
				}
			}
		}

		public Type DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				if (dataType != value)
				{
					dataType = value;
					setModified(true);
				}
			}
		}

		public bool Required
		{
			get
			{
				return required;
			}
			set
			{
				if (required != value)
				{
					required = value;
					setModified(true);
				}
			}
		}

		public Guid ContextId
		{
			get
			{
				return contextId;
			}
			set
			{
				if (contextId != value)
				{
					contextId = value;
					setModified(true);
				}
			}
		}

		public override bool Equals(object obj)
		{
			var ctx = obj as DataLinkColumnDefinition;
			if (ctx == null)
				return false;

			return  (columnName.Equals(ctx.ColumnName, StringComparison.CurrentCultureIgnoreCase)
				&& contextId == ctx.contextId
				&& dataType == ctx.dataType
				&& required == ctx.required);
		}

		/// <summary>
		/// Lowercasing matches the case-insensitive name comparison in Equals, so "Total" and
		/// "TOTAL" hash alike; the other fields only narrow equality, which keeps equal objects on
		/// equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return columnName.ToLower().GetHashCode();
		}

		private string columnName;
		private Type dataType;
		private bool required;
		private Guid contextId;

		/// <summary>
		/// The listeners and the modified flag are excluded from serialization, so a deserialized
		/// copy starts unmodified with no subscribers.
		/// </summary>
		[field: NonSerialized]
		private event ModifiedChangedEventHandler modifiedChanged;

		#region IModifiable members
		[NonSerialized]
		private bool modified;

		private bool getModified()
		{
			return modified;
		}

		private void setModified(bool value)
		{
			bool changed = false;
			// The event fires only on a transition: a second edit on an already modified object
			// raises nothing, while setting Modified back to false does raise it.
			if (value != getModified())
			{
				modified = value;
				changed = true;
			}

			if (changed && modifiedChanged != null)
				modifiedChanged(this, new ModifiedChangedEventArgs(this));
		}

		/// <summary>
		/// Gets/Sets a value that indicates whether an object has been modified or not.
		/// Setting this value to true, <i>can</i> cause a
		/// <see cref="IModifiable.ModifiedChanged">Modified Changed Event</see> to fire.
		/// </summary>
		public bool Modified
		{
			[SecurityPermission(SecurityAction.LinkDemand)]
			get
			{
				return getModified();
			}
			[SecurityPermission(SecurityAction.LinkDemand)]
			set
			{
				setModified(value);
			}
		}

		/// <summary>
		/// Notifies listeners that the <see cref="IModifiable.Modified">Modified</see>
		/// property has changed.
		/// </summary>
		public event ModifiedChangedEventHandler ModifiedChanged
		{
			add
			{
				modifiedChanged += value;
			}
			remove
			{
				modifiedChanged -= value;
			}
		}

		#endregion
	}
}
