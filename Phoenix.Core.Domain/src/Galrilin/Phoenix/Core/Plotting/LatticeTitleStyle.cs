using System;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines the different settings used for the lattice titles in a plot.
	/// </summary>
	[Serializable]
	public enum LatticeTitleStyle
	{
		/// <summary>The lattice title will show the Variable name.</summary>
		VariableName = 0,

		/// <summary>The lattice title will show the Variable value.</summary>
		VariableValue = 1,

		/// <summary>The lattice title will show the concatenation of the Variable's name and value.</summary>
		VariableNameValue = 2,

		/// <summary>Will render an empty string for lattice titles.</summary>
		None = 3
	}
}
