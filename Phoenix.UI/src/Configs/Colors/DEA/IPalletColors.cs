using System.Drawing;

namespace Phoenix.UI.Configs.Colors.DEA;

/// <summary>
/// A colour pair for an event tag: background and text.
/// </summary>
public interface IPalletColors {
    Color BackColor { get; set; }
    Color ForeColor { get; set; }
}
