/*
 * Command-line unzip tool. The constructor parses arguments into an archive name and a listing
 * flag, printing usage and exiting when no archive is named. unzipIt then either lists the entries
 * or extracts them into the working folder. Extraction skips entries whose canonical path leaves
 * that folder, makes folders for folder entries, and builds missing parent folders before retrying
 * an output file. I/O failures print a stack trace and end that pass.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using java.util.zip;

public class jkunzip
{
  [JavaFlags(4)]
  public string zipFileName;
  [JavaFlags(4)]
  public bool showListingFlag;
  [JavaFlags(20)]
  public readonly int DATA_BLOCK_SIZE;

  public jkunzip(string[] args)
  {
    this.showListingFlag = false;
    this.DATA_BLOCK_SIZE = 2048;
    this.parseCommandLineArgs(args);
    if (this.zipFileName != null)
      return;
    java.lang.System.@out.println(this.getUsageString());
    java.lang.System.exit(1);
  }

  [JavaFlags(4)]
  public virtual void parseCommandLineArgs(string[] args)
  {
    // With two or more arguments, the second is always the archive and listing is turned on,
    // whatever the first is; any further arguments are ignored.
    switch (args.Length)
    {
      case 0:
        java.lang.System.@out.println(this.getUsageString());
        java.lang.System.exit(1);
        break;
      case 1:
        // A lone argument names the archive unless it is -v, which names none.
        if (!StringImpl.equals(args[0], "-v"))
        {
          this.zipFileName = args[0];
          break;
        }
        java.lang.System.@out.println(this.getUsageString());
        java.lang.System.exit(1);
        break;
      default:
        this.zipFileName = args[1];
        this.showListingFlag = true;
        break;
    }
  }

  [JavaFlags(4)]
  public virtual string getUsageString()
  {
    return "\nJKUNZIP ver 1.13\n\n"
      + "Usage: java jkunzip [-v] zipfile\n\n"
      + "where option includes:\n"
      + "-v\tList zip file contents\n";
  }

  [JavaFlags(4)]
  public virtual void listContents(string zipFileName)
  {
    try
    {
      ZipFile zipFile = new ZipFile(zipFileName);
      java.util.Enumeration entries = zipFile.entries();
      java.lang.System.@out.println("Length\t\tSize\t\tName");
      java.lang.System.@out.println("------\t\t----\t\t----");
      while (entries.hasMoreElements())
      {
        ZipEntry entry = (ZipEntry) entries.nextElement();
        // getSize is the uncompressed length and getCompressedSize the stored one; either prints
        // -1 when the archive does not record it.
        java.lang.System.@out.print(entry.getSize() + "\t\t");
        java.lang.System.@out.print(entry.getCompressedSize() + "\t\t");
        java.lang.System.@out.println(entry.getName());
      }
      zipFile.close();
    }
    catch (IOException ex)
    {
      ex.printStackTrace();
    }
  }

  public virtual void unzipIt()
  {
    java.lang.System.@out.println("Searching ZIP: " + this.zipFileName + "\n");
    if (this.showListingFlag)
      this.listContents(this.zipFileName);
    else
      this.extractFiles(this.zipFileName);
  }

  [JavaFlags(4)]
  public virtual void extractFiles(string theZipFileName)
  {
    try
    {
      ZipInputStream zipInputStream = new ZipInputStream(new FileInputStream(theZipFileName));
      ZipEntry nextEntry;
      while ((nextEntry = zipInputStream.getNextEntry()) != null)
      {
        string name = nextEntry.getName();
        // Names resolve against the working folder, so an entry such as ../x lands outside it and
        // is skipped.
        if (!jkunzip.isInsideWorkingDirectory(new File(name)))
        {
          java.lang.System.@out.println("\tSkipping: " + nextEntry);
          zipInputStream.closeEntry();
          continue;
        }
        // A folder entry only makes its folder.
        if (nextEntry.isDirectory())
        {
          new File(name).mkdirs();
          continue;
        }
        FileOutputStream fileOutputStream;
        try
        {
          // Opening fails with FileNotFoundException when the entry's parent folders are missing;
          // buildDirectory makes them, and the open is tried once more.
          fileOutputStream = new FileOutputStream(name);
        }
        catch (FileNotFoundException ex)
        {
          this.buildDirectory(name);
          fileOutputStream = new FileOutputStream(name);
        }
        BufferedOutputStream bufferedOutputStream = new BufferedOutputStream(fileOutputStream, this.DATA_BLOCK_SIZE);
        java.lang.System.@out.println("\tUnzipping: " + nextEntry);
        sbyte[] buffer = new sbyte[this.DATA_BLOCK_SIZE];
        int bytesRead;
        // read returns -1 at the end of the current entry, not of the archive, so each file gets
        // only its own bytes.
        while ((bytesRead = zipInputStream.read(buffer, 0, this.DATA_BLOCK_SIZE)) != -1)
          bufferedOutputStream.write(buffer, 0, bytesRead);
        bufferedOutputStream.flush();
        bufferedOutputStream.close();
      }
      zipInputStream.close();
    }
    catch (IOException ex)
    {
      ex.printStackTrace();
    }
  }

  [JavaThrownExceptions("1;java/io/IOException;")]
  [JavaFlags(4)]
  public virtual void buildDirectory(string entryName)
  {
    // Every token but the last is a folder: for a/b/c.txt, countTokens is 3, folderCount is 2, and
    // "a/b/" is created.
    java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(entryName, "/");
    int folderCount = stringTokenizer.countTokens() - 1;
    StringBuffer stringBuffer = new StringBuffer();
    for (int index = 0; index < folderCount; ++index)
      stringBuffer.append(stringTokenizer.nextToken() + "/");
    new File(stringBuffer.ToString()).mkdirs();
  }

  private static bool isInsideWorkingDirectory(File file)
  {
    string basePath = new File(".").getCanonicalPath();
    if (!basePath.EndsWith(File.separator))
      basePath = basePath + File.separator;
    return file.getCanonicalPath().StartsWith(basePath);
  }

  public static void main(string[] args)
  {
    new jkunzip(args).unzipIt();
    Utilities.cleanupAfterMainReturns();
  }

  [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  [JavaFlags(4227076)]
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
