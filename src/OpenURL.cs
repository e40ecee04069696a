/*
 * Reads default values of registry keys under HKEY_CLASSES_ROOT\http\shell\open; CreateSubKey
 * creates any missing key, and GetValue returns null when no default value exists.
 */
using System;

using Microsoft.Win32;

public class OpenURL
{

private String checkDefaultBrowser() /*throws Exception*/
{
	RegistryKey rk = Registry.ClassesRoot.CreateSubKey("http").CreateSubKey("shell").CreateSubKey("open").CreateSubKey("ddeexec").CreateSubKey("Application");
	return (String)rk.GetValue("");
}

private String getBrowserExecutablePath() /*throws Exception*/
{
	RegistryKey rk = Registry.ClassesRoot.CreateSubKey("http").CreateSubKey("shell").CreateSubKey("open").CreateSubKey("command");
	return (String)rk.GetValue("");
}


}
