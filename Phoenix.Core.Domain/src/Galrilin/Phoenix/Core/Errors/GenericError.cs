/*
 * Holds an error's name and description, both set once at construction; ToString joins them with
 * the platform newline, name first.
 */
using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Errors
{
	public class GenericError
	{
		private string name;
		private string description;

		public GenericError(string name, string description)
		{
			this.name= name;
			this.description= description;
		}

		public string Name
		{
			get { return name; }
		}
		public string Description
		{
			get { return description; }
		}

		public override string ToString()
		{
			return name + Environment.NewLine + description;
		}
	}
}
