// Stand-in for the Guna UI2 WinForms library: Guna2BorderlessForm and Guna2ResizeForm.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Takes the frame off its form (ContainerControl) and lets the user move the form by dragging
    /// the form itself (DragForm) or any control given to SetDrag; the form turns half transparent
    /// while dragged if TransparentWhileDrag.
    /// </summary>
    public class Guna2BorderlessForm : Component
    {
        private ContainerControl _containerControl;
        private Point _grip;
        private bool _dragging;

        public Guna2BorderlessForm(IContainer container) => container?.Add(this);

        public bool AnimateWindow { get; set; }
        public int AnimationInterval { get; set; } = 100;
        public int BorderRadius { get; set; }
        public bool DockForm { get; set; } = true;
        public double DockIndicatorTransparencyValue { get; set; } = 0.5;
        public bool DragForm { get; set; } = true;
        public bool ResizeForm { get; set; } = true;
        public bool TransparentWhileDrag { get; set; }

        public ContainerControl ContainerControl
        {
            get => _containerControl;
            set
            {
                _containerControl = value;
                if (value is Form form)
                {
                    form.FormBorderStyle = FormBorderStyle.None;
                    Hook(form, true);
                }
            }
        }

        /// <summary>Dragging any of these controls moves the form.</summary>
        public void SetDrag(DragControls controls)
        {
            foreach (var c in controls) Hook(c, false);
        }

        private void Hook(Control c, bool isForm)
        {
            c.MouseDown += (s, e) =>
            {
                if (e.Button != MouseButtons.Left || (isForm && !DragForm) || c.FindForm() is not Form form) return;
                _dragging = true;
                _grip = new Point(Control.MousePosition.X - form.Left, Control.MousePosition.Y - form.Top);
                if (TransparentWhileDrag) form.Opacity = 0.8;
            };
            c.MouseMove += (s, e) =>
            {
                if (_dragging && c.FindForm() is Form form)
                    form.Location = new Point(Control.MousePosition.X - _grip.X, Control.MousePosition.Y - _grip.Y);
            };
            c.MouseUp += (s, e) =>
            {
                _dragging = false;
                if (c.FindForm() is Form form) form.Opacity = 1;
            };
        }
    }

    /// <summary>
    /// The controls SetDrag takes: one control, an array of them, or a new list (<c>new() { a, b }</c>),
    /// so that all three call forms bind to the one method.
    /// </summary>
    public class DragControls : List<Control>
    {
        public static implicit operator DragControls(Control control) => new DragControls { control };
        public static implicit operator DragControls(Control[] controls) { var list = new DragControls(); list.AddRange(controls); return list; }
    }

    /// <summary>Placed on the main form; the program gives it no settings, so it does nothing beyond being a component.</summary>
    public class Guna2ResizeForm : Component
    {
        public Guna2ResizeForm(IContainer container) => container?.Add(this);
    }
}
