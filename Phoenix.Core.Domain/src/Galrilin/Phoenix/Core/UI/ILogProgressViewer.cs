/*
 * Declares a viewer that is given an array of file names, refreshed with UpdateLogs, then shown
 * and closed.
 */
namespace Galrilin.Phoenix.Core.UI
{
    public interface ILogProgressViewer
    {
        void AddFiles(string[] files);
        void UpdateLogs();
        void Show();

        void Close();
    }
}
