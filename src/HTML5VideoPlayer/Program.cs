/*
 * Starts the main form unless another process from the same executable file is already running. In
 * that case it brings that process's main window forward and exits without opening a form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

namespace HTML5VideoPlayer
{
	static class Program
	{
		[DllImport("User32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
		[DllImport("User32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Process instance = RunningInstance();
			if (instance == null)
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new Form1());
			}
			else
			{
				HandleRunningInstance(instance);
			}
		}

		private static Process RunningInstance()
		{
			Process current = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcessesByName(current.ProcessName);

			foreach (Process process in processes)
			{
				if (process.Id != current.Id)
				{				
					// A matching executable path marks the same program copy. Forward slashes in
					// Location are turned into backslashes to match MainModule.FileName, and the
					// comparison is exact.
					if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName)
					{
						return process;
					}
				}
			}
			return null;
		}

		private static void HandleRunningInstance(Process instance)
		{
			// Shows the other instance's main window and brings it to the front; this process then
			// returns from Main.
			ShowWindowAsync(instance.MainWindowHandle, 9);
			ShowWindowAsync(instance.MainWindowHandle, 1);
			SetForegroundWindow(instance.MainWindowHandle);
		}
	}
}
