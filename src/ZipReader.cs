/*
 * Extracts the entries of a zip archive into a target folder. readZip walks entries in stream
 * order through a ZipInputStream kept in static fields, and looks up each entry's size in a
 * ZipFile opened on the same archive. Entries resolving outside the folder are skipped, folder
 * entries only make folders, and file entries are written after their parent folders exist. The
 * stream stays open afterwards, so close needs readZip to have run first.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.util.zip;

public class ZipReader
{
  private static FileInputStream fis;
  private static ZipInputStream zip;

  [JavaThrownExceptions("1;java/lang/Exception;")]
  public static void readZip(string fileName, string targetDir)
  {
    ZipReader.fis = new FileInputStream(fileName);
    ZipReader.zip = new ZipInputStream(ZipReader.fis);
    ZipFile zipFile = new ZipFile(fileName);
    while (true)
    {
      ZipEntry nextEntry = ZipReader.zip.getNextEntry();
      if (nextEntry == null)
        break;
      string name = nextEntry.getName();
      File file = new File(targetDir + File.separator + name);
      // Entries whose canonical path falls outside targetDir are skipped, including names with "..".
      if (!ZipReader.isInsideDirectory(file, targetDir))
      {
        ZipReader.zip.closeEntry();
        continue;
      }
      // A folder entry only makes its folder.
      if (nextEntry.isDirectory())
      {
        file.mkdirs();
        continue;
      }
      // The size comes from the ZipFile, because an entry read from the stream may not report its
      // size before its data is read.
      int length = (int) zipFile.getEntry(name).getSize();
      sbyte[] buffer = new sbyte[length];
      // A single read may return fewer than length bytes, so reading goes on until the entry ends.
      int bytesRead = 0, n;
      while (bytesRead < length && (n = ZipReader.zip.read(buffer, bytesRead, length - bytesRead)) != -1)
        bytesRead += n;
      // Parent folders are made here for files whose folder has no entry of its own in the
      // archive.
      file.getParentFile().mkdirs();
      FileOutputStream fileOutputStream = new FileOutputStream(file);
      fileOutputStream.write(buffer, 0, bytesRead);
      fileOutputStream.close();
      ZipReader.zip.closeEntry();
    }
    zipFile.close();
  }

  private static bool isInsideDirectory(File file, string targetDir)
  {
    string basePath = new File(targetDir).getCanonicalPath();
    // The trailing separator stops a sibling such as out2 from passing the prefix test for out.
    if (!basePath.EndsWith(File.separator))
      basePath = basePath + File.separator;
    return file.getCanonicalPath().StartsWith(basePath);
  }

  [JavaThrownExceptions("1;java/lang/Exception;")]
  public static void close()
  {
    ZipReader.zip.close();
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
