/*
 * Checks the library's helpers for strings, paths, configuration lines, numbers, conversions and
 * the Crypt round trip, with fixed inputs and expected text and no files. The last test checks
 * that an object prints as Java does and that cloning a class that isn't Cloneable throws.
 */
using System;
using Xunit;

// The library's string, number and conversion jobs.
public class LibraryTests
{
  [Fact]
  public void formatDateGivesLocalTimeWithPaddedClock()
  {
    // The time is built from local wall-clock values, so formatDate, which renders local time,
    // gives the same text in any time zone.
    long time = new DateTimeOffset(new DateTime(2024, 3, 5, 7, 8, 9, DateTimeKind.Local)).ToUnixTimeMilliseconds();
    Assert.Equal("3/5/2024 07:08:09", Functions.formatDate(time));
    Assert.Equal("3/5/2024 07:08:09", Functions.formatDate(time, true));
    // Passing false swaps the separators to "-" in the date and "_" in the clock; the default
    // matches true.
    Assert.Equal("3-5-2024 07_08_09", Functions.formatDate(time, false));
  }

  [Fact]
  public void pathsAndFileNames()
  {
    Assert.Equal("a/b/", Functions.addSlash("a/b", "/"));
    Assert.Equal("a/b/", Functions.addSlash("a/b/", "/"));
    Assert.Equal("a/b", Functions.stripSlash("a/b/", "/"));
    Assert.Equal("a/b", Functions.stripSlashFromLeft("/a/b", "/"));
    Assert.Equal("a/b/c", Functions.switchSlashes("a\\b\\c", "\\", "/"));
    Assert.Equal("c.txt", Functions.getNameFromPath("a/b/c.txt", "/"));
    // A path with no separator comes back unchanged as its own name.
    Assert.Equal(new[] { "c.txt", "d" }, Functions.getNamesFromPaths(Convert.stringArrayToVector(new[] { "a/c.txt", "d" }), "/"));
    // Only the last extension is removed, and the folder part is kept.
    Assert.Equal("a/b.c", Functions.getNameOnly("a/b.c.txt"));
    Assert.Equal("a/b/", Functions.getPathOnly("a/b/c.txt", "/"));
    Assert.Equal("", Functions.getPathOnly("c.txt", "/"));
    Assert.Equal(".txt", Functions.getExtOnly("a/b.c.txt"));
    Assert.Equal("a/b", Functions.removeLastPath("a/b/c.txt", "/"));
    Assert.Equal("c", Functions.getNameOnlyFromPath("a/b/c.txt", "/"));
    Assert.Equal("b", Functions.getDirFromPath("a/b/c.txt", "/"));
    Assert.Equal("short", Functions.getFileNameFormatted("short", 10, "/"));
    // "a/long/path/file.txt" is longer than 10, so it is shortened to ".../" plus the file name;
    // the result is 12 characters, so the limit is not a hard cap.
    Assert.Equal(".../file.txt", Functions.getFileNameFormatted("a/long/path/file.txt", 10, "/"));
    Assert.Equal("log3.txt", Functions.addSeqNumber("log.txt", 3));
    // With no extension, the number is appended at the end.
    Assert.Equal("log3", Functions.addSeqNumber("log", 3));
  }

  [Fact]
  public void confLinesReplaceOrAdd()
  {
    java.util.Vector conf = Convert.stringArrayToVector(new[] { "name=old", "size=1" });
    // An existing field is replaced in place, and the value keeps its own "=" whole.
    Functions.setConfValue(conf, "name", "new=x");
    // A new field is appended at the end, and an empty field name (next line) changes nothing.
    Functions.setConfValue(conf, "path", "/tmp");
    Functions.setConfValue(conf, "", "ignored");
    Assert.Equal(new[] { "name=new=x", "size=1", "path=/tmp" }, Convert.stringVectorToArray(conf));
    Assert.Equal("name", Functions.getConfField("name=new=x"));
    Assert.Equal("new=x", Functions.getConfValue("name=new=x"));
    Assert.Equal("name", Functions.getField("name=new=x"));
    Assert.Equal("new=x", Functions.getValue("name=new=x"));
    // A line with no "=" gives an empty field and an empty value.
    Assert.Equal("", Functions.getConfField("no field"));
    Assert.Equal("", Functions.getValue("no field"));
  }

  [Fact]
  public void textSplitsWordsAndQuotes()
  {
    Assert.True(Functions.containsSpecialChars("a:b"));
    Assert.False(Functions.containsSpecialChars("a b.txt"));
    Assert.Equal(new[] { "a", "b", "c" }, Convert.stringVectorToArray(Functions.splitString("a::b::c", "::")));
    // The expected order lists each line's words last to first ("c", "b", "a") while keeping the
    // lines in order, and drops the extra spaces.
    Assert.Equal(new[] { "c", "b", "a", "d" }, Convert.stringVectorToArray(Functions.getSeparateWords(Convert.stringArrayToVector(new[] { " a b  c ", "d" }))));
    // The outer double quotes and then the single quotes are removed, and the inner apostrophe
    // stays.
    Assert.Equal("it's", Functions.stripQuotes("\"'it's'\""));
    Assert.Equal(new[] { "a", "b", "c" }, Functions.mergeStringArrays(new[] { "a" }, new[] { "b", "c" }));
  }

  [Fact]
  public void numbersRoundAndFormat()
  {
    // 500 is under 1024, so it stays in bytes and prints with Java's ".0".
    Assert.Equal("500.0 B", Functions.displayFileSize(500, 2));
    Assert.Equal("1.5 KB", Functions.displayFileSize(1536, 2));
    // 1.2355 MB rounded to 2 places gives 1.24.
    Assert.Equal("1.24 MB", Functions.displayFileSize(1.2355 * 1024 * 1024, 2));
    Assert.Equal("2.0 GB", Functions.displayFileSize(2.0 * 1024 * 1024 * 1024, 2));
    // With 0 places, 1.5 KB rounds up to 2.0.
    Assert.Equal("2.0 KB", Functions.displayFileSize(1536, 0));
    Assert.Equal(1.23, Math2.round(1.234, 2));
    // 1.2951 rounds to 1.30, which prints as the double 1.3; the negative value rounds the same
    // way.
    Assert.Equal(1.3, Math2.round(1.2951, 2));
    Assert.Equal(-1.3, Math2.round(-1.2951, 2));
    Assert.Equal(0.5, Math2.round(0.5, 3));
    Assert.Equal(0.0, Math2.round(0.0001, 2));
    Assert.Equal("1,234,567", Math2.formatInt(1234567));
    Assert.Equal("-123,456", Math2.formatInt(-123456));
    Assert.Equal("1,234,567.5", Math2.formatDouble(1234567.5));
    Assert.Equal("12.25", Math2.formatDouble(12.25));
    // 12345678.5 is at least 10^7, where Java's Double.toString would switch to an exponent, yet
    // formatDouble still gives grouped plain digits.
    Assert.Equal("12,345,678.5", Math2.formatDouble(12345678.5));
  }

  [Fact]
  public void conversions()
  {
    Assert.True(Convert.stringToBoolean("TRUE"));
    Assert.False(Convert.stringToBoolean("yes"));
    Assert.Equal(new[] { "a", "b" }, Convert.stringVectorToArray(Convert.stringArrayToVector(new[] { "a", "b" })));
  }

  [Fact]
  public void cryptHidesAndGivesBack()
  {
    string hidden = Crypt.encrypt("secret");
    // The hidden text grows by 11 characters for each character plus 10 more, so "secret" gives 6
    // * 11 + 10 = 76.
    Assert.Equal(6 * 11 + 10, hidden.Length);
    Assert.Equal("secret", Crypt.decrypt(hidden));
  }

  [Fact]
  public void objectsPrintAsJavaAndRefuseClone()
  {
    ReadFile reader = new ReadFile();
    // ToString follows Java: the class name, "@" and the hash code in lowercase hex.
    Assert.Matches("^ReadFile@[0-9a-f]+$", reader.ToString());
    // ReadFile is expected not to be Cloneable, so cloning throws CloneNotSupportedException.
    Assert.Throws<java.lang.CloneNotSupportedException>(() => reader.MemberwiseClone());
  }
}
