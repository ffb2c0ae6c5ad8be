namespace Galrilin.Phoenix.Core.Diagramming.Common
{
	/// <summary>
	/// Represents a method that handles an image alteration.
	/// </summary>
	public delegate void AlterImageEventHandler( object sender, ImageEventArgs e );
}
