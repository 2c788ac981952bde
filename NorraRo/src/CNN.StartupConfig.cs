/*
 * Loads the restaurant's settings at startup and serves setting lookups. getsettinginfo reads the
 * restaurant identity from a resource assembly, has the config table repaired and loaded, forces a
 * fixed profile when LiteMode is 1, then copies many keys into static CNN and GlobalConstants
 * fields, with defaults for many empty or zero values. config and its int, double and bool
 * variants read the shared CNN.DTconfig table, loading it on first use. Menu loading picks MainLib
 * or MainLibLite by the DirectAccessMysqlNotNeedSqliteMenu key, and initSoldOut clears submenu
 * disabled marks when a business day has no orders yet. Other helpers run shell commands, map the
 * OS version, switch and translate languages, resolve special names and strip dish-name suffixes.
 */
using System;
using System.Linq;
using System.Data; 
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.Resources;  
using System.Net.Sockets;
using System.Text.RegularExpressions;
using POSLink;

namespace NorraRo
{
    public sealed partial class CNN
    {
        //------------------------------------------------------>
        public static void getsettinginfo()
        {
            // Fills the static settings, and the order of the steps matters. The restaurant
            // identity is read from resources first. AutoFixConfig then repairs the config table,
            // and loadConfig fills CNN.DTconfig, which every config, intConfig and boolConfig call
            // in this method reads. getresinfo already asks config for RestaurantMapAddress. That
            // lookup works this early because config loads the table itself when the table has no
            // rows.
            CNN.getresinfo();

            MainLibLite.AutoFixConfig();
            MainLibLite.loadConfig();

            // LiteMode 1 forces a fixed profile: a single default order type, no card, gift, VIP
            // or time-card features, no password prompts and no home shortcuts. The values are
            // written with SaveConfig, so they replace whatever was stored for these keys, not
            // just the values used in this run.
            if (intConfig("LiteMode") == 1)
            {
                // Setting this key to 1 also makes LoadMenu take its InitDatabase branch. It also
                // makes the AutoFixDB test further down skip, because both read this key after the
                // reload below.
                SaveConfig("DirectAccessMysqlNotNeedSqliteMenu", "1");
                // Order type 3 becomes the default. The ordertype update below leaves type 3
                // enabled, so this default remains selectable.
                SaveConfig("DefaultOrderType", "3");
                SaveConfig("creditcardpayment", "0");
                SaveConfig("HomeMenuAutoSort", "1");
                SaveConfig("NoClosingReportAtHomePage", "1");
                SaveConfig("NoCashPayOutAtHomePage", "1");
                SaveConfig("GiftCardVersion", "0");
                SaveConfig("VIPPointSetting", "0");
                SaveConfig("UseTimeCard", "0");
                SaveConfig("HomeQuickCreditPay", "0");
                SaveConfig("HomeQuickCashPay", "0");

                SaveConfig("HomeEmpReportLocation", "0");
                SaveConfig("MainPhoneIn", "0");
                SaveConfig("MainMenuWaiterLogin", "0");
                SaveConfig("RequiredPasswordForCashier", "0");
                SaveConfig("PasswordForEachPay", "0");
                SaveConfig("ChangeWaiterNeedPassword", "0");
                SaveConfig("PasswordForNewOrder", "0");
                SaveConfig("WaiterManagerOnwerOrder", "0");
                SaveConfig("PasswordFromHomeToManagerOrder", "0");
                SaveConfig("DeleteDishNeedManagerPassword", "0");
                SaveConfig("ExitNeedAdminPassword", "0");
                SaveConfig("RequirePasswordEditorder", "0");

                
                SaveConfig("OnlyDeliveryNoNeedPassword", "0");
                SaveConfig("BossPasswordForCashPay", "0");
                SaveConfig("LoadTablePageNoNeedPassword", "0");
                SaveConfig("SelectTableNeedPassword", "0");  
                SaveConfig("EmployeeReportOnlyBossPassword","0"); 
                                
                SaveConfig("WaiterCanOpenCashdrawerWithPassword", "0"); 
                SaveConfig("OpenOrderShowWaiterOwnerOrder",  "0"); 
                SaveConfig("ReplaceWaiterWithCashierInCheck", "0"); 

                SaveConfig("HomeQuickCashPayNeedManagePassword", "0");    
                SaveConfig("HomePayNeedManagePassword", "0");  
                SaveConfig("TipNeedManagePassword", "0"); 
                SaveConfig("EnableSetGiftTipAfterPaid", "0"); 
                SaveConfig("EnableReturnOrder","0");  
                SaveConfig("AppEdition", "0"); 
                SaveConfig("NewCustomerToKitchen","0");
                SaveConfig("AppEdition", "0");



                // Reloads CNN.DTconfig after the SaveConfig calls so that the reads below see the
                // forced values.
                MainLibLite.loadConfig();

                // Disables every order type except ids 0 and 3 through the Sqliteconn of a new
                // MyDBConfig. The connection is closed and disposed right after this single
                // update.
                MyDBConfig tmpMCC = new MyDBConfig();
                String sqlstrordertype = "update ordertype set isenable=0 where id<>0 and  id <>3";
                tmpMCC.UpdateDB(tmpMCC.Sqliteconn,sqlstrordertype);
                tmpMCC.Sqliteconn.Close();
                tmpMCC.Sqliteconn.Dispose();
                tmpMCC = null;
              
                
                
            }

            CNN.loadCataAll();

            // DBdir is used as the database server name, and empty falls back to Localhost. The
            // same name decides isHost further down. builtconstr writes the resulting connection
            // string into CNN.connStr through its ref parameter.
            CNN.ServerName = CNN.config("DBdir");
            if (CNN.ServerName == "") CNN.ServerName = "Localhost";
            // The database name is lowercased, and empty becomes lanriro.
            CNN.DBname = CNN.config("DBname").ToLower();
            if (CNN.DBname == "") CNN.DBname = "lanriro";
            CommonBase.GlobalLib.builtconstr(CNN.ServerName, ref CNN.connStr);

            // Each of these keys, when not empty, renames one payment type by writing the same
            // text at a fixed index into hashpayment, shashpayment and shashpayment2. The indexes
            // are 7 for the Check key, 12 for HouseAcct, 8 for Debit, 9 for Club, 10 for Compl and
            // 11 for Cart. Empty keys leave the built-in names in place. The keys are read exactly
            // as spelled, most with Paymrnt, so stored keys must match that spelling.
            if (CNN.config("DefinePaymrntTypeCheckNewName").Length > 0)
            {
                CNN.hashpayment[7] = CNN.config("DefinePaymrntTypeCheckNewName");
                CNN.shashpayment[7] = CNN.config("DefinePaymrntTypeCheckNewName");
                CNN.shashpayment2[7] = CNN.config("DefinePaymrntTypeCheckNewName");
            }; 
            if (CNN.config("DefinePaymentTypeHouseAcctNewName").Length > 0)
            {
                CNN.hashpayment[12] = CNN.config("DefinePaymentTypeHouseAcctNewName");
                CNN.shashpayment[12] = CNN.config("DefinePaymentTypeHouseAcctNewName");
                CNN.shashpayment2[12] = CNN.config("DefinePaymentTypeHouseAcctNewName");
            }; 
            if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
            {
                CNN.hashpayment[8] = CNN.config("DefinePaymrntTypeDebitNewName");
                CNN.shashpayment[8] = CNN.config("DefinePaymrntTypeDebitNewName");
                CNN.shashpayment2[8] = CNN.config("DefinePaymrntTypeDebitNewName");
            }
            if (CNN.config("DefinePaymrntTypeClubNewName").Length > 0)
            {
                CNN.hashpayment[9] = CNN.config("DefinePaymrntTypeClubNewName");
                CNN.shashpayment[9] = CNN.config("DefinePaymrntTypeClubNewName");
                CNN.shashpayment2[9] = CNN.config("DefinePaymrntTypeClubNewName");
            }
            if (CNN.config("DefinePaymrntTypeComplNewName").Length > 0)
            {
                CNN.hashpayment[10] = CNN.config("DefinePaymrntTypeComplNewName");
                CNN.shashpayment[10] = CNN.config("DefinePaymrntTypeComplNewName");
                CNN.shashpayment2[10] = CNN.config("DefinePaymrntTypeComplNewName");
            }
            if (CNN.config("DefinePaymrntTypeCartNewName").Length > 0)
            {
                CNN.hashpayment[11] = CNN.config("DefinePaymrntTypeCartNewName");
                CNN.shashpayment[11] = CNN.config("DefinePaymrntTypeCartNewName");
                CNN.shashpayment2[11] = CNN.config("DefinePaymrntTypeCartNewName");
            }

            // AutoFixDB runs unless NotAutoFixDB is set or direct MySQL access is on. LiteMode
            // always turns direct access on, so a lite start never runs it.
            if (!boolConfig("NotAutoFixDB") && !boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) 
                MainLib.AutoFixDB();

            // Each of these table repairs runs only when the feature it belongs to is enabled.
            // AutoFixPrintStatus below runs on every start.
            if (boolConfig("SpeedForPhoneSearch")) MainLib.FixCustomer();
            if (boolConfig("EnableEmployeeDish")) MainLib.FixOrderDetails();

            MainLib.AutoFixPrintStatus();
            // Only an empty PrinteThreadSleep gives 500. Any stored value, including 0, is used as
            // it is. The key is read as spelled.
            if (CNN.config("PrinteThreadSleep") == "")
            {
                PrintThreadSleep = 500;
            }
            else { PrintThreadSleep = intConfig("PrinteThreadSleep"); };
            
            CNN.EnableDoubleBuffer = boolConfig("EnableDoubleBuffer");
            CNN.TableSelectNoDoubleBuffer = boolConfig("TableSelectNoDoubleBuffer");
            CNN.OrderNoDoubleBuffer = boolConfig("OrderNoDoubleBuffer");
            CNN.CnInfoNoDoubleBuffer = boolConfig("CnInfoNoDoubleBuffer");


            CNN.WinFormWidth = intConfig("WinFormWidth");
            CNN.WinFormHeight = intConfig("WinFormHeight");
            // ScreenMoreHeight trims 55 from the configured height; for example, 768 becomes 713.
            if (boolConfig("ScreenMoreHeight")) CNN.WinFormHeight -= 55;

            CNN.DBLite = CNN.config("DBLite");
            // An empty DBLite falls back to the built-in file name.
            if (CNN.DBLite == "") CNN.DBLite = "Jalnotote.db";

            CNN.PosStyle = CNN.config("PosStyle");

            // The menu grid has no default here, so a missing key gives 0 rows or columns.
            CNN.btRowNum = CNN.intConfig("MenuRowNum");
            CNN.btColNum = CNN.intConfig("MenuColNum");

            CNN.netOrderLink = CNN.config("NetOrderLink");
            // An empty NetOrderLink falls back to the built-in link. ExitApp later compares this
            // link with the local IP and with localhost.
            if (netOrderLink == "") netOrderLink = "https://us.netorder.example";

            // Only the hour of BIZ_DAY_START_TIME is kept; for example, 04:30 gives 4. The value
            // goes straight through Convert.ToDateTime, so the key must hold a parsable time, and
            // an empty value throws.
            CNN.iStartHour = Convert.ToDateTime(CNN.config("BIZ_DAY_START_TIME")).Hour;
            DefaultLoadPage = CNN.intConfig("DefaultLoadPage");
            // Most fields here treat zero as "use the default", but this one does not. Only an
            // empty DefaultLoadPage gives 3, and an explicit 0 stays 0.
            if (config("DefaultLoadPage") == "") DefaultLoadPage = 3;


            // Language serves as both a flag and a status. enLang is true only when boolConfig
            // reads the key as false (empty, 0, no and similar). LangStatus keeps the integer
            // value, and turn3Lang cycles it through 0, 1 and 3. clang picks 0 or 1 as the index
            // into languages.
            CNN.enLang = !boolConfig("Language");
            CNN.LangStatus = CNN.intConfig("Language");
            CNN.clang = CNN.enLang ? 0 : 1;
            CNN.langstr = CNN.languages[CNN.clang];
            // The third language is active only when ThirdLanguageName is set and the separator is
            // exactly | or ~. findspecial and the getspecialname overloads split the Content text
            // on that separator.
            CNN.Lang3 = (CNN.config("ThirdLanguageName").Length > 0) && ((CNN.config("ThirdLanguageSeparator") == "|") || (CNN.config("ThirdLanguageSeparator") == "~"));
   

            // In LiteMode this reads the forced value 3.
            CNN.OrderType = intConfig("DefaultOrderType");

            CNN.DefaultShowAllOrderTypeInOrderList = boolConfig("DefaultShowAllOrderTypeInOrderList");

            //set internal roomid -> sections
            GlobalConstants.intSectionIdforEatin = intConfig("SectionIdforEatin");
            GlobalConstants.intSectionIdforCarryout = intConfig("SectionIdforCarryout");

            currroomid = intConfig("roomid");


            // GstTax and PstTax are converted directly rather than through doubConfig, so they
            // keep their stored form and must hold a number; an empty value throws. The four TAX
            // rates are stored as percentages and divided by 100: for example, 8.25 gives 0.0825,
            // and empty gives 0.
            CNN.GstTax = Convert.ToDouble(CNN.config("GstTax"));
            CNN.PstTax = Convert.ToDouble(CNN.config("PstTax"));
            CNN.TAX = CNN.doubConfig("TAX") / 100;
            CNN.TAX1 = CNN.doubConfig("TAX1") / 100;
            CNN.TAX2 = CNN.doubConfig("TAX2") / 100;
            CNN.TAX3 = CNN.doubConfig("TAX3") / 100;
            CNN.ESCModePrinterCharPerLine = CNN.intConfig("ESCModePrinterCharPerLine");
            // EscLine is built by strRep from the characters-per-line count.
            CNN.EscLine = CNN.strRep("-", CNN.ESCModePrinterCharPerLine);

            // Zero or missing menu font sizes fall back to 12. Because 0 means "use the default",
            // a size of 0 cannot be configured.
            CNN.MenuFontShowSize = intConfig("MenuFontShowSize");
            if (CNN.MenuFontShowSize == 0) CNN.MenuFontShowSize = 12;
            CNN.MenuFontShowBold = boolConfig("MenuFontShowBold");

            CNN.MenuListFontShowSize = intConfig("MenuListFontShowSize");
            if (CNN.MenuListFontShowSize == 0) CNN.MenuListFontShowSize = 12;
            CNN.MenuListFontShowBold = boolConfig("MenuListFontShowBold");

            // CataCols defaults to 2. More than 2 columns are allowed only when MenuShowStyle is
            // not 0; for example, CataCols 4 with MenuShowStyle 0 gives 2.
            CNN.CataCols = CNN.intConfig("CataCols");
            if (CNN.CataCols == 0) CNN.CataCols = 2;
            if (CNN.CataCols > 2 && intConfig("MenuShowStyle") == 0) CNN.CataCols = 2;


            CNN.CataRows = CNN.intConfig("CataRows");
            // CataRows defaults to 5.
            if (CNN.CataRows == 0) CNN.CataRows = 5;


            if (CNN.ServerName.ToLower() == "localhost" || CNN.ServerName.Trim() == "127.0.0.1") { CNN.isHost = true; }
            else
            {
                string tmpIpStr = GlobalFunctions.GetClientAllIp();
                if (Regex.IsMatch(tmpIpStr, @"(?<![\d.])" + Regex.Escape(CNN.ServerName) + @"(?![\d.])") || CNN.ServerName == GlobalFunctions.GetClientName()) CNN.isHost = true;
            }

            // TodayIDInitData always runs. The today-mode history post runs only on the host, so
            // other stations never perform it.
            GlobalFunctions.TodayIDInitData();
            if (CNN.isHost && boolConfig("TodayModeOrder")) GlobalFunctions.TodayModePostHistory(); 


            // This flag comes from getPreContent through GetBoolean, not from the config table.
            CNN.PrintCustomerInformationToKitchen = GetBoolean(getPreContent("PrintCustomerInformationToKitchen"));

            CNN.TempOnlyNewMenuInReprint = CNN.boolConfig("OnlyNewMenuInRePrint");

            // The void and addition tag texts are replaced only when a value is set; otherwise
            // each field keeps its initial value.
            if (CNN.config("VoidedDishTagPrintCnText").Length > 0) CNN.VoidedDishTagPrintCnText = CNN.config("VoidedDishTagPrintCnText");
            if (CNN.config("AdditionDishTagPrintCnText").Length > 0) CNN.AdditionDishTagPrintCnText = CNN.config("AdditionDishTagPrintCnText");


            CNN.cashdrawerport = CNN.config("cashdrawerport");


            // CashdrawerCommandString is a comma-separated list that GetIntFromString turns into
            // cashdrawercodes. Any exception from the parse shows a modal message and leaves
            // cashdrawercodes as it was, and startup continues.
            try
            {
                string tmpcodes = string.Empty;
                string tmplist = ","; //CSV separator
                tmpcodes = CNN.config("CashdrawerCommandString");
                CNN.cashdrawercodes = CNN.GetIntFromString(tmpcodes, tmplist);

            }
            catch (Exception ex)
            {
                frmShowMess tfrm = new frmShowMess("Cashdrawercommand setting not found. Feature disabled.",true);
                tfrm.ShowDialog();
                tfrm.Dispose();

            }

            // CreditAPI is fixed at 1 and has no config key.
            CNN.CreditAPI = 1;

            // Caller ID needs the phone table, a COM port list and a modem init string. A missing
            // port or init string turns the flag back off, after the phone table has already been
            // loaded.
            CNN.CallIDflag = (CNN.boolConfig("CallIDflag"));
            if (CNN.CallIDflag == true)
            {
                // The phone table loads only when it is empty, so a repeated settings load does
                // not reload it.
                if (CNN.CallInPhoneTable.Rows.Count == 0) MainLib.loadPhoneTable();

                CNN.CallerModemBaudRate = intConfig("CallerModemBaudRate");
                // The com prefix is dropped in any case: COM3,com4 becomes 3,4, which
                // GetIntFromString splits on commas into ComPorts. Ports are parsed whenever the
                // string is not empty, even when a missing init string has just turned the flag
                // off.
                CNN.ComPortStr = CNN.config("ComPort").ToLower().Replace("com", "");
                CNN.ModemInitString = CNN.config("ModemInitString");
                if (CNN.ComPortStr == "" || CNN.ModemInitString == "") CNN.CallIDflag = false;
                if (CNN.ComPortStr.Length > 0)
                {
                    CNN.ComPorts = CNN.GetIntFromString(CNN.ComPortStr, ",");

                }
            }
            // The options that CommonBase/CNN.AppConfigSettings.cs reads from the app settings and setting.xml,
            // read here from the config table under the same keys.
            CNN.PrintOrderIDInCredit = boolConfig("PrintOrderIDInCredit");
            CNN.IfPrintAcountInCredit = boolConfig("IfPrintAcountInCredit");
            CNN.AlsoPrintAlone = boolConfig("AlsoPrintAlone");
            CNN.AloneDishNotPrintInList = boolConfig("AloneDishNotPrintInList");
            CNN.PrintListOnSendAll = boolConfig("PrintListOnSendAll");
            CNN.VIPPointSetting = intConfig("VIPPointSetting");
            CNN.intPrintAreaWidth = intConfig("PrintAreaWidth");
            // Zero or missing print geometry falls back to defaults: area width 240, dish column
            // 25 and price column 180. None of these three can be set to 0.
            if (CNN.intPrintAreaWidth == 0) CNN.intPrintAreaWidth = 240;
            CNN.dishpos = intConfig("Printdishpos");
            if (CNN.dishpos == 0) CNN.dishpos = 25;
            CNN.pricepos = intConfig("Printpricepos");
            if (CNN.pricepos == 0) CNN.pricepos = 180;
            CNN.FixInvoice = boolConfig("FixInvoice");
            CNN.DeleWaitTime = intConfig("DeleWaitTime");
            CNN.ShowAreaCode = boolConfig("ShowAreaCode");
            CNN.DeliveryShowAreaCode = boolConfig("DeliveryShowAreaCode");
            CNN.ShowOptimizeUnpaidDeliveryOrder = boolConfig("ShowOptimizeUnpaidDeliveryOrder");
            CNN.DiscountPercentOFFOnlyShow = config("DiscountPercentOFFOnlyShow");
            CNN.PrintOrderNumberReceipt = boolConfig("PrintOrderNumberReceipt");
            CNN.BuffetSkipTable = boolConfig("BuffetSkipTable");
            CNN.NoNeedBuffetTimeWarned = boolConfig("NoNeedBuffetTimeWarned");
            CNN.ShowPhoneScreenForBuffet = boolConfig("ShowPhoneScreenForBuffet");
            CNN.UnionOrderPrintUnionPackage = boolConfig("UnionOrderPrintUnionPackage");
            CNN.PrintBlodTip = boolConfig("PrintBlodTip");
            CNN.ShowDefaultZipCode = boolConfig("ShowDefaultZipCode");
            CNN.DeliveryShowDefaultZipCode = boolConfig("DeliveryShowDefaultZipCode");
            CNN.MainMenuDisableOption = config("MainMenuDisableOption");
            CNN.CallIDSkipTo = intConfig("CallIDSkipTo");
            CNN.blnNeedPasswordForTip = boolConfig("NeedPasswordForTip");
            CNN.PrintVoidInformationToPackage = boolConfig("PrintVoidInformationToPackage");
            CNN.customerdisplayDelay = intConfig("customerdisplayDelay");
            CNN.BackupAllTable = boolConfig("BackupAllTable");
            CNN.customerdisplayType = intConfig("customerdisplayType");
            CNN.customerdisplayBaudRate = intConfig("customerdisplayBaudRate");
            // The customer display serial settings default to 9600 baud and a 512 buffer when zero
            // or missing.
            if (CNN.customerdisplayBaudRate == 0) CNN.customerdisplayBaudRate = 9600;
            CNN.customerdisplayBufferSize = intConfig("customerdisplayBufferSize");
            if (CNN.customerdisplayBufferSize == 0) CNN.customerdisplayBufferSize = 512;
            CNN.CustDispWhenOrder = boolConfig("CustDispWhenOrder");
            CNN.UseFristOrderTime = boolConfig("UseFristOrderTime");
            CNN.CataOnlyPackPrinter = boolConfig("CataOnlyPackPrinter");
            CNN.NotDiscountMenuCata = config("NotDiscountMenuCata");
            CNN.ManageCheckIn = boolConfig("ManageCheckIn");
            CNN.PasswordForEachPay = boolConfig("PasswordForEachPay");
            CNN.paymentAutoConfirm = boolConfig("paymentAutoConfirm");
            CNN.PrintSplitNumber = boolConfig("PrintSplitNumber");
            CNN.IfNeedHostFunction = boolConfig("IfNeedHostFunction");
            CNN.DineInkitchenNumberOfPeople = boolConfig("DineInkitchenNumberOfPeople");
            CNN.DineInPartyFunction = boolConfig("DineInPartyFunction");
            CNN.DineInPartyAutoTip = boolConfig("DineInPartyAutoTip");
            CNN.DineInPartyNumberOfPeople = intConfig("DineInPartyNumberOfPeople");
            // IfChangeTableColor reads the key longTimeFlag, not a key of its own name.
            CNN.IfChangeTableColor = boolConfig("longTimeFlag");
            CNN.flagSettingTime = doubConfig("flagSettingTime");
            CNN.tableColorFlag = boolConfig("tableColorFlag");
            CNN.blnShowSpecialSeq = boolConfig("ShowSpecialSeq");
            CNN.sSortSpecialBy = config("sortBy");
            CNN.NotPrintNameOfRestaurant = boolConfig("NotPrintNameOfRestaurant");
            CNN.printerstation = boolConfig("PrinterStation");
            CNN.IfNeedPasswordInOutOrder = boolConfig("IfNeedPasswordInOutOrder");
            CNN.IfPrintWaiterName = boolConfig("IfPrintWaiterName");
            CNN.PrintCheckLanguage = intConfig("PrintCheckLanguage");
            CNN.RegularFontNameInCheck = config("RegularFontNameInCheck");
            CNN.PrintScheduledServer = config("PrintScheduledServer");
            CNN.TodaysIDinReceipt = boolConfig("TodaysIDinReceipt");
            CNN.TodaysIDinCenter = boolConfig("TodaysIDinCenter");
            CNN.TodaysIDinKitchen = boolConfig("TodaysIDinKitchen");
            CNN.TodaysIDinOrderList = boolConfig("TodaysIDinOrderList");
            CNN.CountYearForHistoryOrders = intConfig("CountYearForHistoryOrders");
            CNN.TodaysIDinPackage = boolConfig("TodaysIDinPackage");
            CNN.TodaysIDinTop = boolConfig("TodaysIDinTop");
            CNN.sDineInTypeOrderNo = boolConfig("DineInTypeOrderNo");
            CNN.PrtCashierReportinEmployeeReport = boolConfig("PrtCashierReportinEmployeeReport");
            CNN.IsOrderReady = boolConfig("IsOrderReady");
            CNN.OnlySaveToHome = boolConfig("OnlySaveToHome");
            CNN.IsPrintLabel = boolConfig("IsPrintLabel");
            CNN.LabelPrinterID = intConfig("LabelPrinterID");
            CNN.LabelPrinterPort = config("LabelPrinterPort");
            CNN.LabelEPLQComm = config("LabelEPLQComm");
            CNN.LabelFontName = config("LabelFontName");
            CNN.LabelFontSize = intConfig("LabelFontSize");
            // The label font size falls back to 14.
            if (CNN.LabelFontSize == 0) CNN.LabelFontSize = 14;
            CNN.PrintTagForReprint = boolConfig("PrintTagForReprint");
            CNN.SpecialStyle = config("SpecialStyle");
            // SpecialStyle is a string and defaults to "0" when empty.
            if (CNN.SpecialStyle == "") CNN.SpecialStyle = "0";
            CNN.LangSeqPrint = intConfig("LangSeqPrint");
            CNN.Win10CharLineforPrintTickets = boolConfig("Win10CharLineforPrintTickets");
            CNN.EnablePickUpFee = boolConfig("EnablePickUpFee");
            CNN.EnableWaitFee = boolConfig("EnableWaitFee");
            CNN.CheckReceiptNoPrintSignature = boolConfig("CheckReceiptNoPrintSignature");
            CNN.SessionLogin = boolConfig("SessionLogin");
            CNN.NeedPrintColor = boolConfig("NeedPrintColor");
            CNN.IsBackgroundPrint = boolConfig("IsBackgroundPrint");
            CNN.IsBarCode = boolConfig("IsBarCode");
            CNN.MustCheckInToPay = boolConfig("MustCheckInToPay");
            CNN.NotPrintSpecial = boolConfig("NotPrintSpecial");
            CNN.PasswordForGiftCard = boolConfig("PasswordForGiftCard");
            CNN.AdminPwdForGiftCard = boolConfig("AdminPwdForGiftCard");
            CNN.ShowCustomerList = boolConfig("ShowCustomerList");
            CNN.GiftReportShowAllCardInfo = boolConfig("GiftReportShowAllCardInfo");
            CNN.CouponVersion = intConfig("CouponVersion");
            CNN.FakeCreditCardAuth = boolConfig("FakeCreditCardAuth");
            CNN.GuidAvoidCacheLog = boolConfig("GuidAvoidCacheLog");
            CNN.PackageNoDetailFee = boolConfig("PackageNoDetailFee");
            CNN.PickupPrintCustomerInformationToKitchen = boolConfig("PickupPrintCustomerInformationToKitchen");
            CNN.TrimBlankLineInPackageTop = boolConfig("TrimBlankLineInPackageTop");
            CNN.TrimBlankLineInPackageBottom = boolConfig("TrimBlankLineInPackageBottom");
            CNN.DineInSkipTableSelect = boolConfig("DineInSkipTableSelect");
            CNN.TryPrinterInvalid = boolConfig("TryPrinterInvalid");
            CNN.PicturePrintInPackage = config("PicturePrintInPackage");
            CNN.PicturePrintInCheck = config("PicturePrintInCheck");
            CNN.CheckTipsFontSize = intConfig("CheckTipsFontSize");
            // The check tips font defaults to 10.
            if (CNN.CheckTipsFontSize == 0) CNN.CheckTipsFontSize = 10;
            CNN.BlankBeforeSpec = config("BlankBeforeSpec");
            CNN.PrintWaitingReceipt = boolConfig("PrintWaitingReceipt");
            CNN.ExitNeedAdminPassword = boolConfig("ExitNeedAdminPassword");
            CNN.ExitNeedBossPassword = boolConfig("ExitNeedBossPassword");
            CNN.IsTaxAfterDiscount = boolConfig("IsTaxAfterDiscount");
            CNN.ISScale = boolConfig("isScale");
            CNN.KitchenPrice = boolConfig("kitchenprice");
            CNN.DeliveryFeeMustNotZero = boolConfig("DeliveryFeeMustNotZero");
            CNN.CanAddDeliFeeMoreThenMinDeliAmount = boolConfig("CanAddDeliFeeMoreThenMinDeliAmount");
            CNN.DeliveryKeyinAutoSetZipCode = boolConfig("DeliveryKeyinAutoSetZipCode");
            CNN.CashierEditOrder = boolConfig("CashierEditOrder");
            CNN.CashierPayOrder = boolConfig("CashierPayOrder");
            CNN.SelectLastAddDish = boolConfig("SelectLastAddDish");
            CNN.ShowPhoneScreenForMenu6 = boolConfig("ShowPhoneScreenForMenu6");
            CNN.KitchenLanguageSameAsHomeLanguage = boolConfig("KitchenLanguageSameAsHomeLanguage");
            CNN.SplitPrintForReport = boolConfig("SplitPrintForReport");
            CNN.PickUpPhoneLimit = boolConfig("PickUpPhoneLimit");
            CNN.DeliveryPhoneNoLimit = boolConfig("DeliveryPhoneNoLimit");
            CNN.TestPhone = boolConfig("TestPhone");
            CNN.ShowForeButton = config("ShowForeButton");
            CNN.CheckNo15PercentTip = boolConfig("CheckNo15PercentTip");
            CNN.CheckAdd25PercentTip = boolConfig("CheckAdd25PercentTip");
            CNN.SamplePhoneServiceCharges = boolConfig("SamplePhoneServiceCharges");
            CNN.EnablePhoneServiceCharges = boolConfig("EnablePhoneServiceCharges");
            CNN.NoDoubleBuffer = boolConfig("NoDoubleBuffer");
            CNN.isThreadOpenCashrawer = boolConfig("isThreadOpenCashrawer");
            CNN.isThreadCustDisp = boolConfig("isThreadCustDisp");
            CNN.ShowPrintAssigned = boolConfig("ShowPrintAssigned");
            CNN.AdditionDeliveryCustInfoKitchen = boolConfig("AdditionDeliveryCustInfoKitchen");
            CNN.EnableSpecialPrice7 = boolConfig("EnableSpecialPrice7");
            CNN.kitchenpricePrinterID = config("kitchenpricePrinterID");
            CNN.kitchenpriceNoSpecial = boolConfig("kitchenpriceNoSpecial");
            CNN.DefaultPageSettings = boolConfig("DefaultPageSettings");
            CNN.TimeCardForPassword = boolConfig("TimeCardForPassword");
            CNN.NoPrintZeroPrice = boolConfig("NoPrintZeroPrice");
            CNN.SoldOutFunction = boolConfig("SoldOutFunction");
            CNN.NewOrderBlankNote = boolConfig("NewOrderBlankNote");
            CNN.OrderDiscountAddUp = boolConfig("OrderDiscountAddUp");
            CNN.AllHistoryOrder = boolConfig("AllHistoryOrder");
            CNN.ReportIncludeHistory = boolConfig("ReportIncludeHistory");
            CNN.DeleEmployeeCardWhenDisableEmployee = boolConfig("DeleEmployeeCardWhenDisableEmployee");
            CNN.PrintDishPriceNotIncFee = boolConfig("PrintDishPriceNotIncFee");
            CNN.SwapLocationTaxDiscount = boolConfig("SwapLocationTaxDiscount");
            CNN.CustInfoNoOtherNotes = boolConfig("CustInfoNoOtherNotes");
            CNN.CustInfoNoClearPhone = boolConfig("CustInfoNoClearPhone");
            CNN.CustInfoHideAddressList = boolConfig("CustInfoHideAddressList");
            CNN.Hours12Format = boolConfig("Hours12Format");
            CNN.NotPrintSpecialZeroPrice = boolConfig("NotPrintSpecialZeroPrice");
            CNN.NoAllPasswordForDiscount = boolConfig("NoAllPasswordForDiscount");
            CNN.RePrintSendAllToKitchen = boolConfig("RePrintSendAllToKitchen");
            CNN.WaiterCanShowEmpReport = boolConfig("WaiterCanShowEmpReport");
            CNN.EmpReportShowDiscount = boolConfig("EmpReportShowDiscount");
            CNN.AddPackageWaitPickUp = intConfig("AddPackageWaitPickUp");
            CNN.AddPackageWaitPickUpCopies = boolConfig("AddPackageWaitPickUpCopies");
            CNN.KitchenEachPrintRestoreDefaultPagerSetting = boolConfig("KitchenEachPrintRestoreDefaultPagerSetting");
            CNN.CookPrinterPort = config("CookPrinterPort");
            CNN.ShowMapZipCodeList = config("ShowMapZipCodeList");
            CNN.CustInfoStreetMorelen = boolConfig("CustInfoStreetMorelen");
            CNN.BossPasswordForCashPay = boolConfig("BossPasswordForCashPay");
            CNN.BossPasswordForCashPayDiscount = boolConfig("BossPasswordForCashPayDiscount");
            CNN.EnableGiftCardForPaymentTypeOnly = boolConfig("EnableGiftCardForPaymentTypeOnly");
            CNN.WaiterManagerOnwerOrder = boolConfig("WaiterManagerOnwerOrder");
            CNN.PhonePageQuickSearchCustInfo = boolConfig("PhonePageQuickSearchCustInfo");
            CNN.PackagePrintAddredsForTogoWait = boolConfig("PackagePrintAddredsForTogoWait");
            CNN.PopupEveryPhoneIn = boolConfig("PopupEveryPhoneIn");
            CNN.IncomeReportSampleDineNoPrintWaiter = boolConfig("IncomeReportSampleDineNoPrintWaiter");
            // This key is read exactly as spelled, with the doubled r, so the stored key must
            // match.
            CNN.BankLineOnCookPrinter = intConfig("BankLineOnCookPrinterr");
            CNN.GMapShowStyle = intConfig("GMapShowStyle");
            CNN.OnlyNewMenuInRePrintAddiKitchen = boolConfig("OnlyNewMenuInRePrintAddiKitchen");
            CNN.OnlyNewMenuInRePrintAddiPackage = boolConfig("OnlyNewMenuInRePrintAddiPackage");
            CNN.OrderListNotShowDeliCharge = boolConfig("OrderListNotShowDeliCharge");
            CNN.DinePackagePrintTipLine = boolConfig("DinePackagePrintTipLine");
            CNN.TipPercentIncludeTax = boolConfig("TipPercentIncludeTax");
            CNN.EnableTaxForDeliveryFee = boolConfig("EnableTaxForDeliveryFee");
            CNN.CLearTableforVoidOrder = boolConfig("CLearTableforVoidOrder");
            CNN.DiscountMaxPcToNewValue = intConfig("DiscountMaxPcToNewValue");
            CNN.NetBrowerKernel = intConfig("NetBrowerKernel");
            CNN.GoogleAPIKey = config("GoogleAPIKey");
            CNN.OnlyTodaysIDinReport = boolConfig("OnlyTodaysIDinReport");
            CNN.TaxCountReportNotes = config("TaxCountReportNotes");
            CNN.CustOrderFirstTime = boolConfig("CustOrderFirstTime");
            CNN.CustInfoNameFirstUseCustDB = boolConfig("CustInfoNameFirstUseCustDB");
            CNN.AdditionalKitchenForOrdertype = config("AdditionalKitchenForOrdertype");
            CNN.GiftCardReportListStyle = intConfig("GiftCardReportListStyle");
            CNN.TotalFontName = config("TotalFontName");
            CNN.ExpTotalFontName = config("ExpTotalFontName");
            CNN.PhoneInChangeTo = config("PhoneInChangeTo");
            CNN.WaitChangeTo = config("WaitChangeTo");
            CNN.DineInChangeTo = config("DineInChangeTo");
            CNN.NoteForSameNameAddress = boolConfig("NoteForSameNameAddress");
            CNN.NoShowTotalInPhoneIn = boolConfig("NoShowTotalInPhoneIn");
            CNN.KitchenFreeDishTag = config("KitchenFreeDishTag");
            CNN.StandChineseLanguage = boolConfig("StandChineseLanguage");
            CNN.SampleChineseLanguage = boolConfig("SampleChineseLanguage");
            CNN.TipAloneEachSplitPay = boolConfig("TipAloneEachSplitPay");
            CNN.TestPhoneNumber = config("TestPhoneNumber");
            CNN.TestPhoneName = config("TestPhoneName");
            CNN.MapRouter = config("MapRouter");
            CNN.WaitPackagePrintCount = intConfig("WaitPackagePrintCount");
            // Each package print count defaults to 1 copy, so 0 cannot be configured.
            if (CNN.WaitPackagePrintCount == 0) CNN.WaitPackagePrintCount = 1;
            CNN.Menu6PackagePrintCount = intConfig("Menu6PackagePrintCount");
            if (CNN.Menu6PackagePrintCount == 0) CNN.Menu6PackagePrintCount = 1;
            CNN.IsMPS = boolConfig("IsMPS");
            CNN.isFakeMPS = boolConfig("IsFakeMPS");
            CNN.IsIPC = boolConfig("IsIPC");
            CNN.showeasydine = boolConfig("showeasydine");
            CNN.ShowFlash = boolConfig("ShowFlash");
            CNN.PayForZero = boolConfig("PayForZero");
            CNN.PrtUnPaid = boolConfig("PrtUnPaid");
            CNN.ShowPaidInOrderList = boolConfig("ShowPaidInOrderList");
            CNN.SampleOrderList = boolConfig("SampleOrderList");
            CNN.ShowWaiterInManageOrder = boolConfig("ShowWaiterInManageOrder");
            CNN.paymentPopup = boolConfig("paymentPopup");
            CNN.loadEasyPanel = boolConfig("loadEasyPanel");
            CNN.addBtnPreOrder = boolConfig("addBtnPreOrder");
            CNN.addBtnNextOrder = boolConfig("addBtnNextOrder");
            CNN.addBtnActions = boolConfig("addBtnActions");
            CNN.addBtnQuickInput = boolConfig("addBtnQuickInput");
            CNN.addBtnOperation = boolConfig("addBtnOperation");
            CNN.addBtnQuickCashier = boolConfig("addBtnQuickCashier");
            CNN.addBtnCustomer = boolConfig("addBtnCustomer");
            CNN.addBtnPay = boolConfig("addBtnPay");
            CNN.addBtnQuantity = boolConfig("addBtnQuantity");
            CNN.addBtnSplit = boolConfig("addBtnSplit");
            CNN.addBtnSplitPackage = boolConfig("addBtnSplitPackage");
            CNN.addBtnDelete = boolConfig("addBtnDelete");
            CNN.addBtnPrintCheck = boolConfig("addBtnPrintCheck");
            CNN.addBtnNoTax = boolConfig("addBtnNoTax");
            CNN.addBtnDiscount = boolConfig("addBtnDiscount");
            CNN.addBtnGratuity = boolConfig("addBtnGratuity");
            CNN.addBtnSpecialDish = boolConfig("addBtnSpecialDish");
            CNN.addBtnChangeOrderType = boolConfig("addBtnChangeOrderType");
            CNN.SumDishQuantity = boolConfig("SumDishQuantity");
            CNN.addBtnMinusOne = boolConfig("addBtnMinusOne");
            CNN.addBtnDineInChangeNum = boolConfig("addBtnDineInChangeNum");
            CNN.ReportIncludeUnpaid = boolConfig("ReportIncludeUnpaid");
            CNN.SetVoidtoUnPaid = boolConfig("SetVoidtoUnPaid");
            CNN.IsPrintOrderNo = boolConfig("IsPrintOrderNo");
            CNN.OrderPrintNum = intConfig("OrderPrintNum");
            CNN.DefaultPrinter = config("DefaultPrinter");
            CNN.IsWaitStatus = boolConfig("IsWaitStatus");
            CNN.ManCashier = boolConfig("ManCashier");
            CNN.EmpRptCreditTip = boolConfig("EmpRptCreditTip");
            CNN.SignatureBottom = boolConfig("SignatureBottom");
            CNN.AutoDeliveryCreditFee = boolConfig("AutoDeliveryCreditFee");
            CNN.DeliveryCreditFeePcent = config("DeliveryCreditFeePcent");
            // DeliveryCreditFeePcent stays a string, with empty replaced by "0".
            if (CNN.DeliveryCreditFeePcent == "") CNN.DeliveryCreditFeePcent = "0";
            // Unlike the TAX rates, these two percentages are not divided by 100.
            CNN.CreditFeePcent = doubConfig("CreditFeePcent");
            CNN.CreditChargePcent = doubConfig("CreditChargePcent");
            CNN.PackageWithCreditChargePcent = boolConfig("PackageWithCreditChargePcent");
            CNN.PackageWithCreditChargeTotal = boolConfig("PackageWithCreditChargeTotal");
            CNN.NotPrintAdditionalPackage = boolConfig("NotPrintAdditionalPackage");
            CNN.DefaultPaymentType = intConfig("DefaultPaymentType");
            CNN.IsPrintTaxPcent = boolConfig("IsPrintTaxPcent");
            CNN.IsDirectSplitByDish = boolConfig("IsDirectSplitByDish");
            CNN.btnPaySplitDish = boolConfig("btnPaySplitDish");
            CNN.btnSplitAmount = boolConfig("btnSplitAmount");
            CNN.DisableCoupon = boolConfig("DisableCoupon");
            CNN.DiscountNotQuickInput = boolConfig("DiscountNotQuickInput");
            CNN.ShowVoidOrderInPayMenu = boolConfig("ShowVoidOrderInPayMenu");
            CNN.ShowVoidMenuInitPay = boolConfig("ShowVoidMenuInitPay");
            CNN.IncomeReportPrintCurrentTime = boolConfig("IncomeReportPrintCurrentTime");
            CNN.NotPrtRestNameAddr = boolConfig("NotPrtRestNameAddr");
            CNN.PackageNotPrtRestNameAddr = boolConfig("PackageNotPrtRestNameAddr");
            CNN.PrtOtherReport = boolConfig("PrtOtherReport");
            CNN.PrtTotalSaleReport = boolConfig("PrtTotalSaleReport");
            CNN.TermPayReportNoTips = boolConfig("TermPayReportNoTips");
            CNN.SaveAllEditCustName = boolConfig("SaveAllEditCustName");
            CNN.ShowBeforeTips = boolConfig("ShowBeforeTips");
            CNN.AutoDeliveryAssign = boolConfig("AutoDeliveryAssign");
            CNN.SaveCustInfoForBlankAddrOrZip = boolConfig("SaveCustInfoForBlankAddrOrZip");
            CNN.DeliveryAssignIncludeWaiter = boolConfig("DeliveryAssignIncludeWaiter");
            CNN.DeliveryAssignOnlyShowOwner = boolConfig("DeliveryAssignOnlyShowOwner");
            CNN.SpecialTextForOrder = config("SpecialTextForOrder");
            CNN.DineTableOrderColor = config("DineTableOrderColor");
            CNN.ReceiptStyle = config("ReceiptStyle");
            CNN.PackageAddressFontSize = intConfig("PackageAddressFontSize");
            // The package address font defaults to 12.
            if (CNN.PackageAddressFontSize == 0) CNN.PackageAddressFontSize = 12;
            CNN.Menu6HomeLocate = intConfig("Menu6HomeLocate");
            CNN.DeliveryHomeLocate = intConfig("DeliveryHomeLocate");
            CNN.AutoPostHistory = boolConfig("AutoPostHistory");
            CNN.AutoPostUnPaid = boolConfig("AutoPostUnPaid");
            CNN.AutoPostNum = intConfig("AutoPostNum");
            // AutoPostNum defaults to 10000 when zero or missing.
            if (CNN.AutoPostNum == 0) CNN.AutoPostNum = 10000;
            CNN.PrintTelAddrInPack = boolConfig("PrintTelAddrInPack");
            CNN.SpecialSeqByOperate = boolConfig("SpecialSeqByOperate");
            CNN.OnlyHostDisc = boolConfig("OnlyHostDisc");
            CNN.ComboItemModiQty = boolConfig("ComboItemModiQty");
            CNN.NoAssignInManageReport = boolConfig("NoAssignInManageReport");
            CNN.GetErrorCallID = boolConfig("GetErrorCallID");
            CNN.CheckTodaysID = boolConfig("CheckTodaysID");
            CNN.EnablePayTypeGrubHub = boolConfig("EnablePayTypeGrubHub");
            CNN.EnablePayTypeUberEats = boolConfig("EnablePayTypeUberEats");
            CNN.EnablePayTypeDoordash = boolConfig("EnablePayTypeDoordash");
            CNN.EnablePayTypePostMate = boolConfig("EnablePayTypePostMate");
            CNN.IfNeedExtFunction = boolConfig("IfNeedExtFunction");
            CNN.EmpReportCountUnPaidTip = boolConfig("EmpReportCountUnPaidTip");
            CNN.FindBreakTodaysID = boolConfig("FindBreakTodaysID");
            CNN.EmpReportTipForServer = boolConfig("EmpReportTipForServer");
            CNN.EmpReportTipForServerPcent = config("EmpReportTipForServerPcent");
            // EmpReportTipForServerPcent stays a string, with empty becoming "0".
            if (CNN.EmpReportTipForServerPcent == "") CNN.EmpReportTipForServerPcent = "0";
            CNN.NotShowOrderTypeInOrderList = boolConfig("NotShowOrderTypeInOrderList");
            CNN.SplitDishMode = intConfig("SplitDishMode");
            CNN.HistoryCredit = boolConfig("HistoryCredit");
            CNN.HistoryDelivery = boolConfig("HistoryDelivery");
            CNN.isFakeIPC = boolConfig("isFakeIPC");
            CNN.OrderColorForDeliFeeNotZero = config("OrderColorForDeliFeeNotZero");
            CNN.loginRoleManager = config("loginRoleManager");
            CNN.loginRoleWaiter = config("loginRoleWaiter");
            CNN.loginRoleDelivery = config("loginRoleDelivery");
            CNN.loginRoleCashier = config("loginRoleCashier");
            CNN.loginRoleChef = config("loginRoleChef");
            CNN.loginRoleHost = config("loginRoleHost");
            CNN.loginRoleBusboy = config("loginRoleBusboy");
            CNN.loginRoleBartender = config("loginRoleBartender");
            CNN.addup = config("addup");
            CNN.IsNeedTermpay = config("IsNeedTermpay");
            CNN.IfNeedHostOnly = config("IfNeedHostOnly");
            CNN.sIfNewEdit = config("sIfNewEdit");
            CNN.TipByAmountOrPercentage = config("TipByAmountOrPercentage");
            CNN.cashiprinter = config("cashiprinter");
            CNN.KitchenEnFontSize = config("KitchenEnFontSize");
            CNN.KitchenCnFontSize = config("KitchenCnFontSize");
            CNN.KitchenEnSpFontSize = config("KitchenEnSpFontSize");
            CNN.KitchenCnSpFontSize = config("KitchenCnSpFontSize");
            // The special-request and voided font sizes get no default here, so a missing key
            // leaves 0.
            CNN.intSpecailRequestFontSizeEnglish = intConfig("EnglishFontSizeForSpecialRequest");
            CNN.intSpecailRequestFontSizeChinese = intConfig("ChineseFontSizeForSpecialRequest");
            CNN.fontSizeForVoidedEn = intConfig(GlobalConstants.FONT_SIZE_FOR_VOIDED_EN);
            CNN.fontsizeForVoidedCn = intConfig(GlobalConstants.FONT_SIZE_FOR_VOIDED_CN);
            CNN.everydaynew = boolConfig("everydaynew");
            CNN.IsIPN = boolConfig("IsIPN");
            CNN.ShowTransIPN = boolConfig("ShowTransIPN");
            CNN.IPNSaveCvv = boolConfig("IPNSaveCvv");
            // CloseBatchFlag is first read as a flag. Further down, a missing or empty BatchClose
            // turns it on, so only an explicit false-like value such as 0 keeps it off.
            GlobalConstants.CloseBatchFlag = boolConfig("BatchClose");
            GlobalConstants.blnAddTaxForDineInOnly = boolConfig("AddTaxForDineInOnly");
            GlobalConstants.blnAddressUpperCase = boolConfig("AddressUpperCase");
            GlobalConstants.blnAfterNumber = boolConfig("AfterNumber");
            GlobalConstants.blnAutoAddTip = boolConfig("AutoAddTipToDineinOrder");
            // blnBlankNo receives an integer, read under the key held in GlobalConstants.BLANK_NO.
            GlobalConstants.blnBlankNo = intConfig(GlobalConstants.BLANK_NO);
            GlobalConstants.blnCanadaTax = boolConfig("CanadaTax");
            GlobalConstants.blnClearInfoAfterPrintAddress = boolConfig("ClearInfoAfterPrintAddress");
            GlobalConstants.blnCloseBatchWarn = boolConfig("CloseBatchWarn");
            GlobalConstants.blnConfirmBeforeExit = boolConfig("ConfirmBeforeExit");
            GlobalConstants.blnCreateNewOrderWhenPrintAddress = boolConfig("CreateNewOrderWhenPrintAddress");
            GlobalConstants.blnCreditCardPaymentPrintWaiter = boolConfig("CreditCardPaymentPrintWaiter");
            GlobalConstants.blnDefaultAddTaxWhenPrintAddress = boolConfig("DefaultAddTaxWhenPrintAddress");
            GlobalConstants.blnDeliverAddressBold = boolConfig("DeliverAddressBold");
            GlobalConstants.blnDeliveryCostPrint = boolConfig("DeliveryCostPrint");
            GlobalConstants.blnDenyChangeDineInType = boolConfig("DenyChangeDineInType");
            GlobalConstants.blnEmployeeDisplayPassword = boolConfig("EmployeeDisplayPassword");
            GlobalConstants.blnEnableNewOrderButton = boolConfig("EnableNewOrderButton");
            GlobalConstants.blnHostNeedDirectOrder = boolConfig("HostNeedDirectOrder");
            GlobalConstants.blnIncomeReportIncludeDLCharge = boolConfig("IncomeReportIncludeDLCharge");
            GlobalConstants.blnManagerCanLoginAsCashier = boolConfig("ManagerCanLoginAsCashier");
            GlobalConstants.blnNeedAdminPasswordForDiscount = boolConfig("NeedAdminPasswordForDiscount");
            GlobalConstants.blnNeedPasswordForOperation = boolConfig("NeedPasswordForOperation");
            GlobalConstants.blnNoNeedPasswordForDineIn = boolConfig("NoNeedPasswordForDineIn");
            GlobalConstants.blnOnceNeedPasswordForDineIn = boolConfig("OnceNeedPasswordForDineIn");
            GlobalConstants.blnPrintCheckAllTheTime = boolConfig("PrintCheck");
            GlobalConstants.blnPrintCustomerForTogoWait = boolConfig("PrintCustomerForTogoWait");
            GlobalConstants.blnPrintDineInTip = boolConfig("PrintDineInTip");
            // The same key also fills CNN.PrintOrderIDInCredit above, so both fields agree after
            // each load.
            GlobalConstants.blnPrintOrderIDInCredit = boolConfig("PrintOrderIDInCredit");
            GlobalConstants.blnPrintTimeWhenPrintAddress = boolConfig("PrintTimeWhenPrintAddress");
            GlobalConstants.blnPrintTotalNo = boolConfig("PrintTotalNo");
            GlobalConstants.blnRequirePasswordDeliveryAssign = boolConfig("RequirePasswordDeliveryAssign");
            GlobalConstants.blnRequirePasswordEditorder = boolConfig("RequirePasswordEditorder");
            GlobalConstants.blnRequirePasswordPayorder = boolConfig("RequirePasswordPayorder");
            GlobalConstants.blnRequiredPasswordForCashier = boolConfig("RequiredPasswordForCashier");
            GlobalConstants.blnSeparateNoForEachType = boolConfig("SeparateOrderNoForEachOrdertype");
            GlobalConstants.blnShowBatchCloseForce = boolConfig("ShowBatchCloseForce");
            GlobalConstants.blnShowPhoneScreenForPickup = boolConfig("ShowPhoneScreenForPickup");
            GlobalConstants.blnShowPhoneScreenForWait = boolConfig("ShowPhoneScreenForWait");
            GlobalConstants.blnShowPriceWhenPrintAddress = boolConfig("ShowPriceWhenPrintAddress");
            GlobalConstants.blnTOGOPrintBlack = boolConfig("TOGOPrintBlack");
            GlobalConstants.blnTerminalPay = boolConfig("TerminalPay");
            GlobalConstants.blnWaiterTransferNeedPassword = boolConfig("WaiterTransferNeedPassword");
            GlobalConstants.blnZipCity = boolConfig("ZipCity");
            GlobalConstants.blnchkPrintTipsWCountTax = boolConfig("PrintTipsWCountTax");
            GlobalConstants.intCarryOutPrintingControl = intConfig("CarryOutPrintingControl");
            GlobalConstants.intDineInPrintingControl = intConfig("DineInPrintingControl");
            GlobalConstants.intEnglishFontSizeInPackage = intConfig("EnglishFontSizeInPackage");
            GlobalConstants.intLanguageForSaletypeOnCheck = intConfig("LanguageForSaletypeOnCheck");
            GlobalConstants.strMainScreenPicture = config("MainScreenPicture");
            GlobalConstants.txtTip = config("TextForTip");
            // These fields use 0 for "missing": check prints default to 1 copy, dine-in and
            // carry-out printing control to 2, and the package English font to 10.
            GlobalConstants.bteCheckPrintCount = intConfig("CheckPrintCount");
            if (GlobalConstants.bteCheckPrintCount == 0) GlobalConstants.bteCheckPrintCount = 1;
            if (GlobalConstants.intDineInPrintingControl == 0) GlobalConstants.intDineInPrintingControl = 2;
            if (GlobalConstants.intCarryOutPrintingControl == 0) GlobalConstants.intCarryOutPrintingControl = 2;
            if (GlobalConstants.intEnglishFontSizeInPackage == 0) GlobalConstants.intEnglishFontSizeInPackage = 10;
            // This test uses the raw value rather than the flag, so an empty BatchClose means
            // true.
            if (config("BatchClose") == "") GlobalConstants.CloseBatchFlag = true;
            // An empty TextForTip falls back to Tip.
            if (GlobalConstants.txtTip == "") GlobalConstants.txtTip = "Tip";
            // Print_Line is taken from getPrtLine as the last step of the load.
            CNN.Print_Line = CNN.getPrtLine();

        }

        /// <summary>
        /// Copies five DLLs from the executable's folder into c:\windows, overwriting existing
        /// copies because of /Y, and then registers vxncom.dll there with regsvr32. Each step is a
        /// separate cmd.exe call through Execute with a 1 ms timed wait. The text Execute returns
        /// is discarded, so a failed copy or registration is not reported here.
        /// </summary>
        public static void regFD()
        {  
            String CurDir = System.Windows.Forms.Application.ExecutablePath;
            // LastIndexOf on the backslash cuts the file name off the executable path, leaving the
            // folder without a trailing backslash; for example, C:\App\pos.exe gives C:\App.
            int icnt = CurDir.LastIndexOf(@"\");
            CurDir = CurDir.Substring(0, icnt); 
            String dllname = "vxncom.dll";
            // The source path is quoted so that folders with spaces work. The target needs no
            // quotes because c:\windows has no spaces.
            Execute( @"copy """ + CurDir + @"\" + dllname +  @""" c:\windows\" + dllname + @" /Y" ,1); 
            dllname = "libeay32.dll";
            Execute(@"copy """ + CurDir + @"\" + dllname  + @""" c:\windows\" + dllname + @" /Y",1 );
            dllname = "ssleay32.dll";
            Execute(@"copy """ + CurDir + @"\" + dllname + @""" c:\windows\" + dllname + @" /Y",1);
            dllname = "msvcp60.dll";
            Execute(@"copy """ + CurDir + @"\" + dllname + @""" c:\windows\" + dllname + @" /Y",1);
            dllname = "msvcrt.dll";
            Execute(@"copy """ + CurDir + @"\" + dllname + @""" c:\windows\" + dllname + @" /Y",1);
            // regsvr32 registers the copy in c:\windows, so it must run after that copy has been
            // made.
            Execute( @"c:\windows\system32\regsvr32 c:\windows\vxncom.dll",1);
        }
        



        /// <summary>
        /// Runs one command through cmd.exe /c with no window and with standard output captured,
        /// and returns what the command printed. With outtime 0 it reads all output and waits
        /// without limit; any other value waits up to that many milliseconds and then reads. A null
        /// or empty command returns "" without starting anything. Exceptions are written to the
        /// console, and whatever output was gathered is returned.
        /// </summary>
        public static string Execute(string dosCommand, int outtime)
        {
            string output = ""; //输出字符串
            if (dosCommand != null && dosCommand != "")
            {
                Process process = new Process();//创建进程对象    
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "cmd.exe";//设定需要执行的命令    
                startInfo.Arguments = "/c" + dosCommand;//“/C”表示执行完命令后马上退出    
                startInfo.UseShellExecute = false;//不使用系统外壳程序启动    
                startInfo.RedirectStandardInput = false;//不重定向输入    
                startInfo.RedirectStandardOutput = true ; //重定向输出    
                startInfo.CreateNoWindow = true;//不创建窗口    
                process.StartInfo = startInfo;
                try
                {
                    if (process.Start())//开始进程    
                    {
                        if (outtime == 0)
                        {
                            // Reading the output before WaitForExit lets a command with large
                            // output finish, because the process cannot block on a full pipe that
                            // nobody is reading.
                            output = process.StandardOutput.ReadToEnd();//读取进程的输出
                            process.WaitForExit();//这里无限等待进程结束
                        }
                        else
                        {
                            // The timed wait returns after at most outtime milliseconds even if
                            // the command is still running. The ReadToEnd that follows then blocks
                            // until the command closes its output stream.
                            process.WaitForExit(outtime);//等待进程结束，等待时间为指定的毫秒
                        }
                        // After the unlimited branch the stream is already at its end, so this
                        // read adds nothing. In the timed branch it is the only read.
                        output += process.StandardOutput.ReadToEnd();//读取进程的输出
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
                finally
                {
                    if (process != null)
                    {
                        // Close frees the process handle and streams but does not stop a command
                        // that is still running.
                        process.Close();
                    }
                }
            }
            return output;
        }

        //---------------->

        public static int getOSVersion()
        {
            // Maps the running Windows version to a small code. For Win32Windows, minor versions
            // 0, 10 and 90 give 0, 1 and 2. For Win32NT, major versions 3 to 7 are returned as
            // they are. Anything else gives -1, so the starting value of 5 is always overwritten
            // by the switch. Unless NoTestWin10Version is set, the check below can replace the
            // result with 8 or 10.
            int ret = 5;
            System.OperatingSystem osInfo = System.Environment.OSVersion;
            switch (osInfo.Platform)
            {
                case System.PlatformID.Win32Windows:
                    {
                        switch (osInfo.Version.Minor)
                        {
                            case 0:
                                {
                                    ret = 0;
                                    break;
                                }
                            case 10:
                                {
                                    ret = 1;
                                    break;
                                }
                            case 90:
                                {
                                    ret = 2;
                                    break;
                                }
                            default:
                                {
                                    ret = -1;
                                    break;
                                }
                        }
                        break;
                    }
                case System.PlatformID.Win32NT:
                    {
                        switch (osInfo.Version.Major)
                        {
                            case 3:
                                {
                                    ret = 3;
                                    break;
                                }
                            case 4:
                                {
                                    ret = 4;
                                    break;
                                }
                            case 5:
                                {
                                    ret = 5;
                                    break;
                                }
                            case 6:
                                {
                                    ret = 6;
                                    break;
                                }
                            case 7:
                                {
                                    ret = 7;
                                    break;
                                }
                            default:
                                {
                                    ret = -1;
                                    break;
                                }
                        }
                        break;
                    }
                default:
                    {
                        ret = -1;
                        break;
                    }
            }

            if (!boolConfig("NoTestWin10Version"))
            {
                // Version("6.2") has no build or revision, and Version.CompareTo ranks an
                // undefined component below any defined one. So only a version of exactly 6.2 with
                // no build gives 8, while 6.2 with a build number compares greater and gives 10.
                // For example, 6.1.7601 compares lower and keeps 6. 10.0.19045 is -1 from the
                // switch and becomes 10. A minor version of 10, as in 4.10, also gives 10.
                Version dwMinorVersion = System.Environment.OSVersion.Version;
                Version version628 = new Version("6.2");
                if (dwMinorVersion.CompareTo(version628) == 0)
                {
                    ret = 8;
                }

                if (osInfo.Version.Minor == 10 || dwMinorVersion.CompareTo(version628) > 0)
                {
                    ret = 10;
                }
            }

            return ret;
        }



        //---------------------------------------------------------------------->




        public static string config(string str)
        {
            // Looks a key up in CNN.DTconfig and returns its configvalue trimmed, or "" when no
            // row matches. An empty table is loaded first, so the first lookup also loads the
            // config. When several rows share a key, the first row Select returns is used. A
            // DBNull value becomes "" through ToString.
            if (CNN.DTconfig.Rows.Count == 0) MainLibLite.loadConfig();

            DataRow[] dr = CNN.DTconfig.Select(" configkey = '" + str + "'");
            if (dr.Length == 0)
            {
                return "";
            }
            else
            {
                return dr[0]["configvalue"].ToString().Trim();
            }
        }



        //------------>string to int
        public static int intConfig(string str)
        {
            // Empty or missing values give 0; otherwise the trimmed text must be a whole number
            // within the Int32 range. On a failed conversion the key name is logged with TestLog
            // and the same conversion is repeated. The exception therefore still reaches the
            // caller after the log entry: for example, 12.5 logs the key and then throws.
            String tmpstr = config(str);
            if (tmpstr.Trim().Length == 0) tmpstr = "0";
            try
            {
                return (Convert.ToInt32(tmpstr));
            }
            catch
            {
                GlobalFunctions.TestLog(str);
                return (Convert.ToInt32(tmpstr));
            }
        }

        public static double doubConfig(string str)
        {
            String tmpstr = config(str);
            if (tmpstr.Trim().Length == 0) tmpstr = "0";
            return (Convert.ToDouble(tmpstr));
        }

        /// <summary>
        /// Every value is true except empty, 0, and (in any case) false, null, nul, no and not. So
        /// yes, 1, 2 and even off all read as true, while a missing key gives "" and therefore
        /// false.
        /// </summary>
        public static bool boolConfig(string str1)
        {
            string tmpstr = config(str1);
            return (!(String.IsNullOrEmpty(tmpstr) || tmpstr == "0" || tmpstr.ToLower() == "false" || tmpstr.ToLower() == "null" || tmpstr.ToLower() == "nul" || tmpstr.ToLower() == "no" || tmpstr.ToLower() == "not"));
        }

        /// <summary>
        /// Runs the seven MainLib table loaders in a fixed order. LoadMenu calls this when
        /// DirectAccessMysqlNotNeedSqliteMenu is set, as the counterpart of its MainLibLite branch.
        /// </summary>
        public static void InitDatabase()
        {

            MainLib.loadQSPtable();
            MainLib.loadMENUtable();
            MainLib.loadSubMenutableNoSp();
            MainLib.loadSPtable();
            MainLib.loadRATEinfo();
            MainLib.loadComboInfoTable();
            MainLib.loadPrintpre();

        }


        /// <summary>
        /// Loads the language, menu setting, printer, spMethod, setting and order type tables
        /// through MainLibLite. It then fills the dish button colors from the ButtonColor setting
        /// and finally loads the menu through LoadMenu. loadSetting must run before the ButtonColor
        /// lookup, because that lookup reads CNN.DTsetting.
        /// </summary>
        public static void InitDatabaseLite()
        {


            MainLibLite.loadLang();
            MainLibLite.loadMenuSetting();
            MainLibLite.loadPrinterTable();
            MainLibLite.loadspMethodTB();
            MainLibLite.loadSetting();
            MainLibLite.loadOrderTypeTB();
            MainLibLite.menudatatableNoSp();

            // ButtonColor is a |-separated list of R,G,B triplets. When the setting is missing,
            // eight default triplets are saved and used directly, and the setting table is
            // reloaded so that it holds the new row.
            DataRow[] drc = CNN.DTsetting.Select(" configkey='ButtonColor'");
            if (drc.Length == 0)
            {
                string str1 = "255,255,128|128,255,255|128,128,255|128,255,128|255,128,255|255,192,128|192,192,0|192,255,192";
                SaveSetting("ButtonColor", str1);
                DishColorArr = str1.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                MainLibLite.loadSetting();
            }
            else
            {
                drc = CNN.DTsetting.Select(" configkey='ButtonColor'");
                if (drc.Length > 0)
                {
                    DishColorArr = drc[0]["configvalue"].ToString().Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }
            };

            // Each triplet becomes the defColor entry at the same index; for example, 255,255,128
            // gives Color.FromArgb(255,255,128). Every triplet needs three integer parts from 0 to
            // 255, or the conversion or FromArgb throws, and defColor needs a slot for every
            // triplet.
            for (int i = 0; i < DishColorArr.Length; i++)
            {
                string[] rgb = DishColorArr[i].Split(",".ToCharArray());
                defColor[i] = Color.FromArgb(Convert.ToInt32(rgb[0]), Convert.ToInt32(rgb[1]), Convert.ToInt32(rgb[2]));
            }


            LoadMenu();


        }

        /// <summary>
        /// When SoldOutFunction is on, clears the disabled mark on every submenu row if no order in
        /// the current business day has a TodaysID yet. This makes the first start of a day
        /// re-enable everything. Nothing happens when the flag is off.
        /// </summary>
        public static void initSoldOut()
        {
            if (boolConfig("SoldOutFunction"))
            {
                string mstrSql = "";
                int iBizStart = 0;
                int i = 0;

                MyDBC Tmpconn = new MyDBC();
                // BIZ_DAY_START_TIME must parse as a time, and only its hour is used.
                DateTime st = Convert.ToDateTime(CNN.config("BIZ_DAY_START_TIME"));

                iBizStart = st.Hour;
                // A business day runs from the start hour to the same hour the next day. With a
                // start hour of 4, at 10:00 the window is today 04:00 to tomorrow 04:00. At 02:00
                // it is yesterday 04:00 to today 04:00, so the early hours still belong to the
                // previous day.
                if (DateTime.Now.Hour >= iBizStart)
                {
                    mstrSql = "SELECT MAX(TodaysID) FROM  orders WHERE (TimStamp>=" + GetDateStr(DateTime.Today.AddHours(iBizStart)) + ") AND (TimStamp<" + GetDateStr(DateTime.Today.AddDays(1).AddHours(iBizStart)) + ")";
                }
                else
                {
                    mstrSql = "SELECT MAX(TodaysID) FROM  orders WHERE (TimStamp>=" + GetDateStr(DateTime.Today.AddDays(-1).AddHours(iBizStart)) + ") AND (TimStamp<" + GetDateStr(DateTime.Today.AddHours(iBizStart)) + ")";
                }

                try
                {
                    // A failed read leaves i at 0, which counts the same as no orders, so the
                    // reset below also runs when the query fails.
                    Tmpconn.readfill(Tmpconn.Mysqlconn, ref i, mstrSql);
                }
                catch
                {
                    i = 0;
                }
                if (i == 0)
                {
                    // The WHERE clause selects every row whose SubmenuID is not empty.
                    mstrSql = "UPDATE submenu  SET disabled = 0  WHERE SubmenuID <> ''";
                    Tmpconn.UpdateDB(Tmpconn.Mysqlconn, mstrSql);
                }
                Tmpconn.Mysqlconn.Close();
                Tmpconn.Mysqlconn.Dispose();
                Tmpconn = null;
            }
        }

        /// <summary>
        /// Chooses the menu source from DirectAccessMysqlNotNeedSqliteMenu. When the key is off,
        /// the MainLibLite loaders run, with menudatatableNoSp in place of InitDatabase's
        /// loadSubMenutableNoSp; when it is on, InitDatabase runs instead. Once getsettinginfo has
        /// run with LiteMode 1, the key is on, so the InitDatabase branch is taken.
        /// </summary>
        public static void LoadMenu()
        {

            if (!boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
            {
                MainLibLite.loadQSPtable();
                MainLibLite.loadMENUtable();
                MainLibLite.menudatatableNoSp();
                MainLibLite.loadSPtable();
                MainLibLite.loadRATEinfo();
                MainLibLite.loadComboInfoTable();
                MainLibLite.loadPrintpre();
            }
            else InitDatabase();

        }

        /// <summary>
        /// Cycles the display language 0 to 1 to 3 and back to 0, and enLang is true only at 0. Any
        /// other status, such as 2, is left unchanged. clang and langstr are not touched here.
        /// </summary>
        public static void turn3Lang()
        {
            if (CNN.LangStatus == 0)
            {
                CNN.enLang = false;
                CNN.LangStatus = 1;
            }
            else if (CNN.LangStatus == 1)
            {
                CNN.LangStatus = 3;
                CNN.enLang = false;
            }
            else if (CNN.LangStatus == 3)
            {
                CNN.LangStatus = 0;
                CNN.enLang = true;
            }

        }

        public static String funcLang(String str)
        {

            // Translates a UI text through CNN.DtLang, whose rows are found by the trimmed text
            // itself and hold EnTxt and CnTxt columns. When no row matches, a step throws, or the
            // chosen text is empty, the trimmed input is returned.
            String rstr = str.Trim();


            try
            {
                // A first check swaps in a Spanish label. If the row keyed Pay has Pago in its Pay
                // column, any of the three forms of the English/Chinese label returns
                // Inglés/España. A missing row or column only lands in the empty catch, and
                // translation continues.
                DataRow dr1 = CNN.DtLang.Rows.Find("Pay");
                if (dr1["Pay"].ToString() == "Pago")
                {
                    if (str== "English/Chinese" || str == "English/中文" || str == "En/Cn")
                    {
                        return "Inglés/España";
                    }
                }
            }
            catch
            {
            }


            try
            {
                DataRow dr = CNN.DtLang.Rows.Find(rstr);
                if (dr != null)
                {
                    // When the third language is active, the English/Chinese label becomes En/中文/
                    // plus ThirdLanguageName. In English mode the input is returned as given,
                    // untrimmed. Status 3 takes EnTxt, and other statuses take CnTxt, converted by
                    // TurnSampleCH when SampleChimeseTexT is set.
                    if (CNN.Lang3)
                    {

                        if (str== "English/Chinese" || str == "English/中文" || str == "En/Cn")  return "En/中文/" + CNN.config("ThirdLanguageName");
                        if (CNN.enLang)
                        {
                            rstr = str;
                        }
                        else
                        {
                            if (CNN.LangStatus == 3)
                            {
                                rstr = dr["EnTxt"].ToString();
                            }
                            else
                            {
                                if (CNN.boolConfig("SampleChimeseTexT"))
                                {
                                    rstr = TurnSampleCH(dr["CnTxt"].ToString());
                                }
                                else
                                {
                                    rstr = dr["CnTxt"].ToString();
                                }
                            }
                        }

                    }
                    else
                    {
                        // Rewriting str only changes the fallback used when the row's text is
                        // empty, which then returns English/Chinese instead of the mixed form.
                        if (str== "English/中文") str = "English/Chinese";
                        if (CNN.boolConfig("SampleChimeseTexT"))
                        {
                            rstr = CNN.enLang ? dr["EnTxt"].ToString() : TurnSampleCH(dr["CnTxt"].ToString()); 
                        }
                        else
                        {
                            rstr = CNN.enLang ? dr["EnTxt"].ToString() : dr["CnTxt"].ToString();
                        }
;
                       
                    }

                }

            }
            catch
            {
            }

            // An empty result falls back to the trimmed input; for example, a row with a blank
            // CnTxt in Chinese mode returns the lookup text itself.
            if (rstr.Trim().Length == 0) rstr = str.Trim();
            return rstr;
        }

        /// <summary>
        /// ResName through Faxinfo must exist in the RaldevelRes resources. ResName2 and Email may
        /// be missing and default to "".
        /// </summary>
        public static void getresinfo()
        {
            // Reads the restaurant identity from the RaldevelRes assembly's resinfo resources into
            // CNN fields. It then builds the two-line printed address, the one-line map origin,
            // the RESTARAUNT header and the area code. For a missing required name, GetObject
            // returns null and the ToString call throws; only ResName2 and Email are caught.
            Assembly RA = Assembly.Load("RaldevelRes");
            ResourceManager resbundle = new ResourceManager("RaldevelRes.resinfo", RA);
            CNN.resname = resbundle.GetObject("ResName").ToString().Trim();
            CNN.streetname = resbundle.GetObject("StreetName").ToString().Trim();
            CNN.cityname = resbundle.GetObject("CityName").ToString().Trim();
            CNN.statename = resbundle.GetObject("StateName").ToString().Trim();
            CNN.zipcode = resbundle.GetObject("Zipcode").ToString().Trim();
            CNN.telinfo = resbundle.GetObject("Telinfo").ToString().Trim();
            CNN.faxinfo = resbundle.GetObject("Faxinfo").ToString().Trim();
            CNN.address = String.Empty;
            // The address is built only when a street is set. City, state and zip are added on a
            // second line after Common.Globals.sLF. For example, street S, city C, state T and zip
            // Z give "S ", a line feed, then "C, T Z" once the trailing comma is cut. A street
            // with no city, state or zip leaves the street plus one trailing space.
            if (CNN.streetname.Trim() != string.Empty)
            {
                CNN.address = CNN.streetname.Trim() + " ";
            }
            if (CNN.address != string.Empty && (CNN.cityname.Trim() != string.Empty || CNN.statename.Trim() != string.Empty || CNN.zipcode.Trim() != string.Empty))
            {
                CNN.address = CNN.address + Common.Globals.sLF;
                if (CNN.cityname.Trim() != string.Empty)
                {
                    CNN.address = CNN.address + CNN.cityname.Trim() + ", ";
                }
                if (CNN.statename.Trim() != string.Empty)
                {
                    CNN.address = CNN.address + CNN.statename.Trim() + " ";
                }
                if (CNN.zipcode.Trim() != string.Empty)
                {
                    CNN.address = CNN.address + CNN.zipcode.Trim() + ",";
                }
                // Removes the last character, whatever it is: the comma after a zip, the space
                // after a state, or the space after the city's comma. So a city alone ends in
                // "C,".
                CNN.address = CNN.address.Substring(0, CNN.address.Length - 1);
            }
            try
            {
                // ResName2 is not trimmed, unlike the other fields.
                CNN.resname2 = resbundle.GetObject("ResName2").ToString();
            }
            catch (Exception ex)
            {
                CNN.resname2 = "";
            }
            try
            {
                email = resbundle.GetObject("Email").ToString().Trim();
            }
            catch (Exception ex) { email = ""; };
            // Origin is built only while it is empty, so any value already present is kept. It
            // joins street, city, state and zip on one line, as in "S, C, T Z", and a state alone
            // is not enough to start it. A non-empty RestaurantMapAddress then replaces the built
            // text.
            if (Origin.Trim() == string.Empty)
            {
                if (CNN.streetname.Trim() != string.Empty || CNN.cityname.Trim() != string.Empty || CNN.zipcode.Trim() != string.Empty)
                {
                    if (CNN.streetname.Trim() != string.Empty)
                    {
                        Origin = Origin + CNN.streetname.Trim() + ", ";
                    }
                    if (CNN.cityname.Trim() != string.Empty)
                    {
                        Origin = Origin + CNN.cityname.Trim() + ", ";
                    }
                    if (CNN.statename.Trim() != string.Empty)
                    {
                        Origin = Origin + CNN.statename.Trim() + " ";
                    }
                    if (CNN.zipcode.Trim() != string.Empty)
                    {
                        Origin = Origin + CNN.zipcode.Trim() + ",";
                    }
                    Origin = Origin.Substring(0, Origin.Length - 1);
                }
                if (CNN.config("RestaurantMapAddress") != "") CNN.Origin = CNN.config("RestaurantMapAddress"); 
            }
            // RESTARAUNT is the name, plus CRLF and the address when the name is set. An empty
            // name leaves it empty even when an address exists.
            CNN.RESTARAUNT = CNN.resname;
            
            if (CNN.resname != string.Empty)
            {
                CNN.RESTARAUNT = CNN.RESTARAUNT + Common.Globals.CRLF + CNN.address;
            } 
            // The area code is the first three characters of Telinfo as stored, including any
            // punctuation. Shorter values give an empty code.
            if (CNN.telinfo.Length >= 3)
            {
                CNN.currentAreaCode = CNN.telinfo.Substring(0, 3);
            }
            else
            {
                CNN.currentAreaCode = "";
            }
        }

        /// <summary>
        /// Runs systemCleanup, tells the net order server that this station is going offline, and
        /// exits. The set_tag request with ol=0 is sent only when netOrderOnline is set and the
        /// link contains neither this machine's IP nor localhost. Its reply is read and not used.
        /// </summary>
        public static void ExitApp()
        {
           

            GlobalFunctions.systemCleanup();

            String strIp = Common.Globals.GetClientIp();
            if (CNN.netOrderOnline && CNN.netOrderLink.IndexOf(strIp) == -1 && CNN.netOrderLink.ToLower().IndexOf("localhost") == -1)
            {
                String serverstr = CNN.netOrderLink + "/netorder/manage/set_tag.php?db=" + CNN.config("NetOrderDb").Trim() + "&ol=0";
                Uri URL = new Uri(serverstr);
                System.Net.WebClient wc = new System.Net.WebClient();
                String strA = wc.DownloadString(URL);
                strA = strA.Trim();
            }
            // On the host, when NetOrderDb is set, setNetOrderOnOff("0") runs under the same link
            // test, independent of netOrderOnline.
            if (CNN.isHost && CNN.config("NetOrderDb").Trim().Length > 0)
                if (CNN.netOrderLink.IndexOf(strIp) == -1 && CNN.netOrderLink.ToLower().IndexOf("localhost") == -1)
                    CNN.setNetOrderOnOff("0");


            Application.Exit();
        }

        /// <summary>
        /// Returns 1 and removes the last two characters when they equal hf1 or hf2; otherwise
        /// returns 0 and leaves the name unchanged. Names shorter than two characters return 0
        /// before the Substring call, which needs at least two.
        /// </summary>
        public static int ishot(ref string DishName)
        {
            if (DishName.Length <= 1) return 0;
            string st = DishName.Substring(DishName.Length - 2, 2);
            if (st == hf1 | st == hf2)
            {
                DishName = DishName.Substring(0, DishName.Length - 2);
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Reads a two-character color suffix that begins with a colon. The suffix is removed
        /// whenever it starts with a colon, even when DishColor does not contain it. The result is
        /// the first matching DishColor index, or 8 when there is no match or no suffix. Names
        /// shorter than two characters return 8 and are left untouched.
        /// </summary>
        public static int isDishColor(ref string DishName)
        {
            if (DishName.Length <= 1) return 8;
            string st = DishName.Substring(DishName.Length - 2, 2);
            if (st.Substring(0, 1) == ":")
            {
                DishName = DishName.Substring(0, DishName.Length - 2);
                for (int i = 0; i < DishColor.Length; i++)
                {
                    if (DishColor[i] == st) return i;
                }
            }
            return 8;
        }

        /// <summary>
        /// True when vDishID equals one entry of the comma-separated list exactly. Entries are not
        /// trimmed, so in "12, 15" the second entry is " 15" and 15 does not match. An empty list
        /// yields one empty entry, which matches only an empty id.
        /// </summary>
        public static bool isComboSeparator(string vComboSeparator, string vDishID)
        {
            string[] sComboSeparator = vComboSeparator.Split(",".ToCharArray());
            for (int i = 0; i <= sComboSeparator.Length - 1; i++)
            {
                if (sComboSeparator[i] == vDishID)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool findspecial(int spid, ref string ename, ref string cname, ref string NotPrintTo)
        {
            // Reads one row of the special table by S_ID directly from the database through a new
            // MyDBC, closing the connection before using the result. On a hit it fills the English
            // text, the other-language text and NotPrintTo, and returns true. On a miss all three
            // become empty and it returns false.
            MyDBC Tmpconn = new MyDBC();

            // spid is an int, so only a number reaches the SQL text.
            String tmpsqlstr = "select *   from special  where S_ID = " + spid;
            DataTable Tmpds = new DataTable();

            Tmpconn.TableFill(Tmpconn.Mysqlconn, tmpsqlstr, ref Tmpds);
            Tmpconn.Mysqlconn.Close();
            Tmpconn.Mysqlconn.Dispose();
            Tmpconn = null;

            if (Tmpds.Rows.Count > 0)
            {
                ename = Tmpds.Rows[0]["enContent"].ToString().Trim();
                // The Content column is converted by TurnSampleCH when SampleChimeseTexT is set.
                // An empty result falls back to the English text and skips the third-language
                // split.
                cname = boolConfig("SampleChimeseTexT") ? TurnSampleCH(Tmpds.Rows[0]["Content"].ToString().Trim()) : Tmpds.Rows[0]["Content"].ToString().Trim();
                if (cname.Length == 0) { cname = ename; }
                else
                {
                    int indx;
                    // With the third language on, Content holds two parts joined by
                    // ThirdLanguageSeparator. Status 3 keeps the part after the separator and
                    // status 1 the part before it; for example, A|B gives B or A. Text without the
                    // separator is kept whole.
                    if (Lang3 && CNN.LangStatus == 3)
                    {
                        indx = cname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (indx != -1) cname = cname.Substring(indx + 1);

                    }
                    if (Lang3 && CNN.LangStatus == 1)
                    {
                        indx = cname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (indx != -1) cname = cname.Substring(0, indx);
                    }
                }
                // NotPrintTo is returned trimmed, as stored.
                NotPrintTo = Tmpds.Rows[0]["NotPrintTo"].ToString().Trim();

                return true;
            }
            else
            {
                ename = "";
                cname = "";
                NotPrintTo = "";
                return false;
            }
        }

        public static string getspecialname(int spid)
        {
            // Returns a special's English and other-language texts joined by a space.
            // specialdatatable is tried first through Rows.Find, which needs the id as its primary
            // key; on a miss, findspecial queries the database. A special found in neither place
            // gives an empty string.
            DataRow dr = specialdatatable.Rows.Find(spid);
            string tmpstr = "";
            String st1 = "", st2 = "";
            string NotPrintTo;

            if (dr != null)
            {
                st1 = dr["enContent"].ToString();
                st2 = dr["Content"].ToString();
                tmpstr = st1 + " " + (boolConfig("SampleChimeseTexT") ? TurnSampleCH(st2) : st2);
            }
            else
            {
                st1 = "";
                st2 = "";

                NotPrintTo = "";
                if (findspecial(spid, ref st1, ref st2, ref NotPrintTo))
                {
                    tmpstr = st1 + " " + st2;
                }
            }
            int indx;
            // The third-language split is applied to st2 again, replacing the result with st1, a
            // space and the chosen part. When st2 lacks the separator, the earlier result stands.
            if (Lang3 && CNN.LangStatus == 3)
            {
                indx = st2.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (indx != -1) tmpstr = st1 + " " + st2.Substring(indx + 1);

            }
            if (Lang3 && CNN.LangStatus == 1)
            {
                indx = st2.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (indx != -1) tmpstr = st1 + " " + st2.Substring(0, indx);
            }

            return tmpstr;
        }

        public static bool getspecialname(int spid, ref string rname, bool enlanguage)
        {
            // Fills rname with one language of a special. From the cache it uses Content for
            // non-English, falling back to enContent when blank, with optional TurnSampleCH
            // conversion and a third-language split chosen by LangStatus. From the database it
            // uses findspecial's text: English when enlanguage is set, otherwise the other text,
            // or English when that is blank. N/A with false means the special exists in neither
            // place.
            DataRow dr = specialdatatable.Rows.Find(spid);
            if (dr == null)
            {
                string enString = "";
                string rmString = "";
                string NotPrintTo = "";

                if (findspecial(spid, ref enString, ref rmString, ref NotPrintTo))
                {
                    if (enlanguage)
                        rname = enString;
                    else
                    {
                        rname = rmString;
                        if (rname.Trim().Length == 0) rname = enString;  
                    }
                    return true;
                }
                else
                {
                    rname = "N/A";
                    return false;
                }
            }
            else
            {
                String rString;
                if (enlanguage)
                    rString = "enContent";
                else
                    rString = "Content";
                rname = dr[rString].ToString();
                // This first fallback also runs in English mode, where it rereads the same column.
                if (rname.Trim().Length == 0) rname = dr["enContent"].ToString();
                if (boolConfig("SampleChimeseTexT") && !enlanguage) rname = TurnSampleCH(rname);
                // Blankness is checked again after the conversion, so a conversion that yields an
                // empty string still ends in English.
                if (!enlanguage && rname.Trim().Length == 0) rname = dr["enContent"].ToString(); 
                int indx;
                if (Lang3 && CNN.LangStatus == 3)
                {
                    indx = rname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (indx != -1) rname = rname.Substring(indx + 1);

                }
                if (Lang3 && CNN.LangStatus == 1)
                {
                    indx = rname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (indx != -1) rname = rname.Substring(0, indx);
                }
                return true;
            }
        }

        public static bool getspecialname(int spid, ref string rname, int languageid)
        {
            // Works like the bool overload, but driven by languageid: 0 means English and any
            // positive id means the Content column. The split uses languageid itself (3 keeps the
            // part after the separator, 1 the part before) instead of CNN.LangStatus, so the
            // cached result does not depend on the current display status.
            DataRow dr = specialdatatable.Rows.Find(spid);
            if (dr == null)
            {
                string enString = "";
                string rmString = "";
                string NotPrintTo = "";

                if (findspecial(spid, ref enString, ref rmString, ref NotPrintTo))
                {
                    if (languageid == 0)
                        rname = enString;
                    else
                    {
                        rname = rmString;
                        if (rname.Trim().Length == 0) rname = enString;  
                    }
                    return true;
                }
                else
                {
                    rname = "N/A";
                    return false;
                }
            }
            else
            {
                String rString;
                if (languageid == 0)
                    rString = "enContent";
                else
                    rString = "Content";
                rname = dr[rString].ToString();
                if (rname.Trim().Length == 0) rname = dr["enContent"].ToString();
                if (boolConfig("SampleChimeseTexT") && languageid > 0 ) rname = TurnSampleCH(rname);
                if (languageid > 0 && rname.Trim().Length == 0) rname = dr["enContent"].ToString();
                int indx;
                if (Lang3 && languageid == 3 )
                {
                    indx = rname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (indx != -1) rname = rname.Substring(indx + 1);

                }
                if (Lang3 && languageid==1 )
                {
                    indx = rname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (indx != -1) rname = rname.Substring(0,indx);
                }
                return true;
            }
        }
   }
}
