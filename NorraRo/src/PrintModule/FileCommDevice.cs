using System;  
using ComHandler = Common.ComHandler;

namespace PrintModule
{
	/// <summary>
	/// 打印机File类通讯接口 
	/// </summary>
	public class FileCommDevice
	{
		private ComHandler myComHandler;
		
		public FileCommDevice()
		{
			myComHandler=new ComHandler ();
		}
		
		/// <summary>
		///  init the comm 
		/// </summary>
		/// <param name="initBytes">Init Printer bytes </param>
		public void init(string strFilePath,byte[] initBytes)
		{
			// The path has to be assigned before Open, since Open works on the current port.
			myComHandler.Port=strFilePath ;
			myComHandler.Open(true );
			myComHandler.Write(initBytes);
			myComHandler.Flush ();
		}
		public void init(string strFilePath)
		{
			myComHandler.Port=strFilePath ;
			myComHandler.Open (true );
			myComHandler.Flush ();
		}
		public bool isOpen()
		{
			return myComHandler.IsOpen;
		}

		/// <summary>
		/// write bytes
		/// </summary>
		public void write(byte[] text)
		{
			myComHandler.Write(text);
		}

		/// <summary>
		/// write one byte
		/// </summary>
		public void write(byte text)
		{
			myComHandler.Write(new byte[]{text});
		}
		public void write(int text)
		{
			// Only the lowest byte of the int is written, as 300 becomes 44 on a little-endian
			// machine.
			myComHandler.Write (new byte[]{BitConverter.GetBytes(text)[0]});
		}

		/// <summary>
		/// write string
		/// </summary>
		public void write(string strText)
		{
			myComHandler.Write (strText);
		}
		 
		public void flush()
		{
			myComHandler.Flush();
		}
		/// <summary>
		/// The handler is never closed here, so isOpen keeps reporting the handler's own state
		/// after close.
		/// </summary>
		public void close()
		{
		}
	}
}
