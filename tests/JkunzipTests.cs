/*
 * Runs the built jkunzip as a separate dotnet process, with its working folder set to an "out"
 * folder inside the test's temporary folder, and checks exit codes, printed text and what was
 * extracted. Archives are made with System.IO.Compression, so the program is tested against
 * archives it did not write. Each test builds an archive with makeArchive and passes it to run,
 * which gives back the exit code and the whole standard output and error text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Xunit;

// jkunzip run as its users run it: the built program, in a temporary folder it extracts into.
public class JkunzipTests : TempFolder
{
  /// <summary>
  /// A file entry holds "text of " plus its name, and a name ending in "/" gets an empty folder
  /// entry; for example, "a.txt" holds the 13 characters "text of a.txt".
  /// </summary>
  private string makeArchive(params string[] names)
  {
    string archive = Path.Combine(this.folder, "archive.zip");
    using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Create))
    {
      foreach (string name in names)
      {
        using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
          writer.Write(name.EndsWith("/") ? "" : "text of " + name);
      }
    }
    return archive;
  }

  private (int code, string output, string error) run(params string[] args)
  {
    // Extraction goes into folder/out, so an entry named "../x.txt" would land in the test's
    // folder itself.
    ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = Path.Combine(this.folder, "out"), RedirectStandardOutput = true, RedirectStandardError = true };
    Directory.CreateDirectory(start.WorkingDirectory);
    // The test project's copy of jkunzip's assembly is run through dotnet.
    start.ArgumentList.Add(typeof(jkunzip).Assembly.Location);
    foreach (string arg in args)
      start.ArgumentList.Add(arg);
    using (Process process = Process.Start(start))
    {
      // Both streams are read to the end before waiting, so ExitCode is only read after the
      // process has finished.
      string output = process.StandardOutput.ReadToEnd();
      string error = process.StandardError.ReadToEnd();
      process.WaitForExit();
      return (process.ExitCode, output, error);
    }
  }

  [Fact]
  public void extractWritesEachFileAndSkipsNamesOutside()
  {
    var result = this.run(this.makeArchive("a.txt", "d/e/b.txt", "../x.txt"));
    Assert.Equal(0, result.code);
    // The archive path is printed just as it was passed.
    Assert.StartsWith("Searching ZIP: " + Path.Combine(this.folder, "archive.zip"), result.output);
    Assert.Contains("\tUnzipping: a.txt\n\tUnzipping: d/e/b.txt\n\tSkipping: ../x.txt\n", result.output);
    Assert.Equal("text of d/e/b.txt", File.ReadAllText(Path.Combine(this.folder, "out", "d", "e", "b.txt")));
    Assert.False(File.Exists(Path.Combine(this.folder, "x.txt")));
  }

  [Fact]
  public void extractMakesFolderEntriesAndGoesOn()
  {
    var result = this.run(this.makeArchive("docs/", "docs/a.txt", "docs/sub/", "docs/sub/c.txt", "b.txt"));
    Assert.Equal("", result.error);
    Assert.Equal("text of docs/sub/c.txt", File.ReadAllText(Path.Combine(this.folder, "out", "docs", "sub", "c.txt")));
    Assert.Equal("text of b.txt", File.ReadAllText(Path.Combine(this.folder, "out", "b.txt")));
  }

  [Fact]
  public void listPrintsSizesAndNames()
  {
    var result = this.run("-v", this.makeArchive("a.txt"));
    // 13 is the length of "text of a.txt", the content makeArchive wrote for that entry.
    Assert.Contains("Length\t\tSize\t\tName\n------\t\t----\t\t----\n13\t\t", result.output);
    Assert.EndsWith("\t\ta.txt\n", result.output);
    // Listing with -v extracts nothing into the working folder.
    Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(this.folder, "out")));
  }

  [Fact]
  public void usageErrorExitsWithOne()
  {
    // No arguments at all and "-v" without an archive both count as a usage error.
    foreach (string[] args in new[] { new string[0], new[] { "-v" } })
    {
      var result = this.run(args);
      Assert.Equal(1, result.code);
      Assert.Contains("Usage: java jkunzip [-v] zipfile", result.output);
    }
  }

  [Fact]
  public void missingOrBrokenArchivePrintsItsError()
  {
    // The relative name is resolved against the "out" folder, where no such file exists.
    Assert.Contains("java.io.FileNotFoundException", this.run("missing.zip").error);
    string broken = Path.Combine(this.folder, "broken.zip");
    File.WriteAllText(broken, "no zip");
    // A file that isn't an archive is reported as java.io.IOException on standard error, both when
    // extracting and when listing.
    Assert.Contains("java.io.IOException", this.run(broken).error);
    Assert.Contains("java.io.IOException", this.run("-v", broken).error);
  }
}
