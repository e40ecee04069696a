// Writes a text file, reads it back, puts it in an archive and prints the archive's size.
PrintFile.makePrinter("example.txt");
PrintFile.println("name=example");
PrintFile.close();
System.Console.WriteLine("read back: " + ReadFile.readFileToString("example.txt"));
ZipWriter.makeZip("example.zip");
ZipWriter.addElement("example.txt", "example.txt");
ZipWriter.close();
System.Console.WriteLine("example.zip: " + Functions.displayFileSize(new System.IO.FileInfo("example.zip").Length, 2));
