/*
 * A user control that wraps one Guna2Button showing a date, with a button number kept in Tag. The
 * dated constructor builds the button, writes the date text, then recolors the button. Callers
 * register one click handler, which is re-raised with this control as sender, and can toggle the
 * button's checked state and shadow. Disposal detaches the handler, disposes the button on its
 * creating thread when needed, and clears the field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace Phoenix.UI.Views.Components.UserControls
{
    /// <summary>
    /// AutoSize with GrowAndShrink sizes the control around its button, which is fixed at 106 by 30
    /// pixels.
    /// </summary>
    public class ButtonDateTimeComponent : UserControl
    {
        /// <summary>
        /// Set only through RegisterBtnClickEvent, and set back to null during disposal.
        /// </summary>
        public event EventHandler? ButtonClick;

        public ButtonDateTimeComponent()
        {
            InitializeComponent();
        }

        public ButtonDateTimeComponent(DateTime eventDateTime, int buttonNumber)
            : this()
        {
            // Tag holds the number as a boxed int, so readers must cast it back to int.
            Tag = buttonNumber;
            // The "/" in a custom format is replaced by the current culture's date separator, so
            // 24 May 2023 can show as 24/05/2023 or 24.05.2023.
            BtnDateTime!.Text = $"{eventDateTime:dd/MM/yyyy}";
            
            // Runs after InitializeComponent, so these colors override the designer's fore, fill
            // and border colors.
            SetPropertiesToInitialize();
        }

        ~ButtonDateTimeComponent()
        {
            Dispose(false);
        }

        public new void Dispose()
        {
            Dispose(true);
            // Teardown has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        public void CheckButton(bool state)
        {
            // While checked, the button draws with the CheckedState colors and semibold font set
            // in InitializeComponent.
            BtnDateTime!.Checked = state;
        }

        public void EnableShadowDecoration(bool state)
        {
            BtnDateTime!.ShadowDecoration.Enabled = state;
        }

        public void RegisterBtnClickEvent(in EventHandler actionToClick)
        {
            // Only the first handler is kept; later calls return without replacing it.
            if (ButtonClick != null) return;
            
            ButtonClick = actionToClick;
            // The click is re-raised with this component as sender, not the inner button.
            BtnDateTime!.Click += (sender, e) => ButtonClick?.Invoke(this, e);
        }

        private void SetPropertiesToInitialize()
        {
            BtnDateTime!.ForeColor = Color.FromArgb(82, 82, 93);
            BtnDateTime.FillColor = Color.FromArgb(255, 255, 255);
            BtnDateTime.BorderColor = Color.FromArgb(211, 234, 248);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Repeat calls stop here, though components is disposed before this guard on each
            // call.
            if (_disposedValue)
                return;

            _disposedValue = true;

            // From the finalizer, managed controls are left alone.
            if (!disposing)
            {
                base.Dispose(disposing);
                return;
            }
            
            // Controls must be changed on their creating thread; Invoke blocks until the teardown
            // has run there.
            if (BtnDateTime!.InvokeRequired)
            {
                BtnDateTime?.Invoke(new MethodInvoker(() =>
                {
                    BtnDateTime.Text = string.Empty;
                    if (ButtonClick != null)
                    {
                        BtnDateTime.Click -= ButtonClick;
                        ButtonClick = null;
                    }
                    BtnDateTime?.Dispose();
                }));
            }
            else
            {
                BtnDateTime!.Text = string.Empty;
                if (ButtonClick != null)
                {
                    BtnDateTime.Click -= ButtonClick;
                    ButtonClick = null;
                }
                BtnDateTime?.Dispose();
            }

            BtnDateTime = null;
        
            base.Dispose(disposing);
        }

        private IContainer? components;
        private bool _disposedValue;
        private Guna2Button? BtnDateTime;

        /// <summary>
        /// Builds the button and adds it as the control's only child; the dated constructor then
        /// replaces the placeholder text.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnDateTime = new Guna2Button();
            this.SuspendLayout();
            // BtnDateTime
            this.BtnDateTime.BackColor = Color.Transparent;
            this.BtnDateTime.BorderColor = Color.FromArgb(78, 157, 201);
            this.BtnDateTime.BorderRadius = 4;
            this.BtnDateTime.BorderThickness = 1;
            this.BtnDateTime.CheckedState.BorderColor = Color.FromArgb(2, 114, 177);
            this.BtnDateTime.CheckedState.FillColor = Color.FromArgb(2, 114, 177);
            this.BtnDateTime.CheckedState.Font = new Font("Segoe UI Semibold", 14F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.BtnDateTime.CheckedState.ForeColor = Color.White;
            this.BtnDateTime.Cursor = Cursors.Hand;
            this.BtnDateTime.DisabledState.BorderColor = Color.DarkGray;
            this.BtnDateTime.DisabledState.CustomBorderColor = Color.DarkGray;
            this.BtnDateTime.DisabledState.FillColor = Color.FromArgb(169, 169, 169);
            this.BtnDateTime.DisabledState.ForeColor = Color.FromArgb(141, 141, 141);
            this.BtnDateTime.FillColor = Color.FromArgb(230, 241, 248);
            this.BtnDateTime.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.BtnDateTime.ForeColor = Color.FromArgb(2, 114, 177);
            this.BtnDateTime.Location = new Point(0, 0);
            this.BtnDateTime.Margin = new Padding(0, 1, 16, 2);
            this.BtnDateTime.MaximumSize = new Size(106, 30);
            this.BtnDateTime.MinimumSize = new Size(106, 30);
            this.BtnDateTime.Name = "BtnDateTime";
            this.BtnDateTime.ShadowDecoration.BorderRadius = 8;
            this.BtnDateTime.ShadowDecoration.Color = Color.FromArgb(82, 82, 93);
            this.BtnDateTime.ShadowDecoration.Depth = 20;
            this.BtnDateTime.ShadowDecoration.Shadow = new Padding(2, 2, 4, 4);
            this.BtnDateTime.Size = new Size(106, 30);
            this.BtnDateTime.TabIndex = 0;
            this.BtnDateTime.Text = "24/05/2023";
            this.BtnDateTime.UseTransparentBackground = true;
            // ButtonDateTimeComponent
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.Controls.Add(this.BtnDateTime);
            this.Margin = new Padding(0);
            this.Name = "ButtonDateTimeComponent";
            this.Size = new Size(122, 32);
            this.ResumeLayout(false);
        }
    }
}
