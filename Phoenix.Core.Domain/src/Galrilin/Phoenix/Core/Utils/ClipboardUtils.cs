using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;

namespace Galrilin.Phoenix.Core.Utils
{
	public static class ClipboardUtils
	{
		#region Win32 Constants
		private const UInt32 CF_ENHMETAFILE = 14;
		#endregion Win32 Constants

		#region Win32 Functions
		[DllImport("user32.dll")]
		private static extern bool OpenClipboard(IntPtr hWndNewOwner);

		[DllImport("user32.dll")]
		private static extern bool EmptyClipboard();

		[DllImport("user32.dll")]
		private static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

		[DllImport("user32.dll")]
		private static extern bool CloseClipboard();

		[DllImport("gdi32.dll")]
		private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc,	IntPtr hNULL);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteEnhMetaFile(IntPtr hemf);

		#endregion Win32 Functions

		/// <summary>
		/// Places an enhanced meta file on the clipboard.
		/// </summary>
		/// <param name="hWnd">Handle of the parent window</param>
		/// <param name="mf">Metafile you want to place on the clipboard</param>
		/// <returns> true on success.</returns>
		public static bool CopyEmfToClipboard(IntPtr hWnd, Metafile mf)
		{
			bool bResult = false;
		
			// Get an Enhanced Metafile handle
			IntPtr hEmf = mf.GetHenhmetafile();
			if( !hEmf.Equals(new IntPtr(0)) )
			{
				// The SetClipboardData API needs a unique emf handle, thus make a copy.
				IntPtr hEmfClip = CopyEnhMetaFile( hEmf, new IntPtr(0) );
				if( !hEmfClip.Equals(new IntPtr(0)) )
				{
					// Open and empty the clipboard
					if( OpenClipboard(hWnd) && EmptyClipboard() ) 
					{
						// Success only when the clipboard accepts and returns this exact handle.
						// From then on the system owns hEmfClip.
						bResult = SetClipboardData( CF_ENHMETAFILE, hEmfClip ).Equals(hEmfClip);
				        CloseClipboard();
                    }
				}
				// We can dispose of our EMF since we made a copy for the clipboard
				DeleteEnhMetaFile(hEmf);
			}
			return bResult;
		}

		/// <summary>
		/// Places an enhanced meta file on the clipboard.
		/// </summary>
		/// <param name="hWnd">Handle of the parent window</param>
		/// <param name="metaFilePath">Path and file name of the metafile you want to place on the clipboard</param>
		/// <returns> true on success.</returns>
		public static bool CopyEmfToClipboard(IntPtr hWnd, string metaFilePath)
		{
			// A missing file raises ArgumentException rather than returning false.
			if (!File.Exists(metaFilePath))
			{
				throw new ArgumentException("Meta file does not exist: " + metaFilePath);
			}
			Metafile mf = new Metafile(metaFilePath);
			return CopyEmfToClipboard(hWnd, mf);
		}
			
	}
}
