/*
 * Contract for a toolbar owned by a Form. It holds buttons, creates new ones, sorts them and can
 * be cloned. Id is read-only, while Name, Category, MergeOrder and Visible can be set.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace Galrilin.Phoenix.Core.UI
{
  public interface IToolbar : IDisposable
  {
    string Name { get; set; }
    string Id { get; }
    string Category { get; set; }
    int MergeOrder { get; set; }
    bool Visible { get; set; }
    IToolbarButton AddToolbarButton(IToolbarButton button);
    IToolbarButton[] GetToolbarButtons();
    void Sort();
    IToolbarButton NewToolbarButton(string name, bool isCheckable = false);
    /// <summary>
    /// In both NewToolbarButton overloads, isCheckable defaults to false.
    /// </summary>
    IToolbarButton NewToolbarButton(string name, string text, int imageId, int mergeOrder, EventHandler clickEvent, bool isCheckable = false);
    IToolbar Clone();
    Form Owner { get; }

    /// <summary>
    /// Displays the grip-dots when toolbar placed onto edge of main Top window
    /// </summary>
    bool ShowGrip { get; set; }
  }
}
