using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// Specifies that instances of this class are not based on any table in the DBMS.  They instead are
	/// simply in-memory objects that never need to be persisted to a DBMS.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class SystemObjectAttribute : Attribute
	{
		/// <summary>
		/// Creates a new instance of the <see cref="SystemObjectAttribute"/> class.
		/// </summary>
		public SystemObjectAttribute()
		{
		}
	}
}
