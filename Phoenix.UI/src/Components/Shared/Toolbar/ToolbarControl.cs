/*
 * Creates five buttons, each raising its own event, and two ToolbarIconsMapper sets that say which
 * buttons belong to the basic and the advanced toolbar. VisibleIconControlsBy shows the buttons in
 * the chosen set and hides the rest, so switching sets never adds or removes controls. The toolbar
 * starts with the basic set.
 */
using Guna.UI2.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Shared.Toolbar;

/// <summary>
/// The bar under the header: open files, USB transfer and settings, and on the advanced tabs also
/// print and export report. Each button is reported through its On*Click event.
/// </summary>
public class ToolbarControl : UserControl
{
    public event EventHandler OnOpenFilesClick;
    public event EventHandler OnSettingsClick;
    public event EventHandler OnUsbDataTransferClick;
    public event EventHandler OnPrintClick;
    public event EventHandler OnExportReportClick;

    private readonly FlowLayoutPanel FLPIcons;
    /// <summary>
    /// The advanced set holds all five buttons and the basic set the first three, so switching only
    /// hides or shows print and export.
    /// </summary>
    private readonly List<ToolbarIconsMapper> ToolbarIcons;

    public ToolbarControl()
    {
        FLPIcons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Padding = new Padding(16, 4, 0, 4) };
        var btnOpenFiles = BuildIconButton("Abrir arquivos", (s, e) => OnOpenFilesClick?.Invoke(this, EventArgs.Empty));
        var btnUsbDataTransfer = BuildIconButton("Transferência USB", (s, e) => OnUsbDataTransferClick?.Invoke(this, EventArgs.Empty));
        var btnSettings = BuildIconButton("Configurações", (s, e) => OnSettingsClick?.Invoke(this, EventArgs.Empty));
        var btnPrint = BuildIconButton("Imprimir", (s, e) => OnPrintClick?.Invoke(this, EventArgs.Empty));
        var btnExportReport = BuildIconButton("Exportar relatório", (s, e) => OnExportReportClick?.Invoke(this, EventArgs.Empty));
        FLPIcons.Controls.AddRange(new Control[] { btnOpenFiles, btnUsbDataTransfer, btnSettings, btnPrint, btnExportReport });
        Controls.Add(FLPIcons);

        ToolbarIcons = new List<ToolbarIconsMapper>
        {
            new ToolbarIconsMapper(EnumToolbarTabType.E_TOOLBAR_BASIC, new List<Control> { btnOpenFiles, btnUsbDataTransfer, btnSettings }),
            new ToolbarIconsMapper(EnumToolbarTabType.E_TOOLBAR_ADVANCED, new List<Control> { btnOpenFiles, btnUsbDataTransfer, btnSettings, btnPrint, btnExportReport }),
        };
        VisibleBasicIconControls();
    }

    /// <summary>
    /// All icon buttons share size, margin, font and colours; only the text and click handler
    /// differ.
    /// </summary>
    private Guna2Button BuildIconButton(string text, EventHandler onClick)
    {
        var button = new Guna2Button
        {
            Text = text,
            Size = new Size(176, 40),
            Margin = new Padding(0, 0, 8, 0),
            Cursor = Cursors.Hand,
            FillColor = Color.White,
            ForeColor = Color.FromArgb(120, 120, 133),
            Font = new Font("Segoe UI", 10F),
        };
        button.Click += onClick;
        return button;
    }

    public void VisibleBasicIconControls() => VisibleIconControlsBy(EnumToolbarTabType.E_TOOLBAR_BASIC);

    public void VisibleAdvancedIconControls() => VisibleIconControlsBy(EnumToolbarTabType.E_TOOLBAR_ADVANCED);

    private void VisibleIconControlsBy(EnumToolbarTabType toolbarTabType)
    {
        // First throws if no mapper has the type; both enum values have one.
        var iconsToShow = ToolbarIcons.First(t => t.EToolbarTabType == toolbarTabType).IconControls;
        // Every button on the panel is visited, so one left out of the chosen set is hidden.
        // Example: the basic set hides print and export.
        foreach (Control icon in FLPIcons.Controls)
            icon.Visible = iconsToShow.Contains(icon);
    }
}
