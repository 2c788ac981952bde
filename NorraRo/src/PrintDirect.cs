/*
 * Declares bindings to the Windows spooler in winspool.drv so a program can send raw bytes to a
 * printer by name. The spooler call order is OpenPrinter to get a handle, then StartDocPrinter,
 * StartPagePrinter, WritePrinter, EndPagePrinter, EndDocPrinter and ClosePrinter, each taking that
 * handle. OpenPrinter and WritePrinter are public wrappers that widen the native int result to
 * long.
 */
using System;
using System.Runtime.InteropServices;

namespace NorraRo
{
	

/// <summary>
	/// PrintDirect printer class that will print string.
	/// Realize the direct printing
	/// </summary>
	public class PrintDirect
	{
		/// <summary>
		/// Every winspool method here returns long, so the managed result is always
		/// a 64-bit value; callers compare it against zero rather than against a Win32 BOOL.
		/// </summary>
		[DllImport("winspool.drv",EntryPoint="OpenPrinter",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
		private static extern int OpenPrinterNative(string pPrinterName,ref IntPtr phPrinter, int pDefault);
		
		/// <summary>
		/// Forwards to the native call; on return phPrinter holds the handle that every later call
		/// in this class expects.
		/// </summary>
		public static long OpenPrinter(string pPrinterName,ref IntPtr phPrinter, int pDefault)
		{
			return OpenPrinterNative(pPrinterName, ref phPrinter, pDefault);
		}
		
		/// <summary>
		/// Level tells the spooler which layout the DOCINFO structure passed by reference has.
		/// </summary>
		[DllImport("winspool.drv",EntryPoint="StartDocPrinter",CharSet=CharSet.Unicode,
			  CallingConvention=CallingConvention.StdCall)]
		public static extern long StartDocPrinter(IntPtr hPrinter,int Level, ref DOCINFO pDocInfo);
		
		[DllImport("winspool.drv",EntryPoint="StartPagePrinter",CharSet=CharSet.Unicode,ExactSpelling=true,
			   CallingConvention=CallingConvention.StdCall)]
		public static extern long StartPagePrinter(IntPtr hPrinter);
		
		/// <summary>
		/// CharSet.Ansi makes the marshaller convert data to single-byte ANSI before the call, so
		/// buf counts bytes and pcWritten reports how many the spooler took.
		/// </summary>
		[DllImport("winspool.drv",EntryPoint="WritePrinter",CharSet=CharSet.Ansi,ExactSpelling=true,
			   CallingConvention=CallingConvention.StdCall)]
		private static extern int WritePrinterNative(IntPtr hPrinter,string data, int buf,ref int pcWritten);
		
		public static long WritePrinter(IntPtr hPrinter,string data, int buf,ref int pcWritten)
		{
			return WritePrinterNative(hPrinter, data, buf, ref pcWritten);
		}
		
		[DllImport("winspool.drv",EntryPoint="EndPagePrinter",CharSet=CharSet.Unicode,ExactSpelling=true,
			   CallingConvention=CallingConvention.StdCall)]
		public static extern long EndPagePrinter(IntPtr hPrinter);
		
		[DllImport("winspool.drv",EntryPoint="EndDocPrinter",CharSet=CharSet.Unicode,ExactSpelling=true,
			   CallingConvention=CallingConvention.StdCall)]
		public static extern long EndDocPrinter(IntPtr hPrinter);
		
		[DllImport("winspool.drv",EntryPoint="ClosePrinter",CharSet=CharSet.Unicode,ExactSpelling=true,
			   CallingConvention=CallingConvention.StdCall)]
		public static extern long ClosePrinter(IntPtr hPrinter);



	}
}
