/*
 * Adds, removes and tests a value in the current user's Run key. The value is named after the
 * application and holds the executable path, so Windows starts the program when that user logs on.
 * An empty name defaults to the running file name without its extension, and an empty path
 * defaults to the running executable's full path; the parameterless overloads pass empty strings
 * to get these defaults.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace QUAMERA
{
	/// <summary>
	/// Description résumée de QUAMERARegistry.
	/// </summary>
	public class QUAMERARegistryHKCU
	{
		public static RegistryKey getRootKey()
		{
			return Registry.CurrentUser;
		}

		public static void StartOnWindowsStart()
		{
			StartOnWindowsStart("","");
		}

		public static void DeleteStartOnWindowsStart()
		{
			DeleteStartOnWindowsStart("");
		}
		
		public static bool IsStartedOnWindowsStart()
		{
			return IsStartedOnWindowsStart("");
		}

		public static void StartOnWindowsStart(string ApplicationName,string ExePath)
		{	// Créer la clef qui démarre automatiquement l'application
			string AppName = ApplicationName;
			string ExeFile = ExePath;
			if(AppName == "")
				AppName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());
			if(ExeFile == "")
				ExeFile = QUAMERAFileNameFunctions.GetApplicationPathFileName();
			
			// Any existing entry is deleted first, so the value written next replaces it.
			if(IsStartedOnWindowsStart(ApplicationName))
				DeleteStartOnWindowsStart(ApplicationName);
			RegistryKey rkSubKey = getRootKey().CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
			if (rkSubKey != null)
				rkSubKey.SetValue(AppName,ExeFile);
		}
		
		public static void DeleteStartOnWindowsStart(string ApplicationName)
		{
			string AppName = ApplicationName;
			if(AppName == "")
				AppName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());
			
			// CreateSubKey creates the Run key when it is absent, and DeleteValue with false does
			// not throw for a missing value, so deleting an entry that does not exist does
			// nothing.
			RegistryKey rkSubKey = getRootKey().CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
			if (rkSubKey != null)
				rkSubKey.DeleteValue(AppName,false);
		}
		
		public static bool IsStartedOnWindowsStart(string ApplicationName)
		{
			string AppName = ApplicationName;
			if(AppName == "")
				AppName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());
			
			return (getRootKey().OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue(AppName) != null);
		}
	}
}
