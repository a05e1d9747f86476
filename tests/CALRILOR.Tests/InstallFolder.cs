/*
 * Makes a temporary install folder and points the registry value that ScheduleHelper reads for
 * guide.xml at it, so tests use their own guide file.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace CALRILOR.Tests
{
	/// <summary>
	/// A temporary install folder set as the registry's CALRILOR InstallDir until disposed.
	/// </summary>
	public class InstallFolder : IDisposable
	{
		public readonly string path = Path.Combine(Path.GetTempPath(), "calrilor-" + Guid.NewGuid());
		/// <summary>
		/// The value found before, put back on Dispose.
		/// </summary>
		private readonly object previous;

		public InstallFolder()
		{
			Directory.CreateDirectory(path);
			RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\devnz");
			previous = key.GetValue("CALRILOR InstallDir");
			key.SetValue("CALRILOR InstallDir", path);
			key.Flush();
		}

		public string guideFile
		{
			get { return Path.Combine(path, "guide.xml"); }
		}

		public void Dispose()
		{
			RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\devnz");
			// A null previous means no value existed, so it is removed.
			if (previous == null) key.DeleteValue("CALRILOR InstallDir", false);
			else key.SetValue("CALRILOR InstallDir", previous);
			key.Flush();
			// Removes the folder and any guide.xml written into it.
			Directory.Delete(path, true);
		}
	}
}
