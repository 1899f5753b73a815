/*
 * Reads and writes string and integer values under HKEY_LOCAL_MACHINE at paths built from the
 * shared CMCCommonDefs registry roots. GetStr returns the given default when the key or value is
 * missing, and the setters create a missing key before writing. The static value names and the
 * sentinel default are what the form uses to find and change the server name.
 */
using CMCCommon;
using Microsoft.Win32;

namespace ClassroomChanger.Settings
{
	internal class Registry
	{
		public static string REG_TUTOR()
		{
			return CMCCommonDefs.GetTutorRegistryRoot() + "\\Settings";
		}

		public static string REG_STUDENT()
		{
			return CMCCommonDefs.GetStudentRegistryRoot() + "\\Settings";
		}

		public static string REG_CMC()
		{
			return CMCCommonDefs.GetSharedComponentsRegistryRoot() + "\\CMC";
		}

		public static string REG_ROUNDABOUT()
		{
			return CMCCommonDefs.GetSharedComponentsRegistryRoot() + "\\Study Server";
		}

		public static string GetStr(string a_Path, string a_Key, string a_DefaultValue)
		{
			RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(a_Path);
			if (key != null)
			{
				using (key)
					return key.GetValue(a_Key, a_DefaultValue) as string;
			}

			return a_DefaultValue;
		}

		public static string GetStr(string a_Path, string a_Key)
		{
			return GetStr(a_Path,a_Key,null);
		}

		public static void SetStr(string a_Path, string a_Key, string a_Value)
		{
			RegistryKey root = Microsoft.Win32.Registry.LocalMachine;
			// The key is opened writable; writing under HKEY_LOCAL_MACHINE usually needs
			// administrator rights, and a denial throws to the caller.
			RegistryKey key = root.OpenSubKey(a_Path, true);
			if (key == null)
			{
				key = root.CreateSubKey(a_Path);
			}

			if (key != null)
			{
				using (key)
					key.SetValue(a_Key, a_Value);
			}
		}

		public static void SetInt(string a_Path, string a_Key, int a_Value)
		{
			RegistryKey root = Microsoft.Win32.Registry.LocalMachine;
			RegistryKey key = root.OpenSubKey(a_Path, true);
			if (key == null)
			{
				key = root.CreateSubKey(a_Path);
			}

			if (key != null)
			{
				using (key)
					key.SetValue(a_Key, a_Value);
			}
		}

		public static string REG_STUDENT_SERVERNAME = "Server name";
		public static string REG_TUTOR_SERVERNAME = "Server";
		public static string REG_CMC_CONNECTBYNAME = "ConnectByName";
		public static string REG_ROUND_SERVERNAME = "ServerName";
		/// <summary>
		/// Passed as the default so callers can tell "no value" from any real name by comparing
		/// against it.
		/// </summary>
		public static string REG_XRD_INVALID_NAME = "NO_XRD_NAME_933567";
		
	}
}
