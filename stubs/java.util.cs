// Stand-in for the J# runtime library (vjslib): the java.util members that src/ calls,
// written on .NET's own classes.
using System;
using System.Collections.Generic;

namespace java.util
{
  public class Vector
  {
    private readonly List<object> elements = new List<object>();

    public int size()
    {
      return this.elements.Count;
    }

    public object elementAt(int index)
    {
      return this.elements[index];
    }

    public void setElementAt(object obj, int index)
    {
      this.elements[index] = obj;
    }

    public void addElement(object obj)
    {
      this.elements.Add(obj);
    }
  }

  public class Date
  {
    internal long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

    public void setTime(long time)
    {
      this.time = time;
    }
  }

  // The local time of the date set; MONTH counts from 0, as in Java.
  public class Calendar
  {
    public const int YEAR = 1;
    public const int MONTH = 2;
    public const int DAY_OF_MONTH = 5;
    public const int HOUR_OF_DAY = 11;
    public const int MINUTE = 12;
    public const int SECOND = 13;
    private DateTime local = DateTime.Now;

    public static Calendar getInstance()
    {
      return new Calendar();
    }

    public void setTime(Date date)
    {
      this.local = DateTimeOffset.FromUnixTimeMilliseconds(date.time).LocalDateTime;
    }

    public int get(int field)
    {
      switch (field)
      {
        case YEAR: return this.local.Year;
        case MONTH: return this.local.Month - 1;
        case DAY_OF_MONTH: return this.local.Day;
        case HOUR_OF_DAY: return this.local.Hour;
        case MINUTE: return this.local.Minute;
        case SECOND: return this.local.Second;
        // Any other field throws here, while Java's Calendar answers every field it defines.
        default: throw new ArgumentException("field " + field);
      }
    }
  }

  public interface Enumeration
  {
    bool hasMoreElements();

    object nextElement();
  }

  public class StringTokenizer
  {
    private readonly Queue<string> tokens;

    public StringTokenizer(string str, string delim)
    {
      this.tokens = new Queue<string>(str.Split(delim.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
    }

    public int countTokens()
    {
      return this.tokens.Count;
    }

    public string nextToken()
    {
      // An empty queue throws InvalidOperationException, where Java throws NoSuchElementException.
      return this.tokens.Dequeue();
    }
  }
}
