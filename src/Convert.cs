/*
 * Converts between strings, booleans, string arrays and java.util.Vector, calling ToString on each
 * Vector element.
 */
using System;

public class Convert
{
	public static bool stringToBoolean(String s)
	{
		bool a = false;
		// Only a case-insensitive "true" gives true; null or any other text gives false.
		if(String.Equals(s, "true", StringComparison.OrdinalIgnoreCase))
		{
			a = true;
		}
		return a;
	}
	public static String[] stringVectorToArray(java.util.Vector v)
	{
		String[] a = new String[v.size()];
		for(int i=0; i < v.size(); i++)
		{
			a[i] = v.elementAt(i).ToString();
		}
		return a;
	}
	public static java.util.Vector stringArrayToVector(String[] s)
	{
		java.util.Vector v = new java.util.Vector();
		for(int i=0;i<s.Length;i++)
		{
			v.addElement(s[i]);
		}
		return v;
	}
}
