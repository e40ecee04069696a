/*
 * Rounds doubles by editing their decimal text and adds comma thousands separators; rounding and
 * double formatting go through toPlainString so Java's exponent notation never reaches the digit
 * handling.
 */
using System;

public class Math2
{
	public static double round(double num, int decimals)
	{
		String str = Math2.toPlainString(num);
		// pos indexes the first dropped digit, which decides the rounding, and pos2 the last kept
		// digit.
		int pos = str.IndexOf(".", StringComparison.Ordinal)+decimals+1;
		// With no decimals the digit kept is the last one before the point.
		int pos2 = str.IndexOf(".", StringComparison.Ordinal)+decimals-(decimals == 0 ? 1 : 0);
		// Nothing is dropped when the digits run out: round(2.5, 3) returns 2.5.
		if(pos > str.Length-1)
		{
			return num;
		}
		String c = str.Substring(pos, 1);
		String d = str.Substring(pos2, 1);
		int cint = java.lang.Integer.parseInt(c);
		int dint = java.lang.Integer.parseInt(d);
		String @out = str.Substring(0, pos2);
		// round(2.345, 2) drops 5 and keeps 4, so "2.3" becomes "2.35"; negatives grow in
		// magnitude, -2.36 to one place giving -2.4.
		if(cint > 4)
		{
			if(dint == 9)
			{
				// A kept 9 cannot be bumped as text, so one step is added numerically: round(1.95,
				// 1) gives 1.9 + 0.1, and Math.Round clears binary noise to 2.0.
				double step = System.Math.Pow(10, -decimals);
				double truncated = java.lang.Double.parseDouble(String.Concat(@out, "9"));
				return System.Math.Round(num < 0 ? truncated - step : truncated + step, System.Math.Max(0, System.Math.Min(decimals, 15)));
			}
			@out = String.Concat(@out, ""+(dint+1));
		}
		else
		{
			@out = String.Concat(@out, ""+(dint));
		}
		double o = java.lang.Double.parseDouble(@out);
		return o;
	}
	
	public static String formatInt(int num)
	{
		String s = ""+num;
		String t = "";
		while(s.Length > 3)
		{
			t = ","+s.Substring(s.Length-3) + t;
			s = s.Substring(0, s.Length-3);
		}
		t = s+t;
		// Removes the comma after a minus sign: -123456 groups as "-,123,456" and becomes
		// "-123,456".
		if(String.Equals(t.Substring(0, 1), "-") &&
			String.Equals(t.Substring(1, 1), ","))
		{
			t = t.Substring(0, 1)+t.Substring(2);
		}
		return t;
	}
	public static String formatDouble(double num)
	{
		String s = Math2.toPlainString(num);
		String end = s.Substring(s.LastIndexOf(".", StringComparison.Ordinal));
		s = s.Substring(0, s.LastIndexOf(".", StringComparison.Ordinal));
		String t = "";
		while(s.Length > 3)
		{
			t = ","+s.Substring(s.Length-3) + t;
			s = s.Substring(0, s.Length-3);
		}
		t = s+t;
		if(String.Equals(t.Substring(0, 1), "-") &&
			String.Equals(t.Substring(1, 1), ","))
		{
			t = t.Substring(0, 1)+t.Substring(2);
		}
		return t+end;
	}
	// Java writes numbers under 10^-3 or from 10^7 up as "1.2345E7"; this writes their digits out in full.
	private static String toPlainString(double num)
	{
		String s = java.lang.Double.toString(num);
		int e = s.IndexOf("E", StringComparison.Ordinal);
		if(e < 0)
		{
			return s;
		}
		String sign = num < 0 ? "-" : "";
		String digits = s.Substring(sign.Length, e-sign.Length).Replace(".", "").TrimEnd('0');
		// 1.2345E7 gives digits 12345 and point 8, padded to 12345000.0; 1.5E-4 gives point -3, so
		// zeros are prefixed for 0.00015.
		int point = 1+java.lang.Integer.parseInt(s.Substring(e+1));
		if(point < 1)
		{
			digits = new String('0', 1-point)+digits;
			point = 1;
		}
		digits = digits.PadRight(point+1, '0');
		return sign+digits.Substring(0, point)+"."+digits.Substring(point);
	}
}
