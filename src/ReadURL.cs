/*
 * Opens a URL for reading by storing a BufferedReader over its stream in the static field in.
 * openPage returns false when opening raises an IOException. Each successful call replaces the
 * reader the field held before.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.net;

public class ReadURL
{
  private static BufferedReader @in;

  public static bool openPage(string page)
  {
    try
    {
      ReadURL.@in = new BufferedReader(new InputStreamReader(new URL(page).openStream()));
    }
    catch (IOException ex)
    {
      return false;
    }
    return true;
  }

  [JavaFlags(4227076)]
  [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  public virtual object MemberwiseClone()
  {
    ObjectImpl.clone((object) this);
    return base.MemberwiseClone();
  }

  [JavaFlags(4227073)]
  public override string ToString()
  {
    return ObjectImpl.jloToString((object) this);
  }
}
