/*
 * Static helpers that read a local text file line by line through a BufferedReader over a
 * FileReader. They can return all lines, the non-empty lines, the lines joined into one string,
 * the first N lines joined, a line count, or whether the file opens. Each reading method opens and
 * closes its own reader and keeps no fields, so calls may come in any order. An IOException gives
 * false, null or 0 instead of being thrown, so callers must test for those values.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;

public class ReadFile
{
  /// <summary>
  /// Returns true only if the file can be opened for reading.
  /// </summary>
  public static bool fileExists(string fileName)
  {
    try
    {
      // Opening the file and closing it straight away is the whole test; a missing file raises
      // FileNotFoundException, an IOException, so the method returns false.
      BufferedReader bufferedReader = new BufferedReader(new FileReader(fileName));
      bufferedReader.close();
    }
    catch (IOException ex)
    {
      return false;
    }
    return true;
  }

  public static java.util.Vector readFile(string fileName)
  {
    try
    {
      java.util.Vector vector = new java.util.Vector();
      BufferedReader bufferedReader = new BufferedReader(new FileReader(fileName));
      while (true)
      {
        // readLine drops line terminators and returns null at end of file, so an empty file gives
        // an empty Vector, not null.
        string line = bufferedReader.readLine();
        if (line == null)
          break;
        vector.addElement(line);
      }
      bufferedReader.close();
      return vector;
    }
    catch (IOException ex)
    {
      return null;
    }
  }

  public static string readFileToString(string fileName)
  {
    try
    {
      // Lines are joined with no separator, so lines "ab" and "cd" give "abcd"; an empty file
      // gives the empty string.
      string text = "";
      BufferedReader bufferedReader = new BufferedReader(new FileReader(fileName));
      while (true)
      {
        string line = bufferedReader.readLine();
        if (line != null)
          text += line;
        else
          break;
      }
      bufferedReader.close();
      return text;
    }
    catch (IOException ex)
    {
      return null;
    }
  }

  public static string readFileToString(string fileName, int numOfLines)
  {
    try
    {
      int lineNumber = 0;
      string text = "";
      BufferedReader bufferedReader = new BufferedReader(new FileReader(fileName));
      // The counter is incremented before the test, so numOfLines 3 runs the body for lineNumber
      // 1, 2 and 3.
      while (++lineNumber <= numOfLines)
      {
        string line = bufferedReader.readLine();
        // A file shorter than numOfLines ends the loop here, and numOfLines of 0 or less returns
        // the empty string.
        if (line != null)
          text += line;
        else
          break;
      }
      bufferedReader.close();
      return text;
    }
    catch (IOException ex)
    {
      return null;
    }
  }

  public static java.util.Vector readFileNoBlanks(string fileName)
  {
    try
    {
      java.util.Vector vector = new java.util.Vector();
      BufferedReader bufferedReader = new BufferedReader(new FileReader(fileName));
      while (true)
      {
        string line = bufferedReader.readLine();
        if (line == null)
          break;
        // Only lines of exactly zero length are dropped; a line of spaces is kept.
        if (!StringImpl.equals(line, ""))
          vector.addElement(line);
      }
      bufferedReader.close();
      return vector;
    }
    catch (IOException ex)
    {
      return null;
    }
  }

  public static int countFileLines(string fileName)
  {
    try
    {
      int lineCount = 0;
      BufferedReader bufferedReader = new BufferedReader(new FileReader(fileName));
      while (bufferedReader.readLine() != null)
        ++lineCount;
      bufferedReader.close();
      return lineCount;
    }
    catch (IOException ex)
    {
      // An unreadable file returns 0, the same count as an empty one.
      return 0;
    }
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
