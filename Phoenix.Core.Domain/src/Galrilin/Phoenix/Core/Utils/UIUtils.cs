using System;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Win32;

namespace Galrilin.Phoenix.Core.Utils
{
	/// <summary>
	/// Utilities for UI
	/// </summary>
	public static class UIUtils
	{
		/// <summary>
		/// The literal " UTC" is copied into the output as is, so every stamp made with this format
		/// ends with that suffix.
		/// </summary>
		public static readonly string DateTimeDefaultFormat = "yyyy.MM.dd HH:mm:ss UTC";
		/// <summary>
		/// %K appends the local offset, so a local stamp ends with something like "UTC+02:00".
		/// </summary>
		public static readonly string LocalDateTimeDefaultFormat = "yyyy.MM.dd HH:mm:ss UTC%K";

		private const float GRADIENT_ANGLE_DIALOG_FORM = 45f;

		private static Brush CachedBrush = null;
		private static ImageList globalImageList = new ImageList();

		/// <summary>
		/// Retrieves the count of handles to GDI or USER objects in current process.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32", EntryPoint = "GetGuiResources")]
		public static extern int GetGuiResources(IntPtr hProcess, int uiFlags);
		public static readonly int GR_GDIOBJECTS = 0;
		public static readonly int GR_USEROBJECTS = 1;

		#region DateTime
		/// <summary>
		/// The setting is read once for the conversion and again for the format, so both follow it
		/// only while it does not change between the two reads. A value with Kind Unspecified is
		/// taken as UTC by ToLocalTime but as local by ToUniversalTime.
		/// </summary>
		public static string ToAdjustedString(this DateTime date)
		{
			date = Services.ServiceManager.ObjectBrowserService.GetUseLocalTime() ? date.ToLocalTime() : date.ToUniversalTime();
			return date.ToString(Services.ServiceManager.ObjectBrowserService.GetUseLocalTime() ? LocalDateTimeDefaultFormat : DateTimeDefaultFormat);
		}
		#endregion  DateTime

		/// <summary>
		/// Lets the handle lookup be marshalled to the main form's thread through Invoke.
		/// </summary>
		internal delegate Control GetControlFromWindowsHandleDelegate(IntPtr handle);

		/// <summary>
		/// Gets the background gradient start color
		/// </summary>
		private static Color StartColor
		{
			get
			{
				// Falls back to the system control color whenever the presentation service is
				// absent.
				Color color = SystemColors.Control;
				if (ServiceManager.IsPresentationServiceAvailable)
				{
					color = ServiceManager.PresentationService.BackgroundColor.StartColor;
				}
				return color;
			}
		}

		/// <summary>
		/// Gets the background gradient end color
		/// </summary>
		private static Color EndColor
		{
			get
			{
				Color color = SystemColors.Control;
                if (ServiceManager.IsPresentationServiceAvailable)
				{
					color = ServiceManager.PresentationService.BackgroundColor.EndColor;
				}
				return color;
			}
		}

		/// <summary>
		/// Retrieves the control which corresponds to the windows handle.
		/// </summary>
		/// <param name="handle">Windows handle</param>
		/// <returns>Control corresponding to the windows handle.</returns>
		public static Control GetControlFromWindowsHandle(IntPtr handle)
		{
			// Returns null when the presentation service is unavailable or the handle is zero.
			Control control = null;
			if(ServiceManager.IsPresentationServiceAvailable && handle != IntPtr.Zero)
			{
				Form mainForm = ServiceManager.PresentationService.GetMainForm();
				if (mainForm != null && mainForm.InvokeRequired)
				{
					// Need to invoke this operation on the UI thread if the call is being initiated by a worker thread
					control = mainForm.Invoke(new GetControlFromWindowsHandleDelegate(doGetControlFromWindowsHandle), new object[] { handle }) as Control;
				}
				else
				{
					// An InvalidOperationException from the lookup is rethrown as a localizable
					// exception that names this method.
					try
					{
						// Method called from UI thread so no need to invoke it on the UI thread
						control = doGetControlFromWindowsHandle(handle);
					}
					catch (InvalidOperationException)
					{
						// Handle cases where an unknown thread is calling the method (i.e. another executable).
						throw new Types.LocalizableException(ResourceStringHelper.GetUtilsResourceString("call.from.thread.with.presentation.service", System.Reflection.MethodBase.GetCurrentMethod().Name));
					}
				}
			}
			return control;
		}

		/// <summary>
		/// FromHandle matches only a handle owned by a control itself. FromChildHandle then walks
		/// up the window parents to the nearest control, so a native child window still resolves.
		/// </summary>
		private static Control doGetControlFromWindowsHandle(IntPtr handle)
		{
			Control control = System.Windows.Forms.Control.FromHandle(handle);
			if (control == null)
			{
				control = System.Windows.Forms.Control.FromChildHandle(handle);
			}
			return control;
		}

		/// <summary>
		/// Gets currently focused control from active window
		/// </summary>
		public static Control GetFocusedControl()
		{
			// GetFocus reports focus only for windows on the calling thread's message queue. It
			// gives zero otherwise, which makes this return null.
			return GetControlFromWindowsHandle(Win32Api.GetFocus());
		}

		/// <summary>
		/// Determines if a control is an ancestor of another control
		/// </summary>
		/// <param name="childControl"><see cref="Control"/> to test for <paramref name="parentToTest"/></param>
		/// <param name="parentToTest"><see cref="Control"/> to test for being an ancestor of <paramref name="childControl"/></param>
		public static bool IsAncestorOfControl(Control childControl, Control parentToTest)
		{
			// Starts at the parent, so a control is never reported as its own ancestor.
			// childControl must not be null.
			var parentControl = childControl.Parent;

			var testResult = false;

			// Walk backward up parents until we reach null
			while (!testResult && parentControl != null)
			{
				testResult = ReferenceEquals(parentControl, parentToTest);
				if (!testResult)
				{
					parentControl = parentControl.Parent;
				}
			}

			return testResult;
		}

		/// <summary>
		/// Paints control background
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		/// <param name="clientRectangle">Client rectangle</param>
		/// <param name="blendInCenter">Indicates whether the background should be blended in the center or just at the end</param>
		/// <param name="gradientAngle">Gradient Angle for painting</param>
		public static void PaintControlBackground(Graphics graphics, Rectangle clientRectangle, bool blendInCenter, float gradientAngle)
		{
			using (new GDICounter())
			{
				Brush brush = null;
				var color = SystemColors.Control;

				// An empty rectangle or a missing presentation service skips theming and fills
				// with the plain system control color.
				if (ServiceManager.IsPresentationServiceAvailable && clientRectangle.Height > 0 && clientRectangle.Width > 0)
				{
					// Only the magnitude is used as the angle. The sign of gradientAngle decides
					// whether the gradient runs start to end or end to start.
					float drawingAngle = Math.Abs(gradientAngle);
					
					//Adjust drawing angle to get better gradient			
					if (drawingAngle == 180)
					{
						drawingAngle = 179.8F;  //Add this to get the gradient effect when the angle is set to 180 & 270, otherwise the color is just filled 
					}
					else if (drawingAngle == 270)
					{
						drawingAngle = 270.1F;
					}

					// An empty color, or two equal colors, needs no gradient. The start color wins
					// when both are set.
					if (EndColor == Color.Empty || StartColor == Color.Empty || EndColor == StartColor)
					{
						// Is single color
						if (StartColor != Color.Empty)
						{
							color = StartColor;
						}
						else if (EndColor != Color.Empty)
						{
							color = EndColor;
						}
						// Only solid brushes are cached. Recoloring the cached one avoids
						// allocating a brush on every paint.
						if (CachedBrush != null && CachedBrush is SolidBrush)
						{
							((SolidBrush) CachedBrush).Color = color;
						}
						else
						{
							DisposeCachedBrush();
							CachedBrush = new SolidBrush(color);
						}

						brush = CachedBrush;
					}
					else if (gradientAngle >= 0)
					{
						// Gradient from StartColor to EndColor
						brush = new System.Drawing.Drawing2D.LinearGradientBrush(clientRectangle, StartColor, EndColor, drawingAngle);
						// Gradient brushes are created per call and disposed in the finally, so
						// the cached solid brush is released rather than kept alongside them.
						DisposeCachedBrush();
					}
					else
					{
						// Gradient from EndColor to StartColor
						brush = new System.Drawing.Drawing2D.LinearGradientBrush(clientRectangle, EndColor, StartColor, drawingAngle);
						DisposeCachedBrush();
					}		
				
					if (blendInCenter && brush != null && brush is System.Drawing.Drawing2D.LinearGradientBrush)//Modify gradient to transmit color smoothly from top to bottom to center (DE9082)
					{
						// Factor 0 gives the first gradient color and 1 the second. Factors 0, 1,
						// 0 at positions 0, 0.5, 1 put the first color at both edges and the
						// second fully at the middle.
						var blend = new System.Drawing.Drawing2D.Blend(3);
						blend.Factors[0] = 0.0F;
						blend.Factors[1] = 1.0F;
						blend.Factors[2] = 0.0F;
						blend.Positions[0] = 0.0F;
						blend.Positions[1] = 0.5F;
						blend.Positions[2] = 1.0F;

						((System.Drawing.Drawing2D.LinearGradientBrush) brush).Blend = blend;
					}
				}
				else
				{
					// This brush is never the cached one, so the finally disposes it.
					brush = new SolidBrush(color);
				}

				// Fill failures are logged and swallowed, so a paint handler calling this does not
				// throw.
				try
				{
					graphics.FillRectangle(brush, clientRectangle);
				}
				catch (Exception ex)
				{
					LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
				}
				finally
				{
					DisposeBackgroundBrush(brush);
				}
			}
		}

		/// <summary>
		/// The cached brush outlives the call and must not be disposed here, or the next
		/// single-color paint would use a disposed brush.
		/// </summary>
		static void DisposeBackgroundBrush(Brush brush)
		{
			if(brush != null && !ReferenceEquals(brush, CachedBrush))
			{
				brush.Dispose();
			}
		}

		static void DisposeCachedBrush()
		{
			if (CachedBrush != null)
			{
				CachedBrush.Dispose();
				// Cleared so the SolidBrush check never recolors a disposed brush.
				CachedBrush = null;
			}
		}

		/// <summary>
		/// Paints dialog form background
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		/// <param name="clientRectangle">Client rectangle</param>
		public static void PaintDialogFormBackground(Graphics graphics, Rectangle clientRectangle)
		{
			PaintControlBackground(graphics, clientRectangle, true, GRADIENT_ANGLE_DIALOG_FORM);
		}

		/// <summary>
		/// Takes a window capture and returns the associated Image
		/// </summary>
		/// <param name="handle">Window handle</param>
		/// <returns>Image</returns>
		public static Image CaptureWindow(IntPtr handle)
		{
			Image capture = null;
			// The window DC includes the non-client area, which matches the size taken from
			// GetWindowRect.
			IntPtr screenDC = Win32Api.GetWindowDC(handle);
			Win32Rectangle windowRect = new Win32Rectangle();
			Win32Api.GetWindowRect(handle, ref windowRect);
			int width = windowRect.Right - windowRect.Left, height = windowRect.Bottom - windowRect.Top;
			IntPtr memoryDC = Gdi32Api.CreateCompatibleDC(screenDC);
			try
			{
				IntPtr hBitmap = Gdi32Api.CreateCompatibleBitmap(screenDC, width, height), hOldBitmap;
				try
				{
					hOldBitmap = Gdi32Api.SelectObject(memoryDC, hBitmap);
					try
					{
						Gdi32Api.BitBlt(memoryDC, 0, 0, width, height, screenDC, 0, 0, 0x00cc0020);
					}
					finally
					{
						//restore the orignal DC
						Gdi32Api.SelectObject(memoryDC, hOldBitmap);						
					}
					//Take a copy of the bitmap because it will be destroyed in the finally.
					capture = System.Drawing.Image.FromHbitmap(hBitmap);
					
				}
				finally
				{
					Gdi32Api.DeleteObject(hBitmap);		
				}
			}
			finally
			{
				// Released in reverse order of acquisition. The window DC must be released with
				// the same handle it was obtained from.
				Gdi32Api.DeleteDC(memoryDC);
				Win32Api.ReleaseDC(handle, screenDC);
			}
			return capture;
		}

		/// <summary>
		/// Sets the tab stop positions in a list box. 
		/// This method works only if the list box has the tabstops and the UseTabStops style.
		/// </summary>
		/// <param name="listBox">List box for which the tabstop positions has to be set.</param>
		/// <param name="tabStops">Tabstop positions measured in dialog template units. 
		/// The dialog base units are computed from the height and the width of the current system font. 
		/// For more information on dialog base units, see the GetDialogBaseUnits function. 
		/// To use the list box's default tab stop positions, set this parameter to NULL.
		/// </param>
		public static bool SetListBoxTabStops(ListBox listBox, int[] tabStops)
		{
			return Win32Imports.SendMessageTabStops(listBox.Handle.ToInt32(),
				(int)ListBoxMessages.LB_SETTABSTOPS,
				tabStops == null ? 0 : tabStops.Length,
				tabStops) != 0;
		}

		/// <summary>
		/// Indicates whether the current mode is design-time or not.
		/// This is obtained by looking at the current executable name. If the executable name contains 'devenv.exe' string then design-mode is on else
		/// the normal runtime mode is on.
		/// </summary>
		public static Boolean IsDesignMode
		{
			get
			{
				// A case-insensitive substring test on the full executable path, so any path
				// containing that text counts as design mode.
				return Application.ExecutablePath.ToLower().IndexOf("devenv.exe") != -1;
			}
		}

		/// <summary>
		/// Gets the image list to be used.
		/// </summary>
		public static ImageList GlobalImageList
		{
			get
			{
				ImageList imageList = null;
				// The presentation service's list takes precedence. The static list is used only
				// without that service.
				if(ServiceManager.IsPresentationServiceAvailable)
				{
					imageList = ServiceManager.PresentationService.GetGlobalImageList();
				}
				else
				{
					object syncRoot = new object();
					if (globalImageList == null)
					{
						lock (syncRoot)
						{
							if (globalImageList == null)
							{
								globalImageList = new ImageList();
							}
						}
					}
					imageList = globalImageList;
				}
				return imageList;
			}
		}

		//Method to cascade the provided list of windows
		public static void CascadeWindows(System.Collections.Generic.IList<Form> forms)
		{
			if (forms.Count > 0)
			{
				IntPtr[] windowHandles = new IntPtr[forms.Count];
				// Walking backwards means forms[0] is brought to front last and ends on top, which
				// MDITILE_ZORDER then uses for the cascade order. Reading Handle creates the
				// window handle if it does not exist yet.
				for (var index = forms.Count - 1; index >= 0; index--)
				{
					windowHandles[index] = forms[index].Handle;
					forms[index].BringToFront();
				}

				Win32Imports.CascadeWindows(IntPtr.Zero,
					(uint)MDITileFlags.MDITILE_ZORDER,
					IntPtr.Zero,
					(uint)windowHandles.Length,
					windowHandles);
			}
		}

		//Method used for tiling horizontally the provided list of windows
		public static void TileWindowsHorizontal(System.Collections.Generic.IList<Form> forms)
		{
			if (forms.Count > 0)
			{
				IntPtr[] windowHandles = new IntPtr[forms.Count];
				// Forward order leaves the last form in the list on top before tiling.
				for (var index = 0; index < forms.Count; index++)
				{
					windowHandles[index] = forms[index].Handle;
					forms[index].BringToFront();
				}

				Win32Imports.TileWindows(IntPtr.Zero, (uint)MDITileFlags.MDITILE_HORIZONTAL, IntPtr.Zero,
					(uint)windowHandles.Length,
					windowHandles);
			}
		}

		//Method used for tiling vertically the provided list of windows
		public static void TileWindowsVertical(System.Collections.Generic.IList<Form> forms)
		{
			if (forms.Count > 0)
			{
				IntPtr[] windowHandles = new IntPtr[forms.Count];
				for (var index = 0; index < forms.Count; index++)
				{
					windowHandles[index] = forms[index].Handle;
					forms[index].BringToFront();
				}

				Win32Imports.TileWindows(IntPtr.Zero, (uint)MDITileFlags.MDITILE_VERTICAL,IntPtr.Zero,
					(uint)windowHandles.Length,
					windowHandles);
			}
		}

		/// <summary>
		/// Get the current count of GDI handles for this application.
		/// </summary>
		public static int GetGuiResourcesGDICount()
		{
			return GetGuiResources(System.Diagnostics.Process.GetCurrentProcess().Handle, GR_GDIOBJECTS);
		}

		/// <summary>
		/// Get the current count of USER object handles for this application.
		/// </summary>
		public static int GetGuiResourcesUserCount()
		{
			return GetGuiResources(System.Diagnostics.Process.GetCurrentProcess().Handle, GR_USEROBJECTS);
		}

		/// <summary>
		/// Sends a message to the main form to update the application status.
		/// </summary>
		/// <param name="message"></param>
		/// <remarks>
		/// Message of size zero (i.e. string.Empty) clears the current status message and no new message is set.
		/// </remarks>
		public static void PostMainApplicationStatusMessage(string message)
		{
			// Clearing the message is the same as setting it to empty but without any progress indicator (i.e. three dots animation).
			if(ServiceManager.IsPresentationServiceAvailable)
			{
				// Does nothing without the presentation service. An empty message clears the
				// status.
				Messaging.MessageHelper.SendOperationProgressTextChangedMessage(Messaging.OperationProgressType.Current, message);
			}
		}

		#region file icons
		public static Icon ExtractIconForFile(string fileName)
		{
			Icon icon = null;

			// Returns null when the file is missing or extraction fails. The caller owns and
			// disposes any icon returned.
			if (System.IO.File.Exists(fileName))
			{
				try
				{
					icon = Icon.ExtractAssociatedIcon(fileName);
				}
				catch (Exception)
				{
					// It is possible to get an exception from this call,
					// e.g. if the file being extracted has not yet been saved.
				}
			}
			return icon;
		}
		#endregion

		#region VBIndependent UIUtilities
		/// <summary>
		/// return control having control name
		/// </summary>
		public static T GetControl<T> (string name, Control parentControl) where T : Control
		{
			// A depth-first, pre-order search that returns the first control matching both the
			// type and the name, compared case-insensitively in the current culture. A name match
			// of the wrong type keeps searching its children.
			if (parentControl != null && parentControl is T && parentControl.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
			{
				return parentControl as T;
			}

			foreach (Control childControl in parentControl.Controls)
			{
				var searchedControl = GetControl<T>(name, childControl);

				if (searchedControl != null)
				{
					return searchedControl as T;
				}
			}
			return null;
		}
		#endregion VBIndependent UIUtilities
	}
}
