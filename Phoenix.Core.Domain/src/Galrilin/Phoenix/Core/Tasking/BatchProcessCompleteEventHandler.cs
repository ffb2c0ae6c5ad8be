namespace Galrilin.Phoenix.Core.Tasking
{
	/// <summary>
	/// A delegate used for declaring a listener that handles <see cref="BatchProcessCompleteEventArgs"/> events.
	/// </summary>
	public delegate void BatchProcessCompleteEventHandler(object sender, BatchProcessCompleteEventArgs e);
}
