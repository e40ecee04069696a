/*
 * Static string helpers for dates, file paths, "field=value" configuration lines, file-size text
 * and word splitting. Path helpers take the separator as a parameter, and the configuration
 * helpers work on a java.util.Vector of "field=value" strings that setConfValue edits in place and
 * returns. Several helpers chain: getNameOnlyFromPath runs getNameFromPath then getNameOnly,
 * getDirFromPath builds on getPathOnly, and displayFileSize rounds through Math2.round.
 */
using System;

using java.util;

public class Functions
{
	public static String formatDate(long time)
	{
		String s = "";
		String t = "";
		String m = "";
		String sec = "";
		Date date = new Date();
		date.setTime(time);
		// Calendar.getInstance uses the default time zone, so the same time value can print
		// differently on another machine.
		Calendar cal = Calendar.getInstance();
		cal.setTime(date);
		if(cal.get(Calendar.HOUR_OF_DAY) < 10) t = "0";
		t += cal.get(Calendar.HOUR_OF_DAY);
		if(cal.get(Calendar.MINUTE) < 10) m = "0";
		m += cal.get(Calendar.MINUTE);
		if(cal.get(Calendar.SECOND) < 10) sec = "0";
		sec += cal.get(Calendar.SECOND);
		// Calendar months start at 0, hence the +1; only the time fields are zero-padded, so month
		// 3, day 5, 9:07:03 prints as 3/5/YYYY 09:07:03.
		s = ((cal.get(Calendar.MONTH) + 1)+"/"+cal.get(Calendar.DAY_OF_MONTH))+"/"+cal.get(Calendar.YEAR)+
				" "+t+":"+m+":"+sec;
		return s;
	}
	public static String formatDate(long time, bool useSpecialChars)
	{
		String s = "";
		String t = "";
		String m = "";
		String sec = "";
		Date date = new Date();
		date.setTime(time);
		Calendar cal = Calendar.getInstance();
		cal.setTime(date);
		if(cal.get(Calendar.HOUR_OF_DAY) < 10) t = "0";
		t += cal.get(Calendar.HOUR_OF_DAY);
		if(cal.get(Calendar.MINUTE) < 10) m = "0";
		m += cal.get(Calendar.MINUTE);
		if(cal.get(Calendar.SECOND) < 10) sec = "0";
		sec += cal.get(Calendar.SECOND);
		// True gives the same text as the one-argument overload; false uses dashes and underscores
		// so the result has no slash or colon, as in 3-5-YYYY 09_07_03.
		if(useSpecialChars)
		{
			s = ((cal.get(Calendar.MONTH) + 1)+"/"+cal.get(Calendar.DAY_OF_MONTH))+"/"+cal.get(Calendar.YEAR)+
				" "+t+":"+m+":"+sec;
		}
		else
		{
			s = ((cal.get(Calendar.MONTH) + 1)+"-"+cal.get(Calendar.DAY_OF_MONTH))+"-"+cal.get(Calendar.YEAR)+
				" "+t+"_"+m+"_"+sec;
		}
		return s;
	}
	public static String addSlash(String path, String pathSymbol)
	{
		// Only the last single character is compared; an empty path makes Substring throw
		// ArgumentOutOfRangeException.
		if(!String.Equals(path.Substring(path.Length - 1), pathSymbol))
		{
			return path+pathSymbol;
		}
		return path;
	}
	public static String stripSlash(String path, String pathSymbol)
	{
		if(String.Equals(path.Substring(path.Length - 1), pathSymbol))
		{
			return path.Substring(0, path.Length - 1);
		}
		return path;
	}
	/**
	 * right now it only strip slash from the left for 1 length length slash
	 */
	public static String stripSlashFromLeft(String path, String pathSymbol)
	{
		if(String.Equals(path.Substring(0, 1), pathSymbol))
		{
			return path.Substring(1);
		}
		return path;
	}
	public static String switchSlashes(String path, String fromSlash, String toSlash)
	{
		// Each pass replaces the first remaining match and searches again from the start, so every
		// occurrence gets replaced.
		while(path.IndexOf(fromSlash, StringComparison.Ordinal) > -1)
		{
			path = path.Substring(0, path.IndexOf(fromSlash, StringComparison.Ordinal)) +
						toSlash + path.Substring(path.IndexOf(fromSlash, StringComparison.Ordinal) +
						fromSlash.Length);
		}
		return path;
	}
	public static java.util.Vector setConfValue(java.util.Vector conf, String field, String value)
	{
		if(String.Equals(field, ""))
		{
			return conf;
		}
		bool exists = false;
		// Every entry whose field matches is overwritten, not just the first, and a new entry is
		// appended only when none matched.
		for(int i=0;i<conf.size();i++)
		{
			if(String.Equals(Functions.getConfField(conf.elementAt(i).ToString()), field))
			{
				conf.setElementAt(field+"="+value, i);
				exists = true;
			}
		}
		if(!exists)
		{
			conf.addElement(field+"="+value);
		}
		return conf;
	}
	public static String getConfField(String s)
	{
		// Splits at the first '=', so "a=b=c" has field "a"; a line without '=' gives an empty
		// field, which setConfValue never matches since it rejects empty field names.
		if(s.IndexOf("=", StringComparison.Ordinal) > -1)
		{
			return s.Substring(0, s.IndexOf("=", StringComparison.Ordinal));
		}
		return "";
	}
	public static String getConfValue(String s)
	{
		if(s.IndexOf("=", StringComparison.Ordinal) > -1)
		{
			// Everything after the first '=' is the value, so "a=b=c" gives "b=c".
			return s.Substring(s.IndexOf("=", StringComparison.Ordinal) + 1);
		}
		return "";
	}
	public static String getField(String s)
	{
		if(s.IndexOf("=", StringComparison.Ordinal) > -1)
		{
			return s.Substring(0, s.IndexOf("=", StringComparison.Ordinal));
		}
		return "";
	}
	public static String getValue(String s)
	{
		if(s.IndexOf("=", StringComparison.Ordinal) > -1)
		{
			return s.Substring(s.IndexOf("=", StringComparison.Ordinal) + 1);
		}
		return "";
	}
	public static String[] getNamesFromPaths(java.util.Vector fileNames, String pathSymbol)
	{
		String[] outString = new String[fileNames.size()];
		for(int i=0; i < fileNames.size(); i++)
		{
			String thisPath = fileNames.elementAt(i).ToString();
			if(thisPath.IndexOf(pathSymbol, StringComparison.Ordinal) > -1)
			{
				outString[i] = fileNames.elementAt(i).ToString().Substring(thisPath.LastIndexOf(pathSymbol, StringComparison.Ordinal)+1);
			}
			else
			{
				outString[i] = thisPath;
			}
		}
		return outString;
	}
	public static String getNameFromPath(String fileName, String pathSymbol)
	{
		String s = fileName;
		if(fileName.IndexOf(pathSymbol, StringComparison.Ordinal) > -1)
		{
			s = fileName.Substring(fileName.LastIndexOf(pathSymbol, StringComparison.Ordinal)+1);
		}
		return s;
	}
	public static String getNameOnly(String fileName)
	{
		String s = fileName;
		if(fileName.IndexOf(".", StringComparison.Ordinal) > -1)
		{
			// Cuts at the last dot, so "archive.tar.gz" gives "archive.tar", while getExtOnly
			// gives ".gz" with its dot.
			s = fileName.Substring(0, fileName.LastIndexOf(".", StringComparison.Ordinal));
		}
		return s;
	}
	public static String getPathOnly(String fileName, String pathSymbol)
	{
		String s = "";
		if(fileName.IndexOf(pathSymbol, StringComparison.Ordinal) > -1)
		{
			// Keeps the trailing separator: "/x/y/file.txt" gives "/x/y/"; a name with no
			// separator gives an empty string.
			s = fileName.Substring(0, fileName.LastIndexOf(pathSymbol, StringComparison.Ordinal)+1);
		}
		return s;
	}
	public static String getExtOnly(String fileName)
	{
		String s = "";
		if(fileName.IndexOf(".", StringComparison.Ordinal) > -1)
		{
			s = fileName.Substring(fileName.LastIndexOf(".", StringComparison.Ordinal));
		}
		return s;
	}
	public static String removeLastPath(String path, String pathSymbol)
	{
		if(path.LastIndexOf(pathSymbol, StringComparison.Ordinal) > -1)
		{
			// Drops the last separator and what follows: "a/b/c" gives "a/b", and "a/b/" also
			// gives "a/b".
			return path.Substring(0, path.LastIndexOf(pathSymbol, StringComparison.Ordinal));
		}
		return path;
	}
	public static String getNameOnlyFromPath(String fileName, String pathSymbol)
	{
		fileName = Functions.getNameFromPath(fileName, pathSymbol);
		fileName = Functions.getNameOnly(fileName);
		return fileName;
	}
	public static String getDirFromPath(String fileName, String pathSymbol)
	{
		fileName = Functions.getPathOnly(fileName, pathSymbol);
		// Trims the separator that getPathOnly leaves, then keeps the last segment:
		// "/x/y/file.txt" becomes "/x/y/", then "/x/y", then "y".
		if(fileName.LastIndexOf(pathSymbol, StringComparison.Ordinal) == fileName.Length-1)
		{
			fileName = fileName.Substring(0, fileName.Length-1);
		}
		return fileName.Substring(fileName.LastIndexOf(pathSymbol, StringComparison.Ordinal)+1);
	} 
	public static String getFileNameFormatted(String fileName, int maxChars, String pathSymbol)
	{
		String s = "";
		if(fileName.Length < maxChars)
		{
			return fileName;
		}
		// The length test is strict, so a name of exactly maxChars is shortened too; with maxChars
		// 10, "/home/user/docs/file.txt" keeps "s/file.txt", is cut to "/file.txt", and returns
		// ".../file.txt".
		String cut = fileName.Substring(fileName.Length-maxChars);
		if(cut.IndexOf(pathSymbol, StringComparison.Ordinal) > -1)
		{
			cut = cut.Substring(cut.IndexOf(pathSymbol, StringComparison.Ordinal));
		}
		s = "..."+cut;
		return s;
	}
	public static String addSeqNumber(String fileName, int num)
	{
		// The number goes before the last dot: ("report.txt", 2) gives "report2.txt", and
		// ("report", 2) gives "report2".
		if(fileName.IndexOf(".", StringComparison.Ordinal) > -1)
		{
			return fileName.Substring(0, fileName.LastIndexOf(".", StringComparison.Ordinal)) +
						num +	
						fileName.Substring(fileName.LastIndexOf(".", StringComparison.Ordinal));
		}
		else
		{
			return fileName + num;
		}
	}
	public static String displayFileSize(double bFileSize, int @decimal)
	{
		// Below 1024 the byte count prints unrounded; otherwise the largest unit that is at least
		// 1 is used, so 1536 gives 1.5 KB.
		if(bFileSize >= 1024)
		{
			double kb = bFileSize / 1024;
			double mb = kb / 1024;
			double gb = mb / 1024;
			if(gb >= 1)
			{
				return java.lang.Double.toString(Math2.round(gb, @decimal)) + " GB";
			}
			else if(mb >= 1)
			{
				return java.lang.Double.toString(Math2.round(mb, @decimal)) + " MB";
			}
			else
			{
				return java.lang.Double.toString(Math2.round(kb, @decimal)) + " KB";
			}
		}
		return java.lang.Double.toString(bFileSize) + " B";
	}
	public static bool containsSpecialChars(String s)
	{
		if( 
			s.IndexOf("|", StringComparison.Ordinal) > -1 || 
			s.IndexOf("\\", StringComparison.Ordinal) > -1 ||
			s.IndexOf("/", StringComparison.Ordinal) > -1 ||
			s.IndexOf(":", StringComparison.Ordinal) > -1 ||
			s.IndexOf("*", StringComparison.Ordinal) > -1 ||
			s.IndexOf("\"", StringComparison.Ordinal) > -1 ||
			s.IndexOf("?", StringComparison.Ordinal) > -1 ||
			s.IndexOf(">", StringComparison.Ordinal) > -1 ||
			s.IndexOf("<", StringComparison.Ordinal) > -1
		)		
		{
			return true;
		}
		return false;
	}
	public static java.util.Vector splitString(String line, String splitter)
	{
		java.util.Vector v = new java.util.Vector();
		// Empty pieces are kept: "a,,b" split on "," gives "a", "", "b"; a trailing splitter adds
		// a final "", and text without the splitter gives one element.
		while(line.IndexOf(splitter, StringComparison.Ordinal) > -1)
		{
			v.addElement(line.Substring(0, line.IndexOf(splitter, StringComparison.Ordinal)));
			line = line.Substring(line.IndexOf(splitter, StringComparison.Ordinal)+splitter.Length);
		}
		v.addElement(line);
		return v;
	}
	public static java.util.Vector getSeparateWords(java.util.Vector v)
	{
		java.util.Vector words = new java.util.Vector();
		for(int j=0; j < v.size(); j++)
		{
			String s = v.elementAt(j).ToString();
			s = s.Trim();
			// Words are taken from the end, so each line's words come out reversed: "one two" adds
			// "two" then "one"; trimming after each cut absorbs runs of spaces.
			while(s.IndexOf(" ", StringComparison.Ordinal) > -1)
			{
				words.addElement(s.Substring(s.LastIndexOf(" ", StringComparison.Ordinal) + 1));
				s = s.Substring(0, s.LastIndexOf(" ", StringComparison.Ordinal));
				s = s.Trim();
			}
			words.addElement(s);
		}
		return words;
	}
	public static String stripQuotes(String s)
	{
		// Leading and trailing quotes are stripped separately and need not match, so 'abc" becomes
		// abc.
		while(s.StartsWith("\"", StringComparison.Ordinal) ||
				s.StartsWith("'", StringComparison.Ordinal))
				{
					s = s.Substring(1);
				}
		while(s.EndsWith("\"", StringComparison.Ordinal) ||
				s.EndsWith("'", StringComparison.Ordinal))
				{
					s = s.Substring(0, s.Length - 1);
				}
		return s;
	}
	public static String[] mergeStringArrays(String[] a, String[] b)
	{
		String[] o = new String[a.Length + b.Length];
		int @in = 0;
		for(int i=0; i < a.Length; i++)
		{
			o[@in++] = a[i];
		}
		for(int i=0; i < b.Length; i++)
		{
			o[@in++] = b[i];
		}
		return o;
	}
}
