/*
 * On uninstall, after the base uninstall runs, this queries every user profile through WMI and
 * deletes a fixed log file under each profile's roaming application data folder.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Management;


namespace Galrilin.Phoenix.Core.Installer
{
	[RunInstaller(true)]
	public class PhoenixInstaller : System.Configuration.Install.Installer
	{
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);

			ManagementObjectSearcher searcher = new ManagementObjectSearcher(
				"SELECT * FROM Win32_UserProfile");
			foreach (ManagementObject envVar in searcher.Get())
			{
				string pathString =
					Path.Combine(envVar["LocalPath"].ToString(), @"AppData\Roaming\Northwind\Phoenix\Logs\phoenix.log");

				if (File.Exists(pathString))
				{
					// A failed delete is written to the console and shown in a message box, and
					// the loop then moves on to the next profile.
					try
					{
						File.Delete(pathString);
					}
					catch (System.Exception e)
					{
						System.Console.WriteLine(e);
						System.Windows.Forms.MessageBox.Show(@"The installer can't remove the log file: " + pathString);
					}
				}
			}
		}
	}
}
