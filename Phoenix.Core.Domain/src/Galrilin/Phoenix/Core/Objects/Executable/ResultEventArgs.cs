using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Event args wrapper for an IResult object.
	/// </summary>
	public class ResultEventArgs : EventArgs
	{

		/// <summary>
		/// Stored as given; the handler receives the same instance.
		/// </summary>
		private IResult result;

		/// <summary>
		/// Constructor for ResultEventArgs
		/// </summary>
		/// <param name="result">The result to wrap as EventArgs</param>
		public ResultEventArgs (IResult result)
		{
			this.result = result;
		}

		/// <summary>
		/// Property for the result
		/// </summary>
		public IResult Result
		{
			get{ return this.result;}
		}
	}
}
