// Stand-in for the J# runtime library (vjslib): the java.lang members that src/ calls,
// written on .NET's own classes.
using System.Globalization;

namespace java.lang
{
  public class System
  {
    public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.Out);

    public static void exit(int status)
    {
      global::System.Console.Out.Flush();
      global::System.Environment.Exit(status);
    }
  }

  // Java's marker interface: ObjectImpl.clone clones only a class that implements it.
  public interface Cloneable
  {
  }

  public class CloneNotSupportedException : global::System.Exception
  {
    public CloneNotSupportedException(string message) : base(message) { }
  }

  public class StringBuffer
  {
    private readonly global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();

    public StringBuffer append(string s)
    {
      this.text.Append(s ?? "null");
      return this;
    }

    public override string ToString()
    {
      return this.text.ToString();
    }
  }

  public class Double
  {
    // Java's text: plain decimals from 10^-3 up to 10^7 ("500.0", "0.001"), else "1.23456789E7".
    public static string toString(double d)
    {
      if (double.IsNaN(d))
        return "NaN";
      if (double.IsInfinity(d))
        return d > 0 ? "Infinity" : "-Infinity";
      string sign = d < 0 || (d == 0 && double.IsNegative(d)) ? "-" : "";
      double a = global::System.Math.Abs(d);
      if (a == 0)
        return sign + "0.0";
      // The shortest round-trip digits; .NET writes them without an exponent in Java's plain range.
      string r = a.ToString("R", CultureInfo.InvariantCulture);
      if (a >= 1e-3 && a < 1e7)
        return sign + (r.IndexOf('.') < 0 ? r + ".0" : r);
      // Else as 0.DIGITS times 10 to the power point.
      int point = 0;
      int e = r.IndexOf('E');
      if (e >= 0)
      {
        point = int.Parse(r.Substring(e + 1), CultureInfo.InvariantCulture);
        r = r.Substring(0, e);
      }
      int dot = r.IndexOf('.');
      point += dot < 0 ? r.Length : dot;
      string digits = r.Replace(".", "");
      string trimmed = digits.TrimStart('0');
      point -= digits.Length - trimmed.Length;
      digits = trimmed.TrimEnd('0');
      string fraction = digits.Length > 1 ? digits.Substring(1) : "0";
      return sign + digits[0] + "." + fraction + "E" + (point - 1).ToString(CultureInfo.InvariantCulture);
    }

    public static double parseDouble(string s)
    {
      return double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }
  }

  public class Integer
  {
    public static int parseInt(string s)
    {
      return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
    }
  }

  public class Math
  {
    public static double random()
    {
      return global::System.Random.Shared.NextDouble();
    }
  }
}
