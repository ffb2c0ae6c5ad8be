/*
 * Parameterless marker attribute that may be placed only on properties.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects
{
	[AttributeUsage(AttributeTargets.Property)]
	public class ObjectImageIndexAttribute : Attribute
	{
		public ObjectImageIndexAttribute() : base()
		{
		}
	}
}
