/*
 * Pairs a header tab type with the Guna2Button that shows it and a flag marking the tab as
 * advanced; the constructor sets all three, and outside code can only read them.
 */
using Guna.UI2.WinForms;

namespace Phoenix.UI.Components.Shared.Header
{
    public class TabHeaderMapper
    {
        public bool IsTabAdvanced { get; private set; }
        public EHeaderTabType TabType { get; private set; }
        public Guna2Button TabControl { get; private set; }


        public TabHeaderMapper(EHeaderTabType tabType, Guna2Button tabControl, bool isTabAdvanced)
        {
            TabType = tabType;
            TabControl = tabControl;
            IsTabAdvanced = isTabAdvanced;
        }
    }
}
