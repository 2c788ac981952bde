/*
 * A BasicPrinter implementation that captures printed text as a list of strings in memory instead
 * of sending it to a device. A caller calls beginLine, then printText any number of times, then
 * endLine, and each finished line is appended to Contents. reset empties the captured list. Image,
 * barcode, cut, drawer, close and test calls do nothing. All state is static, so every reference
 * to the singleton shares the same lines. The second class holds named byte sequences as public
 * static arrays, with a few instance getters.
 */
using System;
using System.Collections;
using System.Drawing.Printing;


namespace PrintModule
{
	public class ScreenPrinter : BasicPrinter
	{
		/// <summary>
		/// Built once when the class is initialised; the private constructor calls init, which
		/// creates the list.
		/// </summary>
		private static readonly ScreenPrinter instance = new ScreenPrinter();

		/// <summary>
		/// The Contents setter can replace this list or set it to null; the Instance getter then
		/// recreates an empty list through init.
		/// </summary>
		private static ArrayList m_Contents;

		public static ArrayList Contents
		{
			get{return m_Contents;}
			set{m_Contents = value;}
		}

		/// <summary>
		/// Holds the line in progress; beginLine empties it and printText appends to it.
		/// </summary>
		static public string lineText = "";

		private ScreenPrinter()
		{
			init();
		}

		public static ScreenPrinter Instance
		{
			get
			{
				// Runs on every access, so a list set to null through Contents is replaced before
				// the instance is returned.
				init();
				return instance;
			}
		}

		private static void init()
		{
			if( m_Contents== null )
			{
				m_Contents = new ArrayList();
			}
		}

		public override string getPrinterName()
		{
			return "SCREEN";
		}

		public override string getPrinterDescription()
		{
			// Returns null rather than text, so callers must allow for a missing description.
			return null;
		}

		public override void reset()
		{
			// Only the captured lines are removed; lineText keeps whatever was last built.
			m_Contents.Clear();
		}

		public override void printImage( string imagePath )
		{
		}

		public override void printBarCode( string sType, string sCode )
		{
		}

		public override void beginLine( int iTextSize)
		{
			lineText = "";
		}

		/// <summary>
		/// Size and style are ignored. For example, beginLine, printText("Total "),
		/// printText("5.00"), endLine adds "Total 5.00".
		/// </summary>
		public override void printText( int iSize, int iStyle, string sText )
		{
			lineText += sText;
		}

		public override void endLine()
		{
			// lineText is not cleared here, so a second endLine without beginLine adds the same
			// text again.
			m_Contents.Add(lineText);
		}

		private void Package_Printer(Object sender, PrintPageEventArgs e)
		{
		}

		public override void printCutPartial()
		{

		}

		public override void openDrawer()
		{
		}

		public override void close()
		{
		}

		public override void printTest()
		{
		}
	}

	/// <summary>
	/// The fields are public, static and not readonly, so any code can change an array or replace
	/// it, and every caller sees the change.
	/// </summary>
	public class EpsonPrinterCommpand
	{
		public static byte[] INIT				= { 0x1B, 0x40 };
		public static byte[] TRANSMIT_STATUS	= { 0x1D, 0x72, 0x02 };
		public static byte[] SELECT_PRINTER		= { 0x1B, 0x3D, 0x01 };  //Peripheral device select
		public static byte[] SELECT_DISPLAY		= { 0x1B, 0x3D, 0x02 };  //Peripheral device select
			
		public static byte[] HT			= {9};    
		public static byte[] LF			= {10};    
		public static byte[] FF			= {12};    
		public static byte[] CR			= {13};    
		public static byte[] STANDARD_MODE = {27,83};//only for EpsonEU050 (model K) 	
		public static byte[] PAGE_MODE	= {27,76};//only for EpsonEU050 (model K)
		public static byte[] CHAR_FONT_0  ={27,77,48};              
		public static byte[] CHAR_FONT_1  ={27,77,49};              
		public static byte[] CHAR_FONT_2  ={27,77,50};              
		public static byte[] CHAR_FONT_3  ={27,77,51};              
		public static byte[] BOLD_SET     ={27,69,1 };              
		public static byte[] BOLD_RESET   ={27,69,0 };
		public static byte[] REVERSED_SET ={29,66,1 };
		public static byte[] REVERSED_RESET={29,66,0 };
		public static byte[] SMOOTH_SET	  ={29,98,1 };
		public static byte[] SMOOTH_RESET ={29,98,0 };
		public static byte[] UNDERLINE_SET={27,45,1 };
		public static byte[] UNDERLINE_SETDOUBLE={27,45,2 };
		public static byte[] UNDERLINE_RESET={27,45,0 };	          
		public static byte[] LOAD_IMAGE ={28,0x71,1 };
		public static byte[] PRINT_LOADEDIMAGE={28,0x70,1 ,3 };	              
	                
		//Bar-code  print commond
		public static byte[] BAR_HEIGHT= {29,104,64 };  //Set Bar-code height
		public static byte[] BAR_POSITIONDOWN ={29,72,2 };
		public static byte[] BAR_HRIFONT1 ={29,102,1};   
		/// <summary>
		/// BAR_CODE00 through BAR_CODE05 hold the same three bytes.
		/// </summary>
		public static byte[] BAR_CODE00={29,107,2};   
		public static byte[] BAR_CODE01={29,107,2};   
		public static byte[] BAR_CODE02={29,107,2};   
		public static byte[] BAR_CODE03={29,107,2};   
		public static byte[] BAR_CODE04={29,107,2};   
		public static byte[] BAR_CODE05={29,107,2};   
		public static byte[] BAR_CODE06={29,107,5};     

		public static byte[] BAR_CODE43 = { 29,107,0x43 } ;
		public static byte[] BAR_CODE45 = { 29,107,0x45 };
		public static byte[] BAR_CODE49 = { 29,107,0x49 };
		
		//1-Byte	
		public static byte[] VISOR_HIDE_CURSOR = {31,67,0};
		public static byte[] VISOR_SHOW_CURSOR = {31,67,1};
		public static byte[] VISOR_HOME		   = {11};
		public static byte[] VISOR_CLEAR	   = {12};
		  
		//m-Byte 
		public static byte[] VISOR_SETTIME	= {31,84};
		public static byte[] VISOR_PRINTTIME= {31,85};
		
		//only for the Story
		public static byte[] VISOR_BLINK_SET     ={31,69,1 };
		public static byte[] VISOR_BLINK_RESET   ={31,69,0 };
		public static byte[] VISOR_REVERSED_SET  ={31,114,1};
		public static byte[] VISOR_REVERSED_RESET={31,114,0};  
		public static byte[] CODE_TABLE_00	={27,116,0};
		public static byte[] CODE_TABLE_01	={27,116,1};
		public static byte[] CODE_TABLE_02	={27,116,2};
		public static byte[] CODE_TABLE_03	={27,116,3};
		public static byte[] CODE_TABLE_13	={27,116,19};//only for the Story

		/// <summary>
		/// Holds only the two-byte prefix that CHAR_SIZE_0 to CHAR_SIZE_3 share; each of those adds
		/// a third byte.
		/// </summary>
		public static byte[] CHAR_SIZE_SET	={29,33};
		public static byte[] CHAR_SIZE_0	={29,33,0};
		public static byte[] CHAR_SIZE_1	={29,33,1};
		public static byte[] CHAR_SIZE_2	={29,33,48};
		public static byte[] CHAR_SIZE_3	={29,33,49};
		
		
		public byte[] getSize0()
		{
			// Returns the static array itself, not a copy, so writing into the result changes
			// CHAR_SIZE_0 for every caller.
			return CHAR_SIZE_0;
		}
		
		
		public byte[] getSize1()
		{
			return CHAR_SIZE_1;
		}
		public byte[] getSize2()
		{
			return CHAR_SIZE_2;
		}
		public byte[] getSize3()
		{
			return CHAR_SIZE_3;
		}

		public static byte[] OPEN_DRAWER = { 0x1B, 0x70, 0x00, 0x32, 0x06 };

		public byte[] getOpenDrawer()
		{
			return OPEN_DRAWER;
		}

		public static byte[] PARTIAL_CUT_1 = { 0x1B, 0x69 };
		public static byte[] PARTIAL_CUT_3 = { 0x1B, 0x6D };

		public byte[] getCutReceipt()
		{
			// Returns PARTIAL_CUT_1, not PARTIAL_CUT_3.
			return PARTIAL_CUT_1;
		}


	}

}
