/*
 * Stores and reads registry values under SOFTWARE in the current-user or local-machine hive,
 * either in a subkey named by the caller or in a subkey named after the running application's file
 * name without its extension. The typed loaders call the object loader and return the given
 * default when it yields null or the value cannot be converted. Each method catches all exceptions
 * and reports failure through its return value instead of throwing.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace QUAMERA
{	
	public class QUAMERARegistryFunctions
	{
		public static RegistryKey getRootKey()
		{
			return Registry.LocalMachine;
		}
		
		public static string loadValueFromHKCU(string subkey,string key,string defaut)
		{
			RegistryKey rk=null;
			try
			{
				rk = Registry.CurrentUser.OpenSubKey("SOFTWARE");
				RegistryKey rkSub = rk.OpenSubKey(subkey);
				if(rkSub == null)
					return defaut;
				return rkSub.GetValue(key).ToString();
			}
			catch
			{
				return null;
			}
			finally
			{
				if(rk != null)
					rk.Close();
			}
		}
		
		public static bool saveValueToHKCU(string subkey,string key,string value)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE",true);
				// CreateSubKey opens the subkey if it already exists, so a second save overwrites
				// the value rather than failing.
				RegistryKey rkSubkey = rk.CreateSubKey(subkey);
				rkSubkey.SetValue(key,value);
				rk.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		public static void deleteSubkeyFromHKCU(string subkey)
		{
			try
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE",true);
				// DeleteSubKey throws when the subkey is missing or has child subkeys; the catch
				// ignores both cases, so such a subkey stays in place.
				rk.DeleteSubKey(subkey);
				rk.Close();
			}
			catch{/* continue */}
		}
		
		public static bool saveValueToHKCUApplication(string key,Object value)
		{
			try
			{
				// The subkey name is the running file name with its extension removed, the same
				// name the other Application methods here compute.
				string appName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());
				RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE",true);
				RegistryKey rkSubkey = rk.CreateSubKey(appName);
				rkSubkey.SetValue(key,value);
				rk.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		public static Object loadValueFromHKCUApplication(string key)
		{
			RegistryKey rk=null;
			try
			{
				string appName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());
				rk = Registry.CurrentUser.OpenSubKey("SOFTWARE");
				RegistryKey rkSub = rk.OpenSubKey(appName);
				// A missing application subkey gives null, which the typed overloads turn into
				// their default.
				if(rkSub == null)
					return null;
				return rkSub.GetValue(key);
			}
			catch
			{
				return null;
			}
			finally
			{
				if(rk != null)
					rk.Close();
			}
		}
		
		public static bool loadValueFromHKCUApplication(string key,bool defaut)
		{
			try
			{
				Object o = loadValueFromHKCUApplication(key);
				if(o == null)
					return defaut;
				// Convert.ToBoolean accepts the text True or False in any letter case, and
				// numbers, where nonzero means true; other text throws and the default is
				// returned.
				return Convert.ToBoolean(o);
			}
			catch
			{
				// conversion non valide, on retourne la valeur par défaut
				return defaut;
			}
		}
		
		public static string loadValueFromHKCUApplication(string key,string defaut)
		{
			try
			{
				Object o = loadValueFromHKCUApplication(key);
				if(o == null)
					return defaut;
				return o.ToString();
			}
			catch
			{
				// conversion non valide, on retourne la valeur par défaut
				return defaut;
			}
		}
		
		public static int loadValueFromHKCUApplication(string key,int defaut)
		{
			try
			{
				Object o = loadValueFromHKCUApplication(key);
				if(o == null)
					return defaut;
				// This is an unboxing cast, so it succeeds only for a value read back as an int,
				// such as a DWORD; a string like "5" throws InvalidCastException and the default
				// is returned.
				return (int)o;
			}
			catch
			{
				// conversion non valide, on retourne la valeur par défaut
				return defaut;
			}
		}
		
		
		public static bool saveValueToHKLMApplication(string key,Object value)
		{
			try
			{
				string appName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());
				// Opening SOFTWARE for writing under LocalMachine needs write access to that hive;
				// without it the exception is caught and false is returned.
				RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE",true);
				RegistryKey rkSubkey = rk.CreateSubKey(appName);
				rkSubkey.SetValue(key,value);
				rk.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		public static Object loadValueFromHKLMApplication(string key)
		{
			RegistryKey rk=null;
			try
			{
				string appName = QUAMERAFileNameFunctions.DeleteFileExt(QUAMERAFileNameFunctions.GetApplicationName());
				rk = Registry.LocalMachine.OpenSubKey("SOFTWARE");
				RegistryKey rkSub = rk.OpenSubKey(appName);
				if(rkSub == null)
					return null;
				return rkSub.GetValue(key);
			}
			catch
			{
				return null;
			}
			finally
			{
				if(rk != null)
					rk.Close();
			}
		}
	}
}
