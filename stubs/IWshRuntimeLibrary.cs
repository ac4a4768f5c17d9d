// Stand-in for the Windows Script Host shell COM library (IWshRuntimeLibrary), which these
// machines lack. It has only the members SOLNERIX.FileSystem.Shortcut uses; Save writes the
// shortcut's properties as plain text to the shortcut's path.
using System.IO;

namespace IWshRuntimeLibrary
{
	public interface IWshShortcut
	{
		string TargetPath { get; set; }
		string Arguments { get; set; }
		string WorkingDirectory { get; set; }
		string Hotkey { get; set; }
		int WindowStyle { get; set; }
		string Description { get; set; }
		string IconLocation { get; set; }
		void Save();
	}

	public class WshShell
	{
		public object CreateShortcut(string pathLink)
		{
			return new WshShortcut(pathLink);
		}
	}

	internal class WshShortcut : IWshShortcut
	{
		private readonly string _FullName;

		public WshShortcut(string fullName)
		{
			_FullName = fullName;
		}

		public string TargetPath { get; set; }
		public string Arguments { get; set; }
		public string WorkingDirectory { get; set; }
		public string Hotkey { get; set; }
		public int WindowStyle { get; set; }
		public string Description { get; set; }
		public string IconLocation { get; set; }

		public void Save()
		{
			File.WriteAllLines(_FullName, new[]
			{
				"TargetPath=" + TargetPath,
				"Arguments=" + Arguments,
				"WorkingDirectory=" + WorkingDirectory,
				"Hotkey=" + Hotkey,
				"WindowStyle=" + WindowStyle,
				"Description=" + Description,
				"IconLocation=" + IconLocation,
			});
		}
	}
}
