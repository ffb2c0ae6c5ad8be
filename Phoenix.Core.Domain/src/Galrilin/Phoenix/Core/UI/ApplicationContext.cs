using System;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Utils;
using Appearance = System.Windows.Forms.Appearance;

namespace Galrilin.Phoenix.Core.UI
{
    /// <summary>
    /// Represents the starting point for building Winform applications.
    /// </summary>
    /// <remarks>
    /// Use an <see cref="ApplicationContext">ApplicationContext</see> to provide explicit
    /// control of the lifetime of your Winform application.
    /// </remarks>
    /// <example>
    /// <p>The following example creates two controls and their associated forms, and
    /// relies on the <b>FormClosed</b> event to end the lifetime of the application.</p>
    /// <code>
    /// public class MyApplicationContext : ApplicationContext 
    /// {
    /// 	public MyApplicationContext() 
    /// 	{
    /// 		Button1 b1 = new Button1();
    /// 		Form1 form1 = new Form1();
    /// 		form1.Controls.Add(b1);
    /// 		form1.StartPosition = FormStartPosition.CenterScreen;
    /// 
    /// 		Button2 b2 = new Button2();
    /// 		Form2 form2 = new Form2();
    /// 		form2.Controls.Add(b2);
    /// 		form2.StartPosition = FormStartPosition.CenterScreen;
    /// 
    /// 		// When the last form is closed, ExitThread is called.
    /// 		form1.Closed += new EventHandler(OnFormClosed);
    /// 		form2.Closed += new EventHandler(OnFormClosed);
    /// 
    /// 		mainForm = form1;
    /// 		form1.Show();
    /// 		form2.Show();
    ///		}
    /// }
    /// 
    /// public class Form1 : Form {}
    /// public class Form2 : Form {}
    /// public class Button1 : Button {}
    /// public class Button2 : Button {}
    /// 
    /// public class MyApp 
    /// {
    /// 	[STAThread]
    /// 	static void Main() 
    /// 	{
    /// 		// Initialize and Run the ApplicationContext
    /// 		MyApplicationContext context = new MyApplicationContext();
    /// 		Application.Run(context);
    /// 	}
    /// }
    /// </code>
    /// </example>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ApplicationContext : System.Windows.Forms.ApplicationContext
    {
        private ApplicationWindow applicationWindow;
        private bool restartApplicationOnExit;
        private ArgumentParser arguments; 
        /// <summary>
        /// While false, closing the main form does not end the message loop. The CurrentMainForm
        /// setter uses this to swap forms.
        /// </summary>
        private bool exitApplication = true;
        private string shortDisplayVersion = string.Empty;
        private bool shutDownServiceManagerOnExit = true;

        public ApplicationContext() 
        {
            applicationWindow = new ApplicationWindow(this);
        }

        /// <summary>
        /// Hooks the given form's window handle at once so activation messages reach the activation
        /// events.
        /// </summary>
        public ApplicationContext(Form form, ArgumentParser arguments) : base(form)
        {
            applicationWindow = new ApplicationWindow(this);
            this.arguments = arguments;
            setApplicationWindowHandle(form);
        }

        /// <summary>
        /// Gets or sets the form representing the application's MainForm. 
        /// </summary>
        public Form CurrentMainForm
        {
            get { return MainForm; }
            // Swapping forms: the old main form is closed while exitApplication is false, so
            // OnMainFormClosed does not end the application. The finally restores the flag even if
            // Close throws.
            set
            {
                if (value != MainForm)
                {
                    exitApplication = false;
                    try
                    {
                        if (MainForm != null)
                        {
                            MainForm.Close();
                        }
                        MainForm = value;
                        // Moves the activation hook to the new form, or releases it when the value
                        // is null.
                        setApplicationWindowHandle(MainForm);
                    }
                    finally
                    {
                        exitApplication = true;
                    }
                    // A newly assigned hidden form is shown. A null value leaves the context
                    // running with no main form.
                    if (MainForm != null && MainForm.Visible == false)
                    {
                        MainForm.Show();
                    }
                }
            }
        }

        public ArgumentParser Arguments
        {
            get { return arguments; }
        }

        public string ShortDisplayVersion 
        {
            get { return shortDisplayVersion; }
            set
            {
                if (shortDisplayVersion != value)
                {
                    shortDisplayVersion = value;
                }
            }
        }

        public bool ShutDownServiceManagerOnExit
        {
            get { return shutDownServiceManagerOnExit; }
            set
            {
                if (shutDownServiceManagerOnExit != value)
                {
                    shutDownServiceManagerOnExit = value;
                }
            }
        }

        public bool RestartApplicationOnExit
        {
            get { return restartApplicationOnExit; }
            set
            {
                if (restartApplicationOnExit != value)
                {
                    restartApplicationOnExit = value;
                }
            }
        }

        /// <summary>
        /// Suppressed only during a main-form swap. Otherwise the base class ends the message loop.
        /// </summary>
        protected override void OnMainFormClosed(object sender, EventArgs e)
        {
            if (exitApplication)
            {
                base.OnMainFormClosed(sender, e);
            }
        }

        #region IApplication Members

        public event EventHandler ApplicationActivated;

        public event EventHandler ApplicationDeactivated;

        /// <summary>
        /// Called by ApplicationWindow on WM_ACTIVATEAPP with a zero wParam.
        /// </summary>
        internal void notifyOfAppDeactivated()
        {
            if (ApplicationDeactivated != null)
            {
                ApplicationDeactivated(this, EventArgs.Empty);
            }
        }

        internal void notifyOfAppActivated()
        {
            if (ApplicationActivated != null)
            {
                ApplicationActivated(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Only one handle is hooked at a time, so the previous one is released before a new one is
        /// assigned.
        /// </summary>
        private void setApplicationWindowHandle(Form form)
        {
            if (applicationWindow.Handle != IntPtr.Zero)
            {
                applicationWindow.ReleaseHandle();
            }

            if (form != null)
            {
                applicationWindow.AssignHandle(form.Handle);
            }
        }
    }
}
