namespace Galrilin.Phoenix.Core.Threading
{
	/// WinFX's Windows Workflow Foundation currently has a limitation of not being able to modify objects across threads
	/// durring the initial construction of the native wrapper objects.  This class no longer serves a purpose 
	public class IWorkflowThreadExecutor
    {
    }
}
