using Phoenix.UI.Components.Shared.Header;
using System.Windows.Forms;

namespace Phoenix.UI.Views
{
    /// <summary>
    /// Pairs a tab page of the main window with its header tab.
    /// </summary>
    public class FormMainTabsMapper
    {
        public TabPage TabControl { get; private set; }
        public TabHeaderMapper TabHeaderMapper { get; private set; }

        public FormMainTabsMapper(TabPage tabControl, TabHeaderMapper tabHeaderMapper)
        {
            TabControl = tabControl;
            TabHeaderMapper = tabHeaderMapper;
        }
    }
}
