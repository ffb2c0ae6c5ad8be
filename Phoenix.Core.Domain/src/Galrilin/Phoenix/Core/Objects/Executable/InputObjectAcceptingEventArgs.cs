using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Contains the arguments for when an input object is received via a drag and drop.
	/// </summary>
	public class InputObjectAcceptingEventArgs
	{
		/// <summary>
		/// Gets or sets a value indicating whether the input object will be accepted. 
		/// </summary>
		/// <remarks>
		/// The default value is True in which the input object will be accepted. 
		/// To reject the input object set the value to false.
		/// </remarks>
		/// <value>
		/// <c>true</c> if [accept]; otherwise, <c>false</c>.
		/// </value>
		public Boolean Accept { get; set; }

		/// <summary>
		/// Gets the input object which is about to be accepted.
		/// </summary>
		public IObject InputObject { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="InputObjectAcceptingEventArgs" /> class.
		/// </summary>
		/// <param name="inputObject">The input object which is about to be accepted.</param>
		public InputObjectAcceptingEventArgs(IObject inputObject)
		{
			InputObject = inputObject;
			// Accepting is the default; a handler must set Accept to false to reject the dropped
			// object.
			Accept = true;
		}
	}
}
