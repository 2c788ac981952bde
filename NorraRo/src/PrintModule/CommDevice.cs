using System;
using ComHandler = Common.ComHandler;




namespace PrintModule
{
    /// <summary>
    /// Summary description for CommDevice.
    /// </summary>
    public class CommDevice
	{
		private ComHandler m_CommPorts;
		/// <summary>
		/// Construtor
		/// </summary>
		public CommDevice()
		{
            m_CommPorts = new ComHandler();
            
		}

		/// <summary>
		/// Open a port and prepaire it to listen when something comes
		/// on. 
		/// </summary>
        /// <param name="strPort"></param>
        public void init(string strPort)
        {
            // The port settings must be set before Open, because they are fixed at 9600 baud with
            // 8 data bits, no parity and 1 stop bit.
            m_CommPorts.Port = strPort;
            m_CommPorts.BaudRate = 9600;
            m_CommPorts.DataBit = 8;
            m_CommPorts.BufferSize = 4096;
            m_CommPorts.Parity = ComHandler.DataParity.Parity_None;
            m_CommPorts.StopBit = ComHandler.DataStopBit.StopBit_1;

            m_CommPorts.Open();
            // Clearing the input buffer discards any bytes received before the port was opened.
            m_CommPorts.ClearInputBuffer();

        }

        /// <summary>
        /// return true if it is open, otherwise return false.
        /// </summary>
        /// <returns></returns>
        public bool isOpen()
            {
                return m_CommPorts.IsOpen;
            }

        #region methods

        public void write(byte[] text)
        {

            // Writing to a closed port is silently dropped.
            if (m_CommPorts != null && m_CommPorts.IsOpen)
            {
                m_CommPorts.Write(text);
            }
        
        }


        public void write(String strText)
        {
            // In ASCII encoding, each character outside 0 to 127 becomes '?'. Call transString
            // instead to use the printer's character mapping.
            write(System.Text.Encoding.ASCII.GetBytes(strText));
        }

		public void flush()
        {
            if (m_CommPorts != null)
                m_CommPorts.Flush(); 
            
           
        }
		/// <summary>
		/// Close the port, this should always be called before you close your
		/// application, 
		/// </summary>
		public void close()
		{
			if (m_CommPorts != null)
                m_CommPorts.Close();  
        
            
		}
		
     
        /// <summary>
        /// convert instring to byte 
        /// </summary>
        /// <param name="sCad"></param>
        /// <returns></returns>
        public byte[] transString(String sCad)
        {
            if (sCad == null)
                return null;

            // The output has one byte per character, so the result is the same length as the
            // string.
            byte[] sTarget = new byte[sCad.Length];
            for (int i = 0; i < sCad.Length; i++)
            {

                // ToCharArray copies the whole string on every pass of the loop, so this work
                // grows with the square of the length.
                sTarget[i] = transChar(sCad.ToCharArray()[i]);

            }
            return sTarget;
        }

           /// <summary>
        /// convert a character to byte 
        /// </summary>
        /// <param name="sChar"></param>
        /// <returns></returns>
        public byte transChar(char sChar)
        {
            // Characters from 0 to 127 pass through unchanged. Only the characters listed below
            // are remapped, and any other character becomes 0x3F.
            if (sChar >= 0 && sChar < 128)
                return (byte)sChar;
            switch (sChar)
            {
                case 'á':   // minú a con acento

                    return 0x60;
                case 'é':   // minú e  con acento

                    return 0x7E;
                case 'í':   // minú i  con acento

                    return 0x5F;
                case 'Ñ':

                    return 0x5B;
                case 'Á':

                    return 0x41;
                case 'É':

                    return 0x45;
                case 'Í':

                    return 0x49;
                case 'Ó':

                    return 0x4F;
                case 'Ú':

                    return 0x55;
                case 'Ü':

                    return 0x66;
                case 'ó':   // minú o  con acento

                    return 0x5E;

                case 'ú':   // minú u  con acento

                    return 0x5D;
                case 'ü':

                    return 0x7f;
                case 'ñ':

                    return 0x5c;

                case '¿':

                    return 0x58;
                case '€':
                    return 0x12;
                case '¡':
                    return 0x53;

                default:
                    return 0x3F;// '?' for unmapped characters
                
            }
        }
        #endregion

    }
}
