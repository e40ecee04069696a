// Stand-in for the J# runtime library (vjslib): the java.util.zip members that src/ calls,
// written on .NET's System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace java.util.zip
{
  public class ZipEntry
  {
    private readonly string name;
    internal long size = -1;
    internal long csize = -1;

    public ZipEntry(string name)
    {
      this.name = name;
    }

    internal ZipEntry(ZipArchiveEntry entry) : this(entry.FullName)
    {
      this.size = entry.Length;
      this.csize = entry.CompressedLength;
    }

    public string getName()
    {
      return this.name;
    }

    public long getSize()
    {
      return this.size;
    }

    public long getCompressedSize()
    {
      return this.csize;
    }

    public bool isDirectory()
    {
      return this.name.EndsWith("/");
    }

    public override string ToString()
    {
      return this.name;
    }
  }

  // Reads the archive's central directory when made; the entries keep archive order.
  public class ZipFile
  {
    private readonly List<ZipEntry> list = new List<ZipEntry>();

    public ZipFile(string name)
    {
      using (Stream file = java.io.File.open(name, FileMode.Open, FileAccess.Read))
      using (ZipArchive archive = java.io.IOException.wrap(() => new ZipArchive(file, ZipArchiveMode.Read)))
      {
        foreach (ZipArchiveEntry entry in archive.Entries)
          this.list.Add(new ZipEntry(entry));
      }
    }

    // The file was already let go once its directory was read.
    public void close()
    {
    }

    public java.util.Enumeration entries()
    {
      return new Entries(this.list.GetEnumerator());
    }

    public ZipEntry getEntry(string name)
    {
      return this.list.Find(entry => entry.getName() == name);
    }

    private class Entries : java.util.Enumeration
    {
      private List<ZipEntry>.Enumerator rest;
      private bool more;

      public Entries(List<ZipEntry>.Enumerator rest)
      {
        this.rest = rest;
        this.more = this.rest.MoveNext();
      }

      public bool hasMoreElements()
      {
        return this.more;
      }

      public object nextElement()
      {
        ZipEntry entry = this.rest.Current;
        this.more = this.rest.MoveNext();
        return entry;
      }
    }
  }

  // Gives the entries in archive order; read gives -1 at the end of the current entry.
  public class ZipInputStream : java.io.InputStream
  {
    private readonly ZipArchive archive;
    private int next;

    public ZipInputStream(java.io.InputStream @in)
    {
      // ZipArchive reads the central directory, so every entry's sizes are known at once; Java's
      // ZipInputStream reads local headers in order and may give -1 sizes.
      this.archive = java.io.IOException.wrap(() => new ZipArchive(@in.stream, ZipArchiveMode.Read));
    }

    public ZipEntry getNextEntry()
    {
      this.closeEntry();
      if (this.next == this.archive.Entries.Count)
        return null;
      ZipArchiveEntry entry = this.archive.Entries[this.next++];
      this.stream = java.io.IOException.wrap(() => entry.Open());
      return new ZipEntry(entry);
    }

    public void closeEntry()
    {
      this.stream?.Dispose();
      this.stream = null;
    }

    public override void close()
    {
      this.closeEntry();
      this.archive.Dispose();
    }
  }

  // Writes a standard archive; DEFLATED deflates the entries, method 0 stores them.
  public class ZipOutputStream : java.io.OutputStream
  {
    public const int DEFLATED = 8;
    private readonly ZipArchive archive;
    private int method = DEFLATED;

    public ZipOutputStream(java.io.OutputStream @out)
    {
      this.archive = new ZipArchive(@out.stream, ZipArchiveMode.Create);
    }

    public void setMethod(int method)
    {
      this.method = method;
    }

    public void putNextEntry(ZipEntry e)
    {
      this.closeEntry();
      // Method 0 only turns compression off: Java throws when a STORED entry lacks its size and
      // CRC, and it rejects a repeated name; neither is checked here.
      this.stream = this.archive.CreateEntry(e.getName(), this.method == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal).Open();
    }

    public void closeEntry()
    {
      this.stream?.Dispose();
      this.stream = null;
    }

    public override void close()
    {
      this.closeEntry();
      java.io.IOException.wrap(() => { this.archive.Dispose(); return 0; });
    }
  }
}
