using System;
using Galrilin.Phoenix.Core.Diagramming;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// EventArgs for a ExecutableSelectionChangedEventHandler.
	/// </summary>
	public class ExecutableSelectionChangedEventArgs : ObjectEventArgs
	{
		private ExecutableSelectionMode selectionMode;

		/// <summary>
		/// Initializes an instance of a ExecutableSelectionChangedEventArgs.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <param name="selectionMode">The selection mode.</param>
		public ExecutableSelectionChangedEventArgs(IObject obj, ExecutableSelectionMode selectionMode)
			: base(obj)
		{
			this.selectionMode = selectionMode;
		}

		/// <summary>
		/// The SelectionMode
		/// </summary>
		public ExecutableSelectionMode SelectionMode
		{
			get
			{
				return selectionMode;
			}
		}

		/// <summary>
		/// The protocol that is the subject of the event.
		/// </summary>
		public IExecutable Executable
		{
			get
			{
				// Null when the event object is not an IExecutable.
				return Obj as IExecutable;
			}
		}
	}

	/// <summary>
	/// Immutable pairing of a result with a parameter; either member may be null as nothing checks
	/// them.
	/// </summary>
	internal class ResultParameterPair
	{
		private IResult result;
		private IParameter parameter;

		public ResultParameterPair(IResult result, IParameter parameter)
		{
			this.result = result;
			this.parameter = parameter;
		}

		public IResult Result
		{
			get
			{
				return result;
			}
		}

		public IParameter Parameter
		{
			get
			{
				return parameter;
			}
		}

	}
}
