// Stand-in for the J# runtime library (vjslib): the com.ms.vjsharp members that src/ calls,
// written on .NET's own classes.
namespace com.ms.vjsharp.cor
{
  // Marks the Java modifiers of a member; nothing reads it here.
  public class JavaFlagsAttribute : System.Attribute
  {
    public JavaFlagsAttribute(int flags) { }
  }

  // Records the checked exceptions a method declares; nothing reads it here.
  public class JavaThrownExceptionsAttribute : System.Attribute
  {
    public JavaThrownExceptionsAttribute(string exceptions) { }
  }
}

namespace com.ms.vjsharp.lang
{
  public class ObjectImpl
  {
    // Java's Object.clone check: only a class marked java.lang.Cloneable may be cloned.
    public static void clone(object o)
    {
      if (!(o is java.lang.Cloneable))
        throw new java.lang.CloneNotSupportedException(o.GetType().FullName);
    }

    // Java's Object.toString: class name, "@", hash code in hex.
    public static string jloToString(object o)
    {
      return o.GetType().FullName + "@" + o.GetHashCode().ToString("x");
    }
  }

  public class StringImpl
  {
    // Java's String.equals: true only for another string with the same characters.
    public static bool equals(string s, object o)
    {
      return o is string other && string.Equals(s, other, System.StringComparison.Ordinal);
    }
  }
}

namespace com.ms.vjsharp.util
{
  public class Utilities
  {
    public static void cleanupAfterMainReturns()
    {
      System.Console.Out.Flush();
    }
  }
}
