using System;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Shared.SubComponents;

public partial class DataTransferChoiceChildControl : UserControl
{
    public DataTransferChoiceChildControl()
    {
        // Must run first: the event accessors below use the buttons it creates.
        InitializeComponent();
    }

    /// <summary>
    /// Occurs when the user clicks on the 'Open files' button.
    /// </summary>
    public event EventHandler OnOpenFilesClick
    {
        // Handlers attach directly to the button's Click, so sender is the button, not this
        // control; likewise below.
        add => BtnOpenFiles.Click += value;
        remove => BtnOpenFiles.Click -= value;
    }

    /// <summary>
    /// Occurs when the user clicks on the 'Extract more files' button.
    /// </summary>
    public event EventHandler OnGoBackToDataTransferClick
    {
        add => BtnDataTransfer.Click += value;
        remove => BtnDataTransfer.Click -= value;
    }

    /// <summary>
    /// Occurs when the user clicks on the 'Go back to home' button.
    /// </summary>
    public event EventHandler OnGoBackToHomePageClick
    {
        add => BtnHome.Click += value;
        remove => BtnHome.Click -= value;
    }
}
