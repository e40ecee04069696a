/*
 * Writes to one file through a single static buffered writer: call makePrinter to overwrite or
 * makePrinterAppend to append, then print or println, then close to flush.
 */
using System;
using java.io;

public class PrintFile
{
	private static java.io.PrintWriter outfile;
	public static void makePrinter(String fileName)
	{
		try
		{
			outfile = new java.io.PrintWriter(new BufferedWriter( new FileWriter(fileName)));
		}
		catch(java.io.IOException)
		{
		}
	}
	public static void makePrinterAppend(String fileName)
	{
		try
		{
			outfile = new java.io.PrintWriter(new BufferedWriter( new FileWriter(fileName, true)));
		}
		catch(java.io.IOException)
		{
		}
	}
	public static void println(String s)
	{
		outfile.println(s);
	}
	public static void print(String s)
	{
		outfile.print(s);
	}
	
	public static void close()
	{
		outfile.close();
	}


}
