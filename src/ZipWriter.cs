/*
 * Builds a zip archive in steps joined by static streams: makeZip opens the output, addElement
 * copies one file into a new entry, and close finishes the archive. addElement needs makeZip to
 * have run first, and the archive is complete only once close follows the last addElement. Paths
 * that are not regular files are passed over without an error.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.util.zip;

public class ZipWriter
{
  private static BufferedInputStream sourceStream;
  private static FileInputStream fis;
  private static ZipOutputStream targetStream;
  [JavaFlags(24)]
  public const int DATA_BLOCK_SIZE = 2048;

  [JavaThrownExceptions("1;java/lang/Exception;")]
  public static void makeZip(string archiveFileName)
  {
    ZipWriter.targetStream = new ZipOutputStream(new FileOutputStream(archiveFileName));
    // DEFLATED lets entries be written without knowing their size or CRC in advance.
    ZipWriter.targetStream.setMethod(ZipOutputStream.DEFLATED);
  }

  [JavaThrownExceptions("1;java/lang/Exception;")]
  public static void addElement(string elementName, string filePath)
  {
    if (!new File(filePath).isFile())
      return;
    ZipWriter.fis = new FileInputStream(filePath);
    ZipWriter.sourceStream = new BufferedInputStream(ZipWriter.fis);
    ZipWriter.targetStream.putNextEntry(new ZipEntry(elementName));
    sbyte[] buffer = new sbyte[ZipWriter.DATA_BLOCK_SIZE];
    int bytesRead;
    // Data moves in blocks of up to 2048 bytes; the last read returns the remainder, and -1 ends
    // the loop.
    while ((bytesRead = ZipWriter.sourceStream.read(buffer, 0, ZipWriter.DATA_BLOCK_SIZE)) != -1)
      ZipWriter.targetStream.write(buffer, 0, bytesRead);
    ZipWriter.targetStream.flush();
    ZipWriter.targetStream.closeEntry();
    ZipWriter.sourceStream.close();
  }

  [JavaThrownExceptions("1;java/lang/Exception;")]
  public static void close()
  {
    ZipWriter.targetStream.close();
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
