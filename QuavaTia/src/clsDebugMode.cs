using System;
using Microsoft.Win32;

/// <summary>
/// Debug lines go into the server log only while the registry value DebugMode of the server's
/// key is 1.
/// </summary>
public static class clsDebugMode
{
	public static bool isDebugMode()
	{
		RegistryKey objKey = null;
		try
		{
			if (string.IsNullOrEmpty(QuavaTia.Config.g_strRegistryPath))
			{
				return false;
			}
			objKey = Registry.LocalMachine.OpenSubKey(QuavaTia.Config.g_strRegistryPath);
			return objKey != null && Convert.ToString(objKey.GetValue("DebugMode")) == "1";
		}
		catch (Exception)
		{
			return false;
		}
		finally
		{
			if (objKey != null)
			{
				objKey.Close();
			}
		}
	}
}
