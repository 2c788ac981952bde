/*
 * Builds FS-separated (ASCII 28) text messages for card transactions, settlement records and batch
 * header and close records. A caller fills the public fields (amounts, card data, CardType,
 * OperateMode, flags) and then calls setTransCode. setTransCode picks the class and code, and
 * marks the fields present by OR-ing tag bytes into BitMap through setEntryMode, initData and
 * newBitMap. It builds TableFields with setTableFields and stores GetTranStr or SettlementStr
 * output in EDCString. setTransCode resets BitMap only for BatchHead, so bits set by earlier calls
 * on the same instance stay set.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VXNCOMLib;

namespace WelroRel
{
	public class ElectronicDataCapture
	{
		public string EDCString;
		/// <summary>
		/// Field separator between message parts; it is also trimmed from both ends of TableFields.
		/// </summary>
		public string FS = Convert.ToChar(28).ToString();
		public string TS = Convert.ToChar(27).ToString();
	
		public string TransClass;
		public string MID;
		public string TID;
		public string BitMap;
		public string BitMap2;
		public string TransCode;
		public string TransAmount = "";
		public string Track2;
		public string PAN;
		public string ExpDate;
		public string SBDate;
		public string ProdCode;
		public string TipAmount = "";
		public string ServerID = "001";
		public string TicketNum;
		public string TableFields = "";
		public string ArrivalDate;
		public string ProgInd;
		public string FolioNum;
		public string RoomRate;
		public string CheckoutDate;
		public string BatRecNum = "1";
		public string ApprovalCode;
		public string BatTranCount;
		public string BatTranAmount;
		public string ChargeType = "92";
		public string EntryMode;
		public string PinCap = "";
		public string CondCode = "";
		public string FirstAmount = "";
		/// <summary>
		/// Each tag is four characters whose bytes are 0x40 plus one bit from 0x20 down to 0x01, so
		/// BitMap holds 24 flags and every byte stays printable; for example '`' is 0x40|0x20 and
		/// 'A' is 0x40|0x01.
		/// </summary>
		public string tagTransAmount = "`@@@";
		public string tagTrack2 = "P@@@";
		public string tagPAN = "H@@@";
		public string tagExpDate = "D@@@";
		public string tagSBDate = "B@@@";
		public string tagProdCode = "A@@@";
		public string tagTipAmount = "@`@@";
		public string tagServerID = "@P@@";
		public string tagTicketNum = "@H@@";
		public string tagArrivalDate = "@D@@";
		public string tagProgInd = "@B@@";
		public string tagFolioNum = "@A@@";
		public string tagRoomRate = "@@`@";
		public string tagCheckoutDate = "@@P@";
		public string tagTableFields = "@@H@";
		public string tagApprovalCode = "@@D@";
		public string tagBatRecNum = "@@B@";
		public string tagBatTranCount = "@@A@";
		public string tagBatTranAmount = "@@@`";
		public string tagChargeType = "@@@P";
		public string tagEntryMode = "@@@H";
		public string tagPinCap = "@@@D";
		public string tagCondCode = "@@@B";
		public string tagBit32 = "@@@A";
		/// <summary>
		/// Unlike the other tags this one has no 0x40 base and is OR-ed into BitMap2, which starts
		/// as four zero bytes; only its second byte carries a bit (0x08).
		/// </summary>
		public string tagAvsCkeck = Convert.ToChar(0).ToString() + Convert.ToChar(8).ToString() + Convert.ToChar(0).ToString() + Convert.ToChar(0).ToString();
		
		/// <summary>
		/// setTransCode recomputes this as !IsKeyin, so after that call exactly one of IsSwiped and
		/// IsKeyin is true.
		/// </summary>
		public bool IsSwiped = true;
		public bool IsKeyin;
		public bool IsSetTableFields;
		public bool IsSetApprovalCode;
		public bool IsSetTipAmount;
		public bool isForce_Post;
		public bool isVoid ;
		public bool AvsCkeck;
		
		public string Table14Name="";
		public string Table68 = "";
		public string Table69 = "";
		public string TableCardName = "";
		public string TableCardCode = "";
		public string OperateMode = "";
		public string Table49Name = "A049";
		public string CVVData="";
		public string Cvv2Presence="0";
		public string TransactionIDVCode="";
		
		public string VarLenFIDValue="";
		public string AcquirerCardIndicator = "Y";
		public string MerchantSpecificDataIndicator = Convert.ToChar(32).ToString();
		public string RPSI = Convert.ToChar(32).ToString();
		public string T14FirstAmount = "0";
		public string T14TransAmount = "0";
		
		public string OperateDate = "";
		public string AmountPurchase="";
		public string AmountAuthorize="";
		public string AmountGratuity="";
		public string CardType="";
		public string AvsString="";

		/// <summary>
		/// Starts with an empty bitmap ("@@@@" carries no flag bits) and eight-digit zero amounts.
		/// OperateDate is a two-digit month plus a two-digit day from the local clock, so 5 March
		/// gives "0305".
		/// </summary>
		public ElectronicDataCapture()
		{
			BitMap = "@@@@";
			BitMap2 = Convert.ToChar(0).ToString() + Convert.ToChar(0).ToString() + Convert.ToChar(0).ToString() + Convert.ToChar(0).ToString();
			TransCode = "00";
			TransAmount = "00000000";
			FirstAmount = "00000000";
			OperateDate= Format2(System.DateTime.Now.Month.ToString())+Format2(System.DateTime.Now.Day.ToString());
				
		}

		/// <summary>
		/// Dispatches on OperateMode; an unrecognised mode falls through the switch and leaves
		/// EDCString as it was. Within each case the bit-setting helpers run before the string
		/// builders because GetTranStr reads BitMap to decide whether BitMap2 and AvsString are
		/// sent.
		/// </summary>
		public void setTransCode()
		{
			IsSwiped = !IsKeyin;
			// A blank id becomes 19 spaces, long enough for the Substring(0, 14) and Substring(1,
			// 15) calls in setTableFields.
			if ( TransactionIDVCode == "" )	TransactionIDVCode = douStr( " ", 19);
			{
				switch( OperateMode )
				{
					case "PreAuth":
						IsSetTableFields = true;
						IsSetTipAmount = false;
						setEntryMode();
						initData();

						TransClass = "E.";
						TransCode = "11";
						Table14Name = "A014";
						AcquirerCardIndicator = "Y";
						TransactionIDVCode = douStr( " ", 19 );
						T14FirstAmount = "0";
						T14TransAmount = "0";

						PinCap = "1";
						CondCode = "00";
						
						// Only a keyed VISA card with AvsCkeck set changes the condition code from
						// "00" to "71".
						if ( IsKeyin && AvsCkeck && CardType == "VISA" )
						{
							CondCode = "71";
						}

						BitMap = newBitMap( tagPinCap );
						BitMap = newBitMap( tagCondCode );
						BitMap = newBitMap( tagTableFields );
						
						setTableFields();
						EDCString = GetTranStr();
						break;
					case "AuthOnly":
						IsSetTableFields = true;
						IsSetTipAmount = false;
						setEntryMode();
						initData();

						TransClass = "E.";
						TransCode = "41";
						Table14Name = "A014";
						AcquirerCardIndicator = "Y";
						TransactionIDVCode = douStr( " ", 19);
						T14FirstAmount = "0";
						T14TransAmount = "0";
						
						PinCap = "1";
						CondCode = "00";
						
						if ( IsKeyin && AvsCkeck && CardType == "VISA")
						{
							CondCode = "71";
						}

						BitMap = newBitMap( tagPinCap );
						BitMap = newBitMap( tagCondCode );
						BitMap = newBitMap( tagTableFields );

						setTableFields();
						EDCString = GetTranStr();
						break;
					case "Settlement":
						// DISC settlement sends no table fields, so setTableFields is not called
						// for it below.
						if ( CardType == "DISC" )
						{
							IsSetTableFields = false;
						}
						else
						{
							IsSetTableFields = true;
						}
					
						IsSetTipAmount = true;
						TransClass = "B.95";
						TransCode = "11";
						IsSetApprovalCode = true;
						// TransactionIDVCode doubles as a marker here. The Force test runs second,
						// so "Refunds" together with isForce_Post yields code 21 with both table
						// fields and approval code turned off.
						if ( TransactionIDVCode.Trim() == "Refunds" )
						{
							TransCode = "16";
							IsSetTableFields = false;
							IsSetApprovalCode = false;
						}

						if ( TransactionIDVCode.Trim() == "Force" || isForce_Post)
						{
							TransCode = "21";
							IsSetTableFields = false;
						}

						Table14Name = "S014";
						AcquirerCardIndicator = "";
						RPSI = "A";
						initData();

						// Copied after initData so table 14 carries the amounts with their dots
						// removed.
						T14FirstAmount = FirstAmount;
						T14TransAmount = TransAmount;

						if ( IsSwiped ) BitMap = newBitMap( tagTrack2 );
						if ( IsKeyin )
						{
							BitMap = newBitMap( tagPAN );
							BitMap = newBitMap( tagExpDate );
						}

						BitMap = newBitMap( tagSBDate );

						// Unlike initData, this always sets TipAmount and its bit: "4.50" gives
						// "450", while an empty or zero gratuity sends "0".
						if ( AmountGratuity != "" && Convert.ToDouble(AmountGratuity) > 0 )
						{
							TipAmount =  AmountGratuity.Replace(".","");
						}
						else
						{
							TipAmount = "0";
						}

						BitMap = newBitMap( tagTipAmount );
						BitMap = newBitMap( tagServerID );
						BitMap = newBitMap( tagTicketNum );
						
						if ( IsSetTableFields )
						{
							BitMap = newBitMap( tagTableFields );
							setTableFields();
						}

						if ( IsSetApprovalCode )
						{
							BitMap = newBitMap( tagApprovalCode );
						}

						BitMap = newBitMap( tagBatRecNum );

						EDCString = SettlementStr();
						break;
					case "Refunds":
						IsSetTableFields = false;
						IsSetTipAmount = false;

						// setEntryMode is not called here, so no card-entry bits are added and
						// EntryMode keeps its previous value.
						initData();

						TransClass = "R.";
						TransCode = "16";
						Table14Name = "R014";
						AcquirerCardIndicator = "A";
						RPSI = " ";
						TableCardName = "R0VI";
						T14FirstAmount = FirstAmount;
						T14TransAmount = TransAmount;
		
						EDCString = GetTranStr();
						break;
					case "Reversals":
						IsSetTableFields = true;
						IsSetTipAmount = false;
						IsSetApprovalCode = true;
						// setEntryMode, called next, skips the AVS bits when OperateMode is
						// "Reversals".
						BitMap = newBitMap( tagApprovalCode );
						setEntryMode();
						initData();

						TransClass = "E.";
						TransCode = "31";
						Table14Name = "R014";
						AcquirerCardIndicator = "";
						RPSI = " ";
						TableCardName = "";
						T14FirstAmount = FirstAmount;
						T14TransAmount = TransAmount;

						PinCap = "1";
						CondCode = "00";

						BitMap = newBitMap( tagPinCap );
						BitMap = newBitMap( tagCondCode );
						BitMap = newBitMap( tagTableFields );

						if ( IsSetTableFields )
						{
							setTableFields();
						}

						EDCString = GetTranStr();
						break;
						
						case "BatchHead":
						TransClass = "E.";
						BitMap = "@@@@";
						TransCode = "98";
						
						// The header carries only class, merchant and terminal ids, bitmap and
						// code, with no amount or card data.
						EDCString = TransClass + MID + TID + FS + BitMap + FS + TransCode;
						break;
					case "BatchClose":
						TransClass = "B.99";
						TransCode = "99";
						BitMap = newBitMap( tagBatTranCount );
						BitMap = newBitMap( tagBatTranAmount );

						// Only the dot is removed from the total ("150.25" becomes "15025"); the
						// count is sent exactly as given.
						EDCString = TransClass + FS + BitMap + FS + TransCode + FS + BatTranCount + FS + BatTranAmount.Replace(".","");
						break;
				}
			}
		}	
		
		public void initData()
		{
			if ( AmountPurchase != "" && Convert.ToDouble(AmountPurchase) > 0 )
			{
				FirstAmount = AmountPurchase.Replace(".","");
			}

			if ( AmountAuthorize != "" && Convert.ToDouble(AmountAuthorize) > 0 )
			{
				TransAmount = AmountAuthorize.Replace(".","");
				BitMap = newBitMap( tagTransAmount );
			}

			// The gratuity is used only when the calling mode has set IsSetTipAmount beforehand.
			if ( AmountGratuity != "" && IsSetTipAmount && Convert.ToDouble(AmountGratuity) > 0 )
			{
				TipAmount =  AmountGratuity.Replace(".","");
				BitMap = newBitMap( tagTipAmount );
			}
		}

		/// <summary>
		/// Keyed entry gets code "01" and the PAN and expiry bits; swiped entry gets "90" and the
		/// Track2 bit. The entry-mode bit is set in both cases.
		/// </summary>
		public void setEntryMode()
		{
			if ( IsKeyin )
			{
				EntryMode = "01";
				BitMap = newBitMap( tagPAN );
				BitMap = newBitMap( tagExpDate );

				if ( OperateMode != "Reversals" )
				{
					if ( AvsCkeck == true )
					{
						BitMap = newBitMap( tagBit32 );
						BitMap2 = newBitMap2( tagAvsCkeck );
					}
				}
			}
			else
			{
				EntryMode = "90";
				BitMap = newBitMap( tagTrack2 );
			}

			BitMap = newBitMap( tagEntryMode );
		}

		/// <summary>
		/// Assembles the field order class, ids, bitmap, code, amount, card data, optional table
		/// fields and approval code, then entry mode, PIN capability and condition code. Card,
		/// table and approval parts are each followed by FS only when present.
		/// </summary>
		public string GetTranStr()
		{
			System.Text.StringBuilder tempStr = new System.Text.StringBuilder();

			tempStr.Append( TransClass );
			tempStr.Append( MID );
			tempStr.Append( TID );
			tempStr.Append( FS );
			tempStr.Append( BitMap );
			// The second bitmap and the AVS string are both sent only when bit 32 is set.
			if ( isSetTag( tagBit32 ) )
			{
				tempStr.Append( BitMap2 );
			}
			tempStr.Append( FS );
			tempStr.Append( TransCode );
			tempStr.Append( FS );
			tempStr.Append( TransAmount );
			tempStr.Append( FS );

			if ( IsSwiped )
			{
				if ( OperateMode == "Reversals" )
				{
					// Swaps the two-character halves of ExpDate, so "1226" is sent as "2612";
					// ExpDate must have at least four characters.
					tempStr.Append( PAN + "=" + ExpDate.Substring( 2, 2) + ExpDate.Substring( 0, 2) );
				}
				else
				{
					tempStr.Append( Track2 );
				}
				tempStr.Append( FS );
			}

			if ( IsKeyin )
			{
				tempStr.Append( PAN );
				tempStr.Append( FS );
				tempStr.Append( ExpDate );
				tempStr.Append( FS );
			}

			if ( IsSetTableFields )
			{
				tempStr.Append( TableFields );
				tempStr.Append( FS );
			}

			if ( IsSetApprovalCode )
			{
				tempStr.Append( ApprovalCode );
				tempStr.Append( FS );
			}

			tempStr.Append( EntryMode );
			tempStr.Append( FS );
			tempStr.Append( PinCap );
			tempStr.Append( FS );
			tempStr.Append( CondCode );
			
			// AvsString is appended as the last field, after its own FS.
			if( isSetTag( tagBit32 ) )
			{
				tempStr.Append( FS );
				tempStr.Append( AvsString );
			}

			return tempStr.ToString();
		}

		/// <summary>
		/// Settlement records omit the merchant and terminal ids and end with BatRecNum without a
		/// trailing FS.
		/// </summary>
		public string SettlementStr()
		{
			System.Text.StringBuilder tempStr = new System.Text.StringBuilder();

			tempStr.Append( TransClass );
			tempStr.Append( FS );
			tempStr.Append( BitMap );
			tempStr.Append( FS );
			tempStr.Append( TransCode );
			tempStr.Append( FS );
			tempStr.Append( TransAmount );
			tempStr.Append( FS );

			if ( IsSwiped )
			{
				// Swiped settlement sends PAN and swapped expiry, not Track2.
				tempStr.Append( PAN + "=" + ExpDate.Substring( 2, 2 ) + ExpDate.Substring( 0, 2 ) );
				tempStr.Append( FS );
			}

			if ( IsKeyin )
			{
				tempStr.Append( PAN );
				tempStr.Append( FS );
				tempStr.Append( ExpDate );
				tempStr.Append( FS );
			}

			tempStr.Append( OperateDate );
			tempStr.Append( FS );
			
			if ( OperateMode != "Refunds" )
			{
				tempStr.Append( TipAmount.Replace(".","") );
				tempStr.Append( FS );
			}
			
			tempStr.Append( ServerID );
			tempStr.Append( FS );
			tempStr.Append( TicketNum );
			tempStr.Append( FS );
			
			if ( IsSetTableFields )
			{
				tempStr.Append( TableFields );
				tempStr.Append( FS );
			}

			if ( IsSetApprovalCode )
			{
				tempStr.Append( ApprovalCode );
				tempStr.Append( FS );
			}

			tempStr.Append( BatRecNum );

			return tempStr.ToString();
		}

		/// <summary>
		/// Builds TableFields from CardType and OperateMode. Some branches also overwrite
		/// Table14Name, AcquirerCardIndicator or TransactionIDVCode, which GetTranStr and later
		/// calls then see.
		/// </summary>
		public void setTableFields()
		{
			TableCardName = "";
			TableCardCode = "";

			switch ( CardType )
			{
				case "VISA":
					switch ( OperateMode )
					{
						case "PreAuth":
							AcquirerCardIndicator = "Y";
							TableCardName = "A0VI";
							TableCardCode = "000";
							Table68 = "A068211";
							// This VISA Table69 ends with an ESC character that separates it from
							// the card name that follows.
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004"+ Convert.ToChar(27).ToString();
							break;
						case "AuthOnly":
							AcquirerCardIndicator = "Y";
							TableCardName = "A0VI";
							TableCardCode = "000";
							Table68 = "A068211";
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004"+ Convert.ToChar(27).ToString();
							break;
						case "Settlement":
							Table68 = "";
							Table69 = "";
							TableCardName = "S0VI";
							TableCardCode = VarLenFIDValue;

							// A blank VarLenFIDValue falls back to the fixed code "004CR  ".
							if (TableCardCode.Trim().Length == 0) TableCardCode = "004CR  ";

							if ( TransactionIDVCode.Trim() == "N" )
							{
								AcquirerCardIndicator = "N";
								TransactionIDVCode = douStr(" ", 19);
								MerchantSpecificDataIndicator = " ";
								RPSI = "A";
							}

							break;
						case "Reversals":
							Table14Name = "R014";
							Table68 = "";
							Table69 = "";
							TableCardName = "";
							TableCardCode = "";

							if ( TransactionIDVCode.Trim() == "N" )
							{
								AcquirerCardIndicator = "N";
								TransactionIDVCode = douStr(" ", 19);
								MerchantSpecificDataIndicator = " ";
								RPSI = " ";
							}
							break;
					}
					
					// For PreAuth and AuthOnly both T14 amounts are "0", so each is padded to
					// twelve zeros.
					TableFields = Table14Name + AcquirerCardIndicator + TransactionIDVCode + MerchantSpecificDataIndicator + RPSI + amountFormat12( T14FirstAmount ) + amountFormat12( T14TransAmount ) + Table68 + Table69 + TableCardName + TableCardCode;

					break;
				case "M/C":
					switch ( OperateMode )
					{
						case "PreAuth":
							AcquirerCardIndicator = "P";
							Table68 = "A068211";
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004";
							TableFields =Table14Name + AcquirerCardIndicator + douStr(" ", 33) + douStr("0", 12) + Table68 + Table69;
							// The ESC is added only when a CVV block will be appended at the end
							// of this method.
							TableFields += IsKeyin && CVVData != "" ? Convert.ToChar(27).ToString() : "";
							break;
						case "AuthOnly":
							AcquirerCardIndicator = "P";
							Table68 = "A068211";
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004";
							TableFields =Table14Name + AcquirerCardIndicator + douStr(" ", 33) + douStr("0", 12) + Table68 + Table69;
							TableFields += IsKeyin && CVVData != "" ? Convert.ToChar(27).ToString() : "";
							break;
						case "Reversals":
							Table14Name = "R014";
							// TransactionIDVCode must be at least 14 characters here or Substring
							// throws ArgumentOutOfRangeException.
							TableFields = Table14Name + TransactionIDVCode.Substring(0, 14) + douStr(" ", 20) + amountFormat12( T14TransAmount );
							break;
						case "Settlement":
							Table14Name = "S014";
							TableFields = Table14Name + TransactionIDVCode.Substring(0, 14) + douStr(" ", 20) + amountFormat12( T14TransAmount );
							break;
					}
					break;
				case "AMEX":
					switch ( OperateMode )
					{
						case "PreAuth":
							AcquirerCardIndicator = "X";
							Table68 = "A068211";
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004";
							TableFields = Table14Name + AcquirerCardIndicator + douStr(" ", 45) + Table68 + Table69;
							TableFields += IsKeyin && CVVData != "" ? Convert.ToChar(27).ToString() : "";
							break;
						case "AuthOnly":
							AcquirerCardIndicator = "X";
							Table68 = "A068211";
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004";
							TableFields = Table14Name + AcquirerCardIndicator + douStr(" ", 45) + Table68 + Table69;
							TableFields += IsKeyin && CVVData != "" ? Convert.ToChar(27).ToString() : "";
							break;
						case "Settlement":
							TableCardName = "S0AX";
							if (VarLenFIDValue.Trim().Length == 0)
							{
								// Takes characters 1 to 15 of TransactionIDVCode, so it needs at
								// least 16 characters. This TableFields omits Table14Name.
								TableCardCode = "01701" + TransactionIDVCode.Substring(1, 15);
							}
							else
							{
								// Character 29 separates the id part from the "02" part that
								// carries VarLenFIDValue.
								TableCardCode = "03201" + TransactionIDVCode.Substring(1, 15) + "" +  Convert.ToChar(29) + "02" + VarLenFIDValue;
							}
							TableFields = TableCardName + TableCardCode;
							break;
						case "Reversals":
							Table14Name = "R014";
							AcquirerCardIndicator = "X";
							TableFields = Table14Name + AcquirerCardIndicator + TransactionIDVCode.Substring(1, 15) + douStr(" ", 30);
							break;
					}
					break;
				case "DISC":
					switch ( OperateMode )
					{
						case "PreAuth":
							TableCardName = "A0DS";
							TableCardCode = "000";
							Table68 = "A068211";
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004"+ Convert.ToChar(27).ToString();
							TableFields =  Table68 + Table69 + TableCardName + TableCardCode;
							break;
						case "AuthOnly":
							TableCardName = "A0DS";
							TableCardCode = "000";
							Table68 = "A068211";
							Table69 = "A0690110B" + douStr(" ", 5) + douStr("0", 12) + "VMS004"+ Convert.ToChar(27).ToString();
							TableFields =  Table68 + Table69 + TableCardName + TableCardCode;
							break;
						case "Reversals":
							Table14Name = "R014";
							TableFields = Table14Name + " " + douStr("0", 33) + amountFormat12( T14TransAmount );
							//Identify this as the same type of reversal you otherwise would send with the amount of the original and all other fields retaining the same data as the original
							break;
						case "Settlement":
							// Leaves TableFields unchanged; setTransCode never reaches this for
							// DISC because it clears IsSetTableFields.
							break;
					}
					break;
				// Any other CardType keeps the previous TableFields, which is "" on a new
				// instance.
				default:
					break;
			}

			// The CVV block is Table49Name, then the presence flag, then CVVData; it is added only
			// for keyed entry outside settlement and reversals.
			if ( IsKeyin && OperateMode != "Settlement" && OperateMode != "Reversals" && CVVData != "" )
			{
				TableFields = TableFields + Table49Name + Cvv2Presence + CVVData;
			}

			// Removes FS characters from both ends first, then ESC characters, so the field never
			// starts or ends with ESC.
			TableFields = TableFields.Trim(Convert.ToChar(28)).Trim(Convert.ToChar(27));
		}

		/// <summary>
		/// Converts a non-negative int to uppercase hex, padded to two digits when only one digit
		/// results: 10 gives "0A" and 255 gives "FF". For 0 or a negative value the loop is skipped
		/// and the result is "0".
		/// </summary>
		public string toHex(int dec)
		{
			string result = "";
			string temp = "";
			int  remainder = 0;
			while ( dec > 0 )
			{
				remainder = dec % 16;

				switch ( remainder )
				{
					case 10:
						temp = "A";
						break;
					case 11:
						temp = "B";
						break;
					case 12:
						temp = "C";
						break;
					case 13:
						temp = "D";
						break;
					case 14:
						temp = "E";
						break;
					case 15:
						temp = "F";
						break;
					default:
						temp = remainder.ToString();
						break;
				}

				result = temp + result;

				dec /= 16;			
			}

			if ( result.Length <= 1 )
			{
				return "0" + result;
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Throws unless given exactly one character; ASCIIEncoding turns a non-ASCII character
		/// into '?' (63).
		/// </summary>
		public static int GetAsciiCode(string character)
		{
			if (character.Length == 1)
			{
				System.Text.ASCIIEncoding  ascii = new System.Text.ASCIIEncoding ();
				int intAsciiCode = (int)ascii.GetBytes(character)[0];
				return (intAsciiCode);
			}
			else
			{
				throw new System.Exception("Character is not valid.");
			}

		}

		//ASCII code to string
		public static string GetAsciiCharacter(int asciiCode)
		{
			// Values from 128 to 255 pass the check, but ASCIIEncoding decodes them as '?'.
			if (asciiCode >= 0 && asciiCode <= 255)
			{
				System.Text.ASCIIEncoding  asciiEncoding = new System.Text.ASCIIEncoding ();
				byte[] byteArray = new byte[] { (byte)asciiCode };
				string strCharacter = asciiEncoding.GetString(byteArray);
				return (strCharacter);
			}
			else
			{
				throw new System.Exception("ASCII Code is not valid.");
			}
		}

		/// <summary>
		/// Hex-encodes each character in turn, so "AB" gives "4142".
		/// </summary>
		public string strHex(string str)
		{
			string result = "";
			string loopStr  = "";
			for ( int i = 0 ; i < str.Length ; i++ )
			{
				loopStr = str.Substring( i,1 );
				result += toHex(GetAsciiCode(loopStr));
			}

			return result;
		}

		/// <summary>
		/// XORs every byte except the first and returns the result as one character; "xAB" gives
		/// 0x41 ^ 0x42 = 0x03. A string shorter than two characters throws
		/// IndexOutOfRangeException.
		/// </summary>
		public string setLRC(string tempstr)
		{
			int l = tempstr.Length;
			byte[] temparr = new byte[l];
			temparr = System.Text.Encoding.ASCII.GetBytes(tempstr);
			byte result=temparr[1];
			for ( int i = 2 ; i < l ; i++ )
			{
				result ^= temparr[i];
			}
			return( GetAsciiCharacter(Convert.ToInt32(result)) );
		}

		/// <summary>
		/// Repeats str num times; a zero or negative num gives "".
		/// </summary>
		public string douStr(string str,int num)
		{
			string result = "";
			for (int i=0 ;i<num ; i++)
			{
				result += str;
			}
			return result;
		}

		/// <summary>
		/// Strips dots and left-pads with zeros to eight characters, so "12.50" gives "00001250".
		/// Longer input is returned unshortened because douStr of a negative count is "". The 12,
		/// 15, 4 and 2 variants below work the same way.
		/// </summary>
		public string amountFormat(string str)
		{
			string result = str.Replace(".","").Trim();
			result = douStr("0",8-result.Length) + result;
			return result;
		}

		public string amountFormat12(string str)
		{
			string result = str.Replace(".","").Trim();
			result = douStr("0",12-result.Length) + result;
			return result;
		}

		public string Format15(string str)
		{
			string result = str.Replace(".","").Trim();
			result = douStr("0",15-result.Length) + result;
			return result;
		}

		public string Format4(string str)
		{
			string result = str.Replace(".","").Trim();
			result = douStr("0",4-result.Length) + result;
			return result;
		}

		public string Format2(string str)
		{
			string result = str.Replace(".","").Trim();
			result = douStr("0",2-result.Length) + result;
			return result;
		}

		/// <summary>
		/// Returns BitMap with each byte OR-ed with the matching byte of opStr and leaves BitMap
		/// itself unchanged, so callers assign the result. opStr must be at least as long as
		/// BitMap. For example "@@@@" with "`@@@" gives "`@@@", and then with "P@@@" gives "p@@@"
		/// (0x70).
		/// </summary>
		public string newBitMap( string opStr )
		{
		
			string result = "";
			byte[] sourceStringToArray = new byte[BitMap.Length];
			sourceStringToArray = System.Text.Encoding.ASCII.GetBytes(BitMap);
			byte[] opStrToArray = new byte[opStr.Length];
			opStrToArray = System.Text.Encoding.ASCII.GetBytes(opStr);

			for( int i = 0 ; i < sourceStringToArray.Length ; i++ )
			{
				result += GetAsciiCharacter( Convert.ToInt32((byte)( sourceStringToArray[i] | opStrToArray[i] )) );
			}
			
			return( result );
		}

		/// <summary>
		/// True only when every bit of every opStr byte is also set in BitMap: for "p@@@" and
		/// "P@@@", 0x70 &amp; 0x50 = 0x50, and XOR with 0x50 gives 0, so the tag counts as set.
		/// </summary>
		public bool isSetTag( string opStr )
		{
			byte[] sourceStringToArray = new byte[BitMap.Length];
			sourceStringToArray = System.Text.Encoding.ASCII.GetBytes(BitMap);

			byte[] opStrToArray = new byte[opStr.Length];
			opStrToArray = System.Text.Encoding.ASCII.GetBytes(opStr);
			for( int i = 0 ; i < sourceStringToArray.Length ; i++ )
			{
				if( Convert.ToInt32((byte)( (byte)(sourceStringToArray[i] & opStrToArray[i]) ^ opStrToArray[i] )) != 0 )
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Same byte-wise OR as newBitMap, applied to BitMap2.
		/// </summary>
		public string newBitMap2( string opStr )
		{
		
			string result = "";
			byte[] sourceStringToArray = new byte[BitMap2.Length];
			sourceStringToArray = System.Text.Encoding.ASCII.GetBytes(BitMap2);
			byte[] opStrToArray = new byte[opStr.Length];
			opStrToArray = System.Text.Encoding.ASCII.GetBytes(opStr);

			for( int i = 0 ; i < sourceStringToArray.Length ; i++ )
			{
				result += GetAsciiCharacter( Convert.ToInt32((byte)( sourceStringToArray[i] | opStrToArray[i] )) );
			}
			
			return( result );
		}


		public bool isSetTag2( string opStr )
		{
			byte[] sourceStringToArray = new byte[BitMap2.Length];
			sourceStringToArray = System.Text.Encoding.ASCII.GetBytes(BitMap2);

			byte[] opStrToArray = new byte[opStr.Length];
			opStrToArray = System.Text.Encoding.ASCII.GetBytes(opStr);
			for( int i = 0 ; i < sourceStringToArray.Length ; i++ )
			{
				if( Convert.ToInt32((byte)( (byte)(sourceStringToArray[i] & opStrToArray[i]) ^ opStrToArray[i] )) != 0 )
				{
					return false;
				}
			}

			return true;
		}

	}
}
