using Phoenix.UI.ViewModels.DEA.Models;
using System.Windows.Forms;

namespace Phoenix.UI.Views.ViewControllers.DEA
{
    /// <summary>
    /// A day-review controller over the model MV, whose main controls are of type T.
    /// </summary>
    public interface IBaseViewController<MV, T>
        where MV : IDEAViewModel<T>, new()
        where T : UserControl
    {
        void SliceBackAll(object sender, System.EventArgs e);
        void SliceBackward(object sender, System.EventArgs e);
        void SliceForward(object sender, System.EventArgs e);
        void SliceForwardAll(object sender, System.EventArgs e);
        void ToogleCalendar();
        bool IsCalendarOpened();
    }
}
