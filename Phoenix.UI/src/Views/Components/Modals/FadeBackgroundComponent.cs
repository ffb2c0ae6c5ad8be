/*
 * A borderless, half-transparent black form that covers an owner window to dim it while something
 * else is shown on top. Each constructor sets the owner and copies its size, position and window
 * state. On Load, message settings take precedence: a MessageBox is shown and its result kept
 * before the overlay closes. Otherwise a given form is shown, owned by the overlay.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Views.Components.Modals;
using Application = System.Windows.Forms.Application;

public class FadeBackgroundComponent : Form
{
    private MessageBoxSettings SettingsMessageBox { get; set; }
    private Form FormComponent { get; set; }

    private FadeBackgroundComponent(Form ownerForm)
    {
        InitializeComponent();
        Owner = ownerForm;
        SetFadeSettings();
    }

    /// <summary>
    /// Takes the first entry of Application.OpenForms as owner, so at least one form must already
    /// be open or the index throws.
    /// </summary>
    public FadeBackgroundComponent(MessageBoxSettings settingsMessageBox) : this(Application.OpenForms[0])
    {
        SettingsMessageBox = settingsMessageBox;
    }

    public FadeBackgroundComponent(MessageBoxSettings settingsMessageBox, Form formOwner) : this(formOwner)
    {
        SettingsMessageBox = settingsMessageBox;
    }

    public FadeBackgroundComponent(Form ownerForm, Form formComponent) : this(ownerForm)
    {
        FormComponent = formComponent;
    }

    private void SetFadeSettings()
    {
        StartPosition = FormStartPosition.Manual;
        FormBorderStyle = FormBorderStyle.None;
        WindowState = Owner.WindowState;
        MinimumSize = Owner.MinimumSize;
        MaximumSize = Owner.MaximumSize;
        Size = Owner.Size;
        BackColor = Color.Black;
        // Half opacity lets the owner stay visible but dimmed behind the black layer.
        Opacity = .5d;
        Location = Owner.Location;
        TopMost = false;
        ShowInTaskbar = false;
    }

    private void BackgroundFadeComponent_Load(object sender, System.EventArgs e)
    {
        // Matching the owner again at load follows any move or resize made between construction
        // and showing.
        SetFadeSettings();
        
        if (SettingsMessageBox != null)
        {
            // Under ShowDialog, the caller receives the pressed button as the overlay's
            // DialogResult.
            DialogResult = MessageBox.Show(SettingsMessageBox.Message, SettingsMessageBox.Title,
                SettingsMessageBox.BoxButtons,
                SettingsMessageBox.BoxIcon,
                SettingsMessageBox.DefaultSelectedButton);
            Close();
            return;
        }
        
        if (FormComponent != null)
        {
            FormComponent.WindowState = FormWindowState.Normal;
            FormComponent.StartPosition = FormStartPosition.CenterScreen;
            // Showing it with the overlay as owner keeps it above the dark layer. Under
            // ShowDialog it is shown once the modal loop runs: Mono's loop disables every form
            // already shown when it starts.
            if (Modal) BeginInvoke((MethodInvoker)(() => FormComponent.Show(this)));
            else FormComponent.Show(this);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();

        // Detaches the Load handler that InitializeComponent attached.
        Load -= BackgroundFadeComponent_Load;
        base.Dispose(disposing);
    }

    private IContainer components;

    private void InitializeComponent()
    {
        SuspendLayout();
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Control;
        ClientSize = new Size(800, 450);
        Name = "FadeBackgroundComponent";
        Text = "BackgroundFadeComponent";
        Load += BackgroundFadeComponent_Load;
        ResumeLayout(false);
    }
}
