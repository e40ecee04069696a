// Stand-in for the J# runtime library (vjslib): the java.io members that src/ calls,
// written on .NET's own classes.
using System.IO;
using System.Text;

namespace java.io
{
  public class IOException : System.Exception
  {
    public IOException(string message) : base(message) { }

    public void printStackTrace()
    {
      System.Console.Error.WriteLine(this.ToString());
    }

    // Runs a .NET call, turning what .NET throws when a file, stream or page can't be had
    // into java.io's exceptions, as callers catch them.
    internal static T wrap<T>(System.Func<T> call, bool opening = false)
    {
      try
      {
        return call();
      }
      catch (System.Exception e) when (e is System.IO.IOException || e is InvalidDataException
        || e is System.UnauthorizedAccessException || e is System.ArgumentException
        || e is System.NotSupportedException || e is System.Net.Http.HttpRequestException
        || e is System.OperationCanceledException)
      {
        throw opening ? new FileNotFoundException(e.Message) : new IOException(e.Message);
      }
    }
  }

  public class FileNotFoundException : IOException
  {
    public FileNotFoundException(string message) : base(message) { }
  }

  public class File
  {
    public static readonly string separator = Path.DirectorySeparatorChar.ToString();
    internal readonly string path;

    public File(string path)
    {
      this.path = path;
    }

    public string getCanonicalPath()
    {
      // Path.GetFullPath does not resolve symbolic links, unlike Java's getCanonicalPath, which
      // does; a trailing separator is trimmed.
      return IOException.wrap(() => Path.TrimEndingDirectorySeparator(Path.GetFullPath(this.path)));
    }

    public bool isFile()
    {
      return System.IO.File.Exists(this.path);
    }

    // Null where the path names no folder above it.
    public File getParentFile()
    {
      string parent = Path.GetDirectoryName(this.path);
      return string.IsNullOrEmpty(parent) ? null : new File(parent);
    }

    public bool mkdirs()
    {
      if (this.path.Length == 0 || Directory.Exists(this.path))
        return false;
      // A folder that can't be made throws IOException here, where Java's mkdirs returns false.
      return IOException.wrap(() => Directory.CreateDirectory(this.path)) != null;
    }

    internal static Stream open(string path, FileMode mode, FileAccess access)
    {
      return IOException.wrap<Stream>(() => new FileStream(path, mode, access), true);
    }
  }

  public class InputStream
  {
    internal Stream stream;

    public virtual int read(sbyte[] b, int off, int len)
    {
      int n = IOException.wrap(() => this.stream.Read((byte[]) (object) b, off, len));
      return n == 0 && len > 0 ? -1 : n;
    }

    public virtual void close()
    {
      this.stream.Dispose();
    }
  }

  public class FileInputStream : InputStream
  {
    public FileInputStream(string name)
    {
      this.stream = File.open(name, FileMode.Open, FileAccess.Read);
    }
  }

  public class BufferedInputStream : InputStream
  {
    public BufferedInputStream(InputStream @in)
    {
      this.stream = new BufferedStream(@in.stream);
    }
  }

  public class OutputStream
  {
    internal Stream stream;

    public virtual void write(sbyte[] b, int off, int len)
    {
      IOException.wrap(() => { this.stream.Write((byte[]) (object) b, off, len); return 0; });
    }

    public virtual void flush()
    {
      IOException.wrap(() => { this.stream.Flush(); return 0; });
    }

    public virtual void close()
    {
      IOException.wrap(() => { this.stream.Dispose(); return 0; });
    }
  }

  public class FileOutputStream : OutputStream
  {
    public FileOutputStream(string name)
    {
      this.stream = File.open(name, FileMode.Create, FileAccess.Write);
    }

    public FileOutputStream(File file) : this(file.path)
    {
    }
  }

  public class BufferedOutputStream : OutputStream
  {
    public BufferedOutputStream(OutputStream @out, int size)
    {
      this.stream = new BufferedStream(@out.stream, size);
    }
  }

  public class PrintStream
  {
    private readonly TextWriter writer;

    public PrintStream(TextWriter writer)
    {
      this.writer = writer;
    }

    public void println(string s)
    {
      // Always ends the line with \n, where Java's println writes the platform's line separator,
      // \r\n on Windows.
      this.writer.Write((s ?? "null") + "\n");
    }

    public void print(string s)
    {
      this.writer.Write(s ?? "null");
    }
  }

  public class Reader
  {
    internal TextReader reader;

    public void close()
    {
      this.reader.Dispose();
    }
  }

  public class FileReader : Reader
  {
    public FileReader(string fileName)
    {
      this.reader = new StreamReader(File.open(fileName, FileMode.Open, FileAccess.Read), Encoding.UTF8);
    }
  }

  public class InputStreamReader : Reader
  {
    public InputStreamReader(InputStream @in)
    {
      this.reader = new StreamReader(@in.stream, Encoding.UTF8);
    }
  }

  public class BufferedReader : Reader
  {
    public BufferedReader(Reader @in)
    {
      this.reader = @in.reader;
    }

    // Gives null at the end of the text.
    public string readLine()
    {
      return IOException.wrap(() => this.reader.ReadLine());
    }
  }

  public class Writer
  {
    internal TextWriter writer;
  }

  public class FileWriter : Writer
  {
    public FileWriter(string fileName) : this(fileName, false)
    {
    }

    public FileWriter(string fileName, bool append)
    {
      this.writer = new StreamWriter(File.open(fileName, append ? FileMode.Append : FileMode.Create, FileAccess.Write));
    }
  }

  public class BufferedWriter : Writer
  {
    public BufferedWriter(Writer @out)
    {
      this.writer = @out.writer;
    }
  }

  // Like Java's PrintWriter, it keeps write errors to itself.
  public class PrintWriter : Writer
  {
    public PrintWriter(Writer @out)
    {
      this.writer = @out.writer;
    }

    public void println(string s)
    {
      // As in PrintStream, \n stands in for Java's platform line separator.
      this.print((s ?? "null") + "\n");
    }

    public void print(string s)
    {
      try
      {
        this.writer.Write(s ?? "null");
      }
      catch (System.IO.IOException)
      {
      }
    }

    public void close()
    {
      try
      {
        this.writer.Dispose();
      }
      catch (System.IO.IOException)
      {
      }
    }
  }
}
