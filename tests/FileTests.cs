/*
 * Checks the library's file, page and archive helpers against real files in a fresh temporary
 * folder. xUnit builds a new instance for each test, so every test gets its own folder from
 * TempFolder, and disposing that instance deletes the folder and everything in it. The tests write
 * files with PrintFile, read them back with ReadFile, probe a local HTTP server and file: URLs
 * with ReadURL.openPage, and check archives from ZipWriter with both System.IO.Compression and
 * ZipReader. Paths stay inside the folder, so the tests leave nothing behind.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

// A temporary folder for each test.
public class TempFolder : IDisposable
{
  /// <summary>
  /// The "jkunzip" prefix goes on a uniquely named folder, so tests running at once never share
  /// files.
  /// </summary>
  protected readonly string folder = Directory.CreateTempSubdirectory("jkunzip").FullName;

  public void Dispose()
  {
    Directory.Delete(this.folder, true);
  }
}

// The library's jobs on files, pages and archives.
public class FileTests : TempFolder
{
  private string path(string name)
  {
    return Path.Combine(this.folder, name);
  }

  [Fact]
  public void printFileWritesAndAppends()
  {
    PrintFile.makePrinter(this.path("out.txt"));
    PrintFile.print("a");
    PrintFile.println("b");
    PrintFile.close();
    PrintFile.makePrinterAppend(this.path("out.txt"));
    PrintFile.println("c");
    PrintFile.close();
    // print and println add to the same line, and makePrinterAppend keeps what is already there,
    // so the file holds "ab\n" followed by "c\n".
    Assert.Equal("ab\nc\n", File.ReadAllText(this.path("out.txt")));
  }

  [Fact]
  public void readFileReadsLinesAndAnswersMissingFiles()
  {
    // The trailing newline makes no fifth line: the lines are "one", an empty one, two spaces and
    // "four".
    File.WriteAllText(this.path("in.txt"), "one\n\n  \nfour\n");
    Assert.True(ReadFile.fileExists(this.path("in.txt")));
    Assert.Equal(new[] { "one", "", "  ", "four" }, Convert.stringVectorToArray(ReadFile.readFile(this.path("in.txt"))));
    // The expected text is the lines joined with nothing between them: "one" + "" + "  " + "four".
    Assert.Equal("one  four", ReadFile.readFileToString(this.path("in.txt")));
    // With a count of 2, only "one" and the empty line are read, giving "one"; a count of 0 gives
    // the empty string.
    Assert.Equal("one", ReadFile.readFileToString(this.path("in.txt"), 2));
    Assert.Equal("", ReadFile.readFileToString(this.path("in.txt"), 0));
    // Only the empty line is dropped; the line of two spaces counts as not blank.
    Assert.Equal(new[] { "one", "  ", "four" }, Convert.stringVectorToArray(ReadFile.readFileNoBlanks(this.path("in.txt"))));
    Assert.Equal(4, ReadFile.countFileLines(this.path("in.txt")));
    // Each reader above was closed, so the file can be opened alone.
    new FileStream(this.path("in.txt"), FileMode.Open, FileAccess.Read, FileShare.None).Dispose();

    // A path that doesn't exist and a path naming a folder get the same answers: false, null from
    // every reader and 0 lines.
    foreach (string missing in new[] { this.path("missing.txt"), this.folder })
    {
      Assert.False(ReadFile.fileExists(missing));
      Assert.Null(ReadFile.readFile(missing));
      Assert.Null(ReadFile.readFileToString(missing));
      Assert.Null(ReadFile.readFileToString(missing, 1));
      Assert.Null(ReadFile.readFileNoBlanks(missing));
      Assert.Equal(0, ReadFile.countFileLines(missing));
    }
  }

  [Fact]
  public void openPageAnswersWhetherThePageOpens()
  {
    // Port 0 lets the system pick a free port; the listener is stopped again so HttpListener can
    // take that port.
    TcpListener free = new TcpListener(IPAddress.Loopback, 0);
    free.Start();
    int port = ((IPEndPoint) free.LocalEndpoint).Port;
    free.Stop();
    using (HttpListener server = new HttpListener())
    {
      // HttpListener only accepts a prefix that ends in "/".
      server.Prefixes.Add("http://127.0.0.1:" + port + "/");
      server.Start();
      // The background loop answers 200 for "/" and 404 for any other path, so openPage must treat
      // a status that isn't success as failure.
      Task.Run(() =>
      {
        while (server.IsListening)
        {
          HttpListenerContext context = server.GetContext();
          context.Response.StatusCode = context.Request.Url.AbsolutePath == "/" ? 200 : 404;
          context.Response.Close();
        }
      });
      Assert.True(ReadURL.openPage("http://127.0.0.1:" + port + "/"));
      Assert.False(ReadURL.openPage("http://127.0.0.1:" + port + "/missing"));
    }
    // The server is disposed by now, so the connection is refused and openPage must answer false
    // rather than throw.
    Assert.False(ReadURL.openPage("http://127.0.0.1:" + port + "/"));
    File.WriteAllText(this.path("page.html"), "<p>");
    // Uri.AbsoluteUri turns the local path into a file: URL.
    Assert.True(ReadURL.openPage(new Uri(this.path("page.html")).AbsoluteUri));
    Assert.False(ReadURL.openPage(new Uri(this.path("missing.html")).AbsoluteUri));
    // Text with no scheme and a scheme other than http, https or file both give false.
    Assert.False(ReadURL.openPage("no address"));
    Assert.False(ReadURL.openPage("gopher://example/"));
  }

  [Fact]
  public void zipWriterWritesAnArchiveOthersRead()
  {
    File.WriteAllText(this.path("a.txt"), "alpha");
    ZipWriter.makeZip(this.path("w.zip"));
    ZipWriter.addElement("dir/a.txt", this.path("a.txt"));
    // A folder given as the source adds no entry, which is why only one entry is expected.
    ZipWriter.addElement("skipped", this.folder);
    ZipWriter.close();
    using (ZipArchive zip = ZipFile.OpenRead(this.path("w.zip")))
    {
      Assert.Single(zip.Entries);
      using (StreamReader reader = new StreamReader(zip.GetEntry("dir/a.txt").Open()))
        Assert.Equal("alpha", reader.ReadToEnd());
    }
  }

  [Fact]
  public void readZipExtractsWholeFilesIntoTargetDir()
  {
    // One MiB of seeded random data, so a partial or truncated copy during extraction shows up as
    // a byte mismatch.
    byte[] big = new byte[1 << 20];
    new Random(1).NextBytes(big);
    File.WriteAllBytes(this.path("big.bin"), big);
    File.WriteAllText(this.path("small.txt"), "small");
    ZipWriter.makeZip(this.path("r.zip"));
    ZipWriter.addElement("small.txt", this.path("small.txt"));
    ZipWriter.addElement("big.bin", this.path("big.bin"));
    // This name points one level above the target folder, at this.path("outside.txt"), which must
    // not be written.
    ZipWriter.addElement("../outside.txt", this.path("small.txt"));
    ZipWriter.addElement("sub/small.txt", this.path("small.txt"));
    ZipWriter.close();
    // A folder entry is added through ZipArchive in Update mode after ZipWriter has closed the
    // archive.
    using (ZipArchive zip = ZipFile.Open(this.path("r.zip"), ZipArchiveMode.Update))
      zip.CreateEntry("empty/");
    string target = Directory.CreateDirectory(this.path("target")).FullName;
    ZipReader.readZip(this.path("r.zip"), target);
    ZipReader.close();
    Assert.Equal("small", File.ReadAllText(Path.Combine(target, "small.txt")));
    Assert.Equal(big, File.ReadAllBytes(Path.Combine(target, "big.bin")));
    Assert.Equal("small", File.ReadAllText(Path.Combine(target, "sub", "small.txt")));
    Assert.True(Directory.Exists(Path.Combine(target, "empty")));
    // Only small.txt and big.bin sit at the top of the target: "sub" and "empty" are folders, and
    // "../outside.txt" lands nowhere.
    Assert.Equal(2, Directory.GetFiles(target).Length);
    Assert.False(File.Exists(this.path("outside.txt")));
  }
}
