/*
 * Loads the program's runtime configuration into static fields of CNN, CreditFunction and
 * GlobalConstants in two stages: first from keys in the application's appSettings section through
 * a single AppSettingsReader, then from tables in a settings DataSet filled by
 * GlobalFunctions.SafeSettingXmlRead. Each appSettings key is read inside its own try block, so a
 * missing key or an unconvertible value only changes that one field, either to a default or not at
 * all, and never stops the later reads. Several reads depend on flags read earlier in the same
 * call, such as creditcardpayment, TestPhone, IsPrintLabel, CallIDflag and the customer display
 * port, so the order of the blocks matters. Partway through, the connection string is built, host
 * status is decided and mmsetting and LoadSpecialMethod run. The XML tables are handled last
 * inside one outer try whose catch reports the error and resets Printers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO.Ports;


namespace CommonBase
{
    public partial class CNN
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is on static state. Only a few
        /// failures reach the user as dialogs: the edition, the language, the cash drawer command,
        /// the CallID block and the XML stage. Every other failure is silent. Keys whose catch
        /// assigns nothing keep whatever the field held before the call, so calling the method
        /// again does not reset those fields to defaults.
        /// </summary>
        public static void getsettinginfo()
        {
            // TestMAC is set to true before any key is read, and no configuration value can change
            // it here.
            TestMAC = true;
            // One reader serves every key below. GetValue throws when a key is absent from
            // appSettings or when its text cannot be converted to the requested type, and each
            // surrounding catch supplies the fallback for that key alone.
            AppSettingsReader appreader = new AppSettingsReader();
            try
            {
                sAppEdition = System.Convert.ToString(appreader.GetValue("AppEdition", typeof(String)));
            }
            catch (Exception ex)
            {
                // A missing edition key falls back to the standard-edition code. It is one of the
                // few failures shown in a modal dialog, so startup waits here until the user
                // dismisses it.
                sAppEdition = "STND";
                MessageBox.Show("Application Edition setting not found. Default standard edition used.","Error",MessageBoxButtons.OK);
            }
            try
            {
                clang = System.Convert.ToInt32(appreader.GetValue("language", typeof(int)));
            }
            catch (Exception ex)
            {
                // Language falls back to 1 and the user is told. Every later read still runs,
                // because the failure is confined to this block.
                clang = 1;
                MessageBox.Show("Language setting not found. Default language used.");
            }
            try
            {
                // PrintOrderIDInCredit here is CNN's own field. A separate
                // GlobalConstants.blnPrintOrderIDInCredit is filled later from the appsetting
                // table, and the two are never linked in this method.
                PrintOrderIDInCredit = System.Convert.ToBoolean(appreader.GetValue("PrintOrderIDInCredit", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PrintOrderIDInCredit = false;
            }
            // The catch for IfPrintAcountInCredit assigns nothing. A missing or invalid key
            // therefore leaves the field at its previous value rather than a default.
            try
            {
                IfPrintAcountInCredit = System.Convert.ToBoolean(appreader.GetValue("IfPrintAcountInCredit", typeof(Boolean)));
            }
            catch (Exception ex)
            {
            }
            // Room id and cashier id both fall back to 0 when their keys are missing or not
            // integers. The keys are roomid and Cashier, which differ from the field names.
            try
            {
                currroomid = System.Convert.ToInt32(appreader.GetValue("roomid", typeof(int)));
            }
            catch (Exception ex)
            {
                currroomid = 0;
            }
            try
            {
                cashierid = System.Convert.ToInt32(appreader.GetValue("Cashier", typeof(int)));
            }
            catch (Exception ex)
            {
                cashierid = 0;
            }
            // AlsoPrintAlone and AloneDishNotPrintInList are independent flags that both default
            // to false. Neither one affects the reading of the other.
            try
            {
                AlsoPrintAlone = System.Convert.ToBoolean(appreader.GetValue("AlsoPrintAlone", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                AlsoPrintAlone = false;
            }
            try
            {
                AloneDishNotPrintInList = System.Convert.ToBoolean(appreader.GetValue("AloneDishNotPrintInList", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                AloneDishNotPrintInList = false;
            }
            // PrintListOnSendAll is read from configuration only when GeKeyAlsoPrintAlone()
            // returns true. In every other case it ends up true, including when that method
            // returns false or when the key is missing in the read branch. It becomes false only
            // when the method returns true and the key holds an explicit false.
            if (GeKeyAlsoPrintAlone())
            {
                try
                {
                    PrintListOnSendAll = System.Convert.ToBoolean(appreader.GetValue("PrintListOnSendAll", typeof(Boolean)));
                }
                catch (Exception ex)
                {
                    PrintListOnSendAll = true;
                }
            }
            else
            {
                PrintListOnSendAll = true;
            }
            // VIPPointSetting falls back to 1, not 0, when its key is absent.
            try
            {
                VIPPointSetting = System.Convert.ToInt32(appreader.GetValue("VIPPointSetting", typeof(int)));
            }
            catch (Exception ex)
            {
                VIPPointSetting = 1;
            }
            // Three print layout values are read separately: area width (default 240), dish column
            // position (default 25) and price column position (default 180). A configuration that
            // sets only one of them keeps the other two defaults. The keys are PrintAreaWidth,
            // Printdishpos and Printpricepos.
            try
            {
                intPrintAreaWidth = System.Convert.ToInt32(appreader.GetValue("PrintAreaWidth", typeof(int)));
            }
            catch (Exception ex)
            {
                intPrintAreaWidth = 240;
            }
            try
            {
                dishpos = System.Convert.ToInt32(appreader.GetValue("Printdishpos", typeof(int)));
            }
            catch (Exception ex)
            {
                dishpos = 25;
            }
            try
            {
                pricepos = System.Convert.ToInt32(appreader.GetValue("Printpricepos", typeof(int)));
            }
            catch (Exception ex)
            {
                pricepos = 180;
            }
            try
            {
                FixInvoice = System.Convert.ToBoolean(appreader.GetValue("FixInvoice", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                FixInvoice = false;
            }
            // DeleWaitTime falls back to 20 when the key is missing or not an integer.
            try
            {
                DeleWaitTime = System.Convert.ToInt32(appreader.GetValue("DeleWaitTime", typeof(int)));
            }
            catch (Exception ex)
            { DeleWaitTime = 20; }
            // DBserver is a local variable, not a field. It is always assigned before use, and is
            // set to an empty string when DBdir is missing. Later it feeds GlobalLib.builtconstr
            // and the host test, where an empty value means this machine is the host.
            string DBserver;
            try
            {
                DBserver = System.Convert.ToString(appreader.GetValue("DBdir", typeof(String)));
            }
            catch (Exception ex)
            { DBserver = ""; }
            // DBname falls back to a fixed database name when the key is missing. The connection
            // string is built later in this method, after both DBdir and DBname have been read.
            try
            {
                DBname = System.Convert.ToString(appreader.GetValue("DBname", typeof(String)));
            }
            catch (Exception ex)
            { DBname = "jalnoto"; }
            // The area-code and default-zip flags come in pairs with opposite defaults. The
            // general ShowAreaCode and ShowDefaultZipCode default to true, while their delivery
            // counterparts default to false.
            try
            {
                ShowAreaCode = System.Convert.ToBoolean(appreader.GetValue("ShowAreaCode", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                ShowAreaCode = true;
            }
            try
            {
                DeliveryShowAreaCode = System.Convert.ToBoolean(appreader.GetValue("DeliveryShowAreaCode", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                DeliveryShowAreaCode = false;
            }
            try
            {
                ShowOptimizeUnpaidDeliveryOrder = System.Convert.ToBoolean(appreader.GetValue("ShowOptimizeUnpaidDeliveryOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                ShowOptimizeUnpaidDeliveryOrder = false;
            }
            // DiscountPercentOFFOnlyShow is kept as raw text with an empty-string default. Any
            // parsing of its contents happens where it is used, not here.
            try
            {
                DiscountPercentOFFOnlyShow = System.Convert.ToString(appreader.GetValue("DiscountPercentOFFOnlyShow", typeof(String)));
            }
            catch (Exception ex)
            {
                DiscountPercentOFFOnlyShow = "";
            }
            // The next run of order and buffet flags all default to false. Each is read
            // independently, so missing keys do not affect their neighbours.
            try
            {
                PrintOrderNumberReceipt = System.Convert.ToBoolean(appreader.GetValue("PrintOrderNumberReceipt", typeof(Boolean)));
            }
            catch (Exception ex)
            { PrintOrderNumberReceipt = false; }

            try
            {
                BuffetSkipTable = System.Convert.ToBoolean(appreader.GetValue("BuffetSkipTable", typeof(Boolean)));
            }
            catch (Exception ex)
            { BuffetSkipTable = false; }
            try
            {
                NoNeedBuffetTimeWarned = System.Convert.ToBoolean(appreader.GetValue("NoNeedBuffetTimeWarned", typeof(Boolean)));
            }
            catch (Exception ex)
            { NoNeedBuffetTimeWarned = false; }
            try
            {
                ShowPhoneScreenForBuffet = System.Convert.ToBoolean(appreader.GetValue("ShowPhoneScreenForBuffet", typeof(Boolean)));
            }
            catch (Exception ex)
            { ShowPhoneScreenForBuffet = false; }
            try
            {
                UnionOrderPrintUnionPackage = System.Convert.ToBoolean(appreader.GetValue("UnionOrderPrintUnionPackage", typeof(Boolean)));
            }
            catch (Exception ex)
            { UnionOrderPrintUnionPackage = false; }

            try
            {
                PrintBlodTip = System.Convert.ToBoolean(appreader.GetValue("PrintBlodTip", typeof(Boolean)));
            }
            catch (Exception ex)
            { PrintBlodTip = false; }
            try
            {
                ShowDefaultZipCode = System.Convert.ToBoolean(appreader.GetValue("ShowDefaultZipCode", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                ShowDefaultZipCode = true;
            }
            try
            {
                DeliveryShowDefaultZipCode = System.Convert.ToBoolean(appreader.GetValue("DeliveryShowDefaultZipCode", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                DeliveryShowDefaultZipCode = false;
            }
            
            // MainMenuDisableOption is raw text defaulting to empty. CallIDSkipTo, read next,
            // falls back to 5.
            try
            {
                MainMenuDisableOption = System.Convert.ToString(appreader.GetValue("MainMenuDisableOption", typeof(String)));
            }
            catch (Exception ex)
            {
                MainMenuDisableOption = "";
            }
            try
            {
                CallIDSkipTo = System.Convert.ToInt32(appreader.GetValue("CallIDSkipTo", typeof(Int32)));
            }
            catch (Exception ex)
            {
                CallIDSkipTo = 5;
            }
            // The key is IfBarCode while the field is IsBarCode. Renaming either one alone breaks
            // the link between configuration and field.
            try
            {
                IsBarCode = System.Convert.ToBoolean(appreader.GetValue("IfBarCode", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsBarCode = false;
            }
            try
            {
                IsSpecialVersion = System.Convert.ToBoolean(appreader.GetValue("IsSpecialVersion", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsSpecialVersion = false;
            }
            // IsLog4net is set to false on both paths, and no configuration key is read for it.
            try
            {
                IsLog4net = false;
            }
            catch (Exception ex)
            {
                IsLog4net = false;
            }
            try
            {
                SetOrderDefaultToInput = System.Convert.ToBoolean(appreader.GetValue("SetOrderDefaultToInput", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                SetOrderDefaultToInput = false;
            }
            // The key NeedPasswordForTip feeds blnNeedPasswordForTip, and the field defaults to
            // false.
            try
            {
                blnNeedPasswordForTip = System.Convert.ToBoolean(appreader.GetValue("NeedPasswordForTip", typeof(Boolean)));
            }
            catch (Exception ex)
            { blnNeedPasswordForTip = false; }
            // Void information has different defaults for its two destinations. The kitchen flag
            // defaults to false and the package flag defaults to true.
            try
            {
                PrintVoidInformationToKitchen = System.Convert.ToBoolean(appreader.GetValue("PrintVoidInformationToKitchen", typeof(Boolean)));
            }
            catch (Exception ex)
            { PrintVoidInformationToKitchen = false; }
            try
            {
                PrintVoidInformationToPackage = System.Convert.ToBoolean(appreader.GetValue("PrintVoidInformationToPackage", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PrintVoidInformationToPackage = true;
            }
            // An empty customerdisplayport is significant. It makes the block below skip both the
            // baud rate and the buffer size, so those fields keep their previous values.
            try
            {
                customerdisplayport = System.Convert.ToString(appreader.GetValue("customerdisplayport", typeof(String)));
            }
            catch (Exception ex)
            {
                customerdisplayport = string.Empty;
            }
            // customerdisplayDelay falls back to 150 when the key is missing or not an integer.
            try
            {
                customerdisplayDelay = System.Convert.ToInt32(appreader.GetValue("customerdisplayDelay", typeof(int)));
            }
            catch (Exception ex)
            {
                customerdisplayDelay = 150;
            }
            // BackupAllTable falls back to false when its key is missing.
            try
            {
                BackupAllTable = System.Convert.ToBoolean(appreader.GetValue("BackupAllTable", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                BackupAllTable = false;
            }
            try
            {
                customerdisplayType = System.Convert.ToInt32(appreader.GetValue("customerdisplayType", typeof(int)));
            }
            catch (Exception ex)
            {
                customerdisplayType = 0; //0 RS232 line mode, 1: VFD 232, 2:NLP 232
            }
            // The port must be non-empty for customerdisplayBaudRate and customerdisplayBufferSize
            // to be read at all. Without a port, neither field is touched by this method.
            if (customerdisplayport != string.Empty)
            {
                try
                {
                    // Baud rate falls back to 9600, but the next step can replace it. The
                    // configured value is kept only when customerdisplayType is zero or negative.
                    customerdisplayBaudRate = System.Convert.ToInt32(appreader.GetValue("customerdisplayBaudRate", typeof(int)));
                }
                catch (Exception ex)
                {
                    customerdisplayBaudRate = 9600;
                }
                // Any positive display type forces 2400 baud whatever was configured. For example,
                // type 1 with customerdisplayBaudRate set to 9600 ends at 2400. This step must
                // stay after the baud read, or the configured value would overwrite it.
                if (customerdisplayType > 0)
                {
                    customerdisplayBaudRate = 2400;
                }
                try
                {
                    // The buffer size falls back to 512 and, like the baud rate, is read only when
                    // a port is set.
                    customerdisplayBufferSize = System.Convert.ToInt32(appreader.GetValue("customerdisplayBufferSize", typeof(int)));
                }
                catch (Exception ex)
                {
                    customerdisplayBufferSize = 512;
                }
            }
            // CustDispWhenOrder defaults to true, one of the few display flags that is on when its
            // key is absent.
            try
            {
                CustDispWhenOrder = System.Convert.ToBoolean(appreader.GetValue("CustDispWhenOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                CustDispWhenOrder = true;
            }
            // UseFristOrderTime and CataOnlyPackPrinter default to false. NotDiscountMenuCata,
            // read next, is raw text with an empty default.
            try
            {
                UseFristOrderTime = System.Convert.ToBoolean(appreader.GetValue("UseFristOrderTime", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                UseFristOrderTime = false;
            }
            try
            {
                CataOnlyPackPrinter = System.Convert.ToBoolean(appreader.GetValue("CataOnlyPackPrinter", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                CataOnlyPackPrinter = false;
            }
            try
            {
                NotDiscountMenuCata = System.Convert.ToString(appreader.GetValue("NotDiscountMenuCata", typeof(String)));
            }
            catch (Exception ex)
            {
                NotDiscountMenuCata = "";
            }
            try
            {
                // creditcardpayment is read early because later steps depend on it.
                // TipAloneEachSplitPay is read only when it is false, and the appsetting table's
                // TerminalPay column is overridden to true when it is false. Moving this read
                // below either of those would change their results.
                creditcardpayment = System.Convert.ToBoolean(appreader.GetValue("creditcardpayment", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                creditcardpayment = false;
            }
            // The check-in and per-payment password flags default to false. MustCheckInToPay, read
            // much later, is a separate flag with its own key.
            try
            {
                ManageCheckIn = System.Convert.ToBoolean(appreader.GetValue("ManageCheckIn", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                ManageCheckIn = false;
            }
            try
            {
                PasswordForEachPay = System.Convert.ToBoolean(appreader.GetValue("PasswordForEachPay", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PasswordForEachPay = false;
            }
            // paymentAutoConfirm, PrintSplitNumber and IfNeedHostFunction all default to false
            // when their keys are missing.
            try
            {
                paymentAutoConfirm = System.Convert.ToBoolean(appreader.GetValue("paymentAutoConfirm", typeof(Boolean)));
            }

            catch (Exception ex)
            {
                paymentAutoConfirm = false;
            }
            try
            {
                PrintSplitNumber = System.Convert.ToBoolean(appreader.GetValue("PrintSplitNumber", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PrintSplitNumber = false;
            }
            try
            {
                IfNeedHostFunction = System.Convert.ToBoolean(appreader.GetValue("IfNeedHostFunction", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IfNeedHostFunction = false;
            }
            // The dine-in party settings form a group. Three flags default to false, and
            // DineInPartyNumberOfPeople defaults to 0, so with no keys set the party feature
            // starts with no threshold count.
            try
            {
                DineInkitchenNumberOfPeople = System.Convert.ToBoolean(appreader.GetValue("DineInkitchenNumberOfPeople", typeof(Boolean)));
            }

            catch (Exception ex)
            {
                DineInkitchenNumberOfPeople = false;
            }
            try
            {
                DineInPartyFunction = System.Convert.ToBoolean(appreader.GetValue("DineInPartyFunction", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                DineInPartyFunction = false;
            }
            try
            {
                DineInPartyAutoTip = System.Convert.ToBoolean(appreader.GetValue("DineInPartyAutoTip", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                DineInPartyAutoTip = false;
            }
            try
            {
                DineInPartyNumberOfPeople = System.Convert.ToInt32(appreader.GetValue("DineInPartyNumberOfPeople", typeof(Int32)));
            }
            catch (Exception ex)
            {
                DineInPartyNumberOfPeople = 0;
            }
            // IfChangeTableColor is fed by the key longTimeFlag, not by a key of its own name.
            try
            {
                IfChangeTableColor = System.Convert.ToBoolean(appreader.GetValue("longTimeFlag", typeof(Boolean)));
            }
            catch (Exception ex)
            { IfChangeTableColor = false; }
            try
            {
                flagSettingTime = System.Convert.ToDouble(appreader.GetValue("flagSettingTime", typeof(String)));
            }
            catch (Exception ex)
            { flagSettingTime = 0; }
            try
            {
                tableColorFlag = System.Convert.ToBoolean(appreader.GetValue("tableColorFlag", typeof(Boolean)));
            }
            catch (Exception ex)
            { tableColorFlag = false; }
            // dinnerHour and dinnerMin are fetched as text and parsed as whole numbers. "17" gives
            // 17, while "17.5" or an empty value throws and falls back to 0. No range check is
            // applied, so 25 or 70 would be accepted as given.
            try
            {
                dinnerHour = System.Convert.ToInt32(appreader.GetValue("dinnerHour", typeof(String)));
            }
            catch (Exception ex)
            { dinnerHour = 0; }
            try
            {
                dinnerMin = System.Convert.ToInt32(appreader.GetValue("dinnerMin", typeof(String)));
            }
            catch (Exception ex)
            { dinnerMin = 0; }

            // The keys are ShowSpecialSeq and ShowSpecialCatSeq, without the bln prefix of the
            // fields, and both default to false.
            try
            {
                blnShowSpecialSeq = System.Convert.ToBoolean(appreader.GetValue("ShowSpecialSeq", typeof(Boolean)));
            }
            catch (Exception ex)
            { blnShowSpecialSeq = false; }

            try
            {
                blnShowSpecialCatSeq = System.Convert.ToBoolean(appreader.GetValue("ShowSpecialCatSeq", typeof(Boolean)));
            }
            catch (Exception ex)
            { blnShowSpecialCatSeq = false; }
            // These two go into CreditFunction's static fields rather than CNN's.
            // Pre-authorisation defaults to true and sale defaults to false, so with no keys the
            // credit method is pre-auth. Both are read independently, and configuration can set
            // both true.
            try
            {
                CreditFunction.CreditMethodISPrevAuth = System.Convert.ToBoolean(appreader.GetValue("creditMethodIsPrevAuth", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                CreditFunction.CreditMethodISPrevAuth = true;
            }
            try
            {
                CreditFunction.CreditMethodISSale = System.Convert.ToBoolean(appreader.GetValue("CreditMethodISSale", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                CreditFunction.CreditMethodISSale = false;
            }

            // defaultloadpage and defaultphoneOrderType are integers defaulting to 0.
            // NotPrintNameOfRestaurant, read between them, defaults to false.
            try
            {
                defaultloadpage = System.Convert.ToInt32(appreader.GetValue("defaultloadpage", typeof(Int32)));
            }
            catch (Exception ex)
            { defaultloadpage = 0; }

            try
            {
                NotPrintNameOfRestaurant = System.Convert.ToBoolean(appreader.GetValue("NotPrintNameOfRestaurant", typeof(Boolean)));
            }
            catch (Exception ex)
            { NotPrintNameOfRestaurant = false; }

            try
            {
                defaultphoneOrderType = System.Convert.ToInt32(appreader.GetValue("defaultphoneOrderType", typeof(Int32)));
            }
            catch (Exception ex)
            { defaultphoneOrderType = 0; }

            // The key is PrinterStation with a capital P, while the field is printerstation.
            try
            {
                printerstation = System.Convert.ToBoolean(appreader.GetValue("PrinterStation", typeof(Boolean)));
            }
            catch (Exception ex)
            { printerstation = false; }

            // Both of these catches assign nothing. A missing IfNeedPasswordInOutOrder or
            // IfPrintWaiterName key therefore keeps the field's earlier value.
            try
            {
                IfNeedPasswordInOutOrder = System.Convert.ToBoolean(appreader.GetValue("IfNeedPasswordInOutOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            {
            }

            try
            {
                IfPrintWaiterName = System.Convert.ToBoolean(appreader.GetValue("IfPrintWaiterName", typeof(Boolean)));
            }
            catch (Exception ex)
            {
            }

            // PrintCheckLanguage defaults to 0, which differs from clang's fallback of 1 above.
            try
            {
                PrintCheckLanguage = System.Convert.ToInt32(appreader.GetValue("PrintCheckLanguage", typeof(Int32)));
            }
            catch (Exception ex)
            { PrintCheckLanguage = 0; }

            // sprintname is fed by the key prints1 and falls back to an empty string.
            try
            {
                sprintname = System.Convert.ToString(appreader.GetValue("prints1", typeof(String)));
            }
            catch (Exception ex)
            { sprintname = string.Empty; }

            // The check font name and the scheduled print server are raw text defaulting to empty
            // strings.
            try
            {
                RegularFontNameInCheck = System.Convert.ToString(appreader.GetValue("RegularFontNameInCheck", typeof(String)));
            }
            catch (Exception ex)
            { RegularFontNameInCheck = string.Empty; }
            
            try
            {
                PrintScheduledServer = System.Convert.ToString(appreader.GetValue("PrintScheduledServer", typeof(String)));
            }
            catch (Exception ex)
            {
                PrintScheduledServer = string.Empty;
            }

            // The TodaysID placement flags default to true for receipt, center, kitchen, order
            // list and package, but TodaysIDinTop defaults to false. CountYearForHistoryOrders,
            // read in the middle of this run, is an integer defaulting to 1.
            try
            {
                TodaysIDinReceipt = System.Convert.ToBoolean(appreader.GetValue("TodaysIDinReceipt", typeof(Boolean)));
            }
            catch (Exception ex)
            { TodaysIDinReceipt = true; }
            try
            {
                TodaysIDinCenter = System.Convert.ToBoolean(appreader.GetValue("TodaysIDinCenter", typeof(Boolean)));
            }
            catch (Exception ex)
            { TodaysIDinCenter = true; }
            try
            {
                TodaysIDinKitchen = System.Convert.ToBoolean(appreader.GetValue("TodaysIDinKitchen", typeof(Boolean)));
            }
            catch (Exception ex)
            { TodaysIDinKitchen = true; }
            try
            {
                TodaysIDinOrderList = System.Convert.ToBoolean(appreader.GetValue("TodaysIDinOrderList", typeof(Boolean)));
            }
            catch (Exception ex)
            { TodaysIDinOrderList = true; }
            try
            {
                CountYearForHistoryOrders = System.Convert.ToInt32(appreader.GetValue("CountYearForHistoryOrders", typeof(Int32)));
            }
            catch (Exception ex)
            {
                CountYearForHistoryOrders = 1;
            }
            try
            {
                TodaysIDinPackage = System.Convert.ToBoolean(appreader.GetValue("TodaysIDinPackage", typeof(Boolean)));
            }
            catch (Exception ex)
            { TodaysIDinPackage = true; }
            try
            {
                TodaysIDinTop = System.Convert.ToBoolean(appreader.GetValue("TodaysIDinTop", typeof(Boolean)));
            }
            catch (Exception ex)
            { TodaysIDinTop = false; }

            // sDineInTypeOrderNo is a boolean despite its prefix. It is read from the key
            // DineInTypeOrderNo and defaults to true.
            try
            {
                sDineInTypeOrderNo = System.Convert.ToBoolean(appreader.GetValue("DineInTypeOrderNo", typeof(Boolean)));
            }
            catch (Exception ex)
            { sDineInTypeOrderNo = true; }
            // The short-print flags for package, general and check, along with IsOrderReady and
            // OnlySaveToHome, all default to false when absent.
            try
            {
                PrtCashierReportinEmployeeReport = System.Convert.ToBoolean(appreader.GetValue("PrtCashierReportinEmployeeReport", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PrtCashierReportinEmployeeReport = false;
            }
            try
            {
                isPrintPackageShort = System.Convert.ToBoolean(appreader.GetValue("isPrintPackageShort", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                isPrintPackageShort = false;
            }
            try
            {
                IsPrintShort = System.Convert.ToBoolean(appreader.GetValue("IsPrintShort", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsPrintShort = false;
            }
            try
            {
                isPrintCheckShort = System.Convert.ToBoolean(appreader.GetValue("isPrintCheckShort", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                isPrintCheckShort = false;
            }
            try
            {
                IsOrderReady = System.Convert.ToBoolean(appreader.GetValue("IsOrderReady", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsOrderReady = false;
            }
            try
            {
                OnlySaveToHome = System.Convert.ToBoolean(appreader.GetValue("OnlySaveToHome", typeof(Boolean)));

            }
            catch (Exception ex)
            {
                OnlySaveToHome = false;
            }
            // IsPrintLabel must be read before the block below, because it decides whether any
            // label printer settings are read at all.
            try
            {
                IsPrintLabel = System.Convert.ToBoolean(appreader.GetValue("IsPrintLabel", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsPrintLabel = false;
            }
            // Label settings are read only when label printing is on. Otherwise LabelPrinterID,
            // LabelPrinterPort, LabelEPLQComm, LabelFontName, LabelFontSize and LabelFont keep
            // their previous values.
            if (IsPrintLabel)
            {
                try
                {
                    LabelPrinterID = System.Convert.ToInt32(appreader.GetValue("LabelPrinterID", typeof(Int32)));
                }
                catch (Exception ex)
                {
                    LabelPrinterID = 0;
                }
                try
                {
                    LabelPrinterPort = System.Convert.ToString(appreader.GetValue("LabelPrinterPort", typeof(String)));
                }
                catch (Exception ex)
                {
                    LabelPrinterPort = "";
                }
                try
                {
                    // LabelEPLQComm is stored exactly as read. When the key is missing it falls
                    // back to a fixed command string.
                    LabelEPLQComm = System.Convert.ToString(appreader.GetValue("LabelEPLQComm", typeof(String)));
                }
                catch (Exception ex)
                {
                    LabelEPLQComm = "Q230,30";
                }
                try
                {
                    LabelFontName = System.Convert.ToString(appreader.GetValue("LabelFontName", typeof(String)));
                }
                catch (Exception ex)
                {
                    LabelFontName = "Courier New";
                }
                try
                {
                    LabelFontSize = System.Convert.ToInt32(appreader.GetValue("LabelFontSize", typeof(int)));
                }
                catch (Exception ex)
                {
                    LabelFontSize = 14;
                }
                // LabelFont is built from the name and size just resolved, for example 14 point
                // Courier New when neither key is set. The constructor sits outside any try, so an
                // exception from it would leave getsettinginfo early.
                LabelFont = new Font(LabelFontName, (float)LabelFontSize);
            }
            // PrintTagForReprint defaults to true when the key is missing.
            try
            {
                PrintTagForReprint = System.Convert.ToBoolean(appreader.GetValue("PrintTagForReprint", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PrintTagForReprint = true;
            }


            // The three logo flags cover general, package and check printing, and each defaults to
            // false. Only IsPrintLogo controls whether the image file is loaded below.
            try
            { IsPrintLogo = System.Convert.ToBoolean(appreader.GetValue("IsPrintLogo", typeof(Boolean))); }
            catch (Exception ex)
            { IsPrintLogo = false; }
            try
            { isPrintPackageLogo = System.Convert.ToBoolean(appreader.GetValue("isPrintPackageLogo", typeof(Boolean))); }
            catch (Exception ex)
            { isPrintPackageLogo = false; }
            try
            { isPrintCheckLogo = System.Convert.ToBoolean(appreader.GetValue("isPrintCheckLogo", typeof(Boolean))); }
            catch (Exception ex)
            { isPrintCheckLogo = false; }
            // The path is read and the image is loaded only when IsPrintLogo is true. A missing
            // key, a bad path or an unreadable file lands in the catch, which clears LogoFilePath
            // but does not assign LogoImage.
            try
            { if (IsPrintLogo) { LogoFilePath = System.Convert.ToString(appreader.GetValue("LogoFilePath", typeof(String))); LogoImage = Image.FromFile(LogoFilePath); } }
            catch (Exception ex)
            {
                LogoFilePath = "";
            }

            // Logo placement defaults are LEFT alignment, TOP vertical alignment, 100 width and 68
            // height. These are stored as given, with no range or value check.
            try
            { PrintLogoAlign = System.Convert.ToString(appreader.GetValue("PrintLogoAlign", typeof(String)));
            }
            catch (Exception ex)
            { PrintLogoAlign = "LEFT"; }
            try
            { PrintLogoVAlign = System.Convert.ToString(appreader.GetValue("PrintLogoVAlign", typeof(String))); }
            catch (Exception ex)
            { PrintLogoVAlign = "TOP"; }
            try
            { PrintLogoWidth = System.Convert.ToInt32(appreader.GetValue("PrintLogoWidth", typeof(Int32))); }
            catch (Exception ex)
            { PrintLogoWidth = 100; }
            try
            { PrintLogoHeigh = System.Convert.ToInt32(appreader.GetValue("PrintLogoHeigh", typeof(Int32))); }
            catch (Exception ex)
            { PrintLogoHeigh = 68; }
            // SpecialStyle is stored as text, defaulting to "0". It is then trimmed and mapped to
            // a FontStyle below.
            try
            {
                SpecialStyle = System.Convert.ToString(appreader.GetValue("SpecialStyle", typeof(String)));
            }
            catch (Exception ex)
            { SpecialStyle = "0"; }

            // "1" maps to Regular, "2" to Bold, "3" to Underline and "4" to Strikeout. Anything
            // else, including the default "0", an empty string or "5", gives Italic. Trimming
            // means " 2 " also selects Bold.
            if (SpecialStyle.Trim() == "1")
                SpFntStyle = FontStyle.Regular;
            else if (SpecialStyle.Trim() == "2")
                SpFntStyle = FontStyle.Bold;
            else if (SpecialStyle.Trim() == "3")
                SpFntStyle = FontStyle.Underline;
            else if (SpecialStyle.Trim() == "4")
                SpFntStyle = FontStyle.Strikeout;
            else
                SpFntStyle = FontStyle.Italic;
            // When getOSVersion() returns 10, SpFntStyle, font_Bold and font_Italic are all set to
            // Regular. This runs after the mapping above and overrides it. For example,
            // SpecialStyle "2" still ends as Regular on that version.
            if (getOSVersion() == 10)
            {
                SpFntStyle = FontStyle.Regular;
                font_Bold = FontStyle.Regular;
                font_Italic = FontStyle.Regular;
            }

            // LangSeqPrint defaults to 1 and Win10CharLineforPrintTickets defaults to false.
            try
            {
                LangSeqPrint = System.Convert.ToInt32(appreader.GetValue("LangSeqPrint", typeof(Int32)));
            }
            catch (Exception ex)
            { LangSeqPrint = 1; }

            try
            {
                Win10CharLineforPrintTickets = System.Convert.ToBoolean(appreader.GetValue("Win10CharLineforPrintTickets", typeof(Boolean)));
            }
            catch (Exception ex)
            { Win10CharLineforPrintTickets = false; }

            // The pick-up fee, wait fee and check signature flags all default to false when their
            // keys are absent.
            try
            {
                EnablePickUpFee = System.Convert.ToBoolean(appreader.GetValue("EnablePickUpFee", typeof(Boolean)));
            }
            catch (Exception ex)
            { EnablePickUpFee = false; }

            try
            {
                EnableWaitFee = System.Convert.ToBoolean(appreader.GetValue("EnableWaitFee", typeof(Boolean)));
            }
            catch (Exception ex)
            { EnableWaitFee = false; }
            try
            {
                CheckReceiptNoPrintSignature = System.Convert.ToBoolean(appreader.GetValue("CheckReceiptNoPrintSignature", typeof(Boolean)));
            }
            catch (Exception ex)
            { CheckReceiptNoPrintSignature = false; }
            // maxSection falls back to 10 when the key is missing or not an integer.
            try
            {
                maxSection = System.Convert.ToInt32(appreader.GetValue("maxSection", typeof(int)));
            }
            catch (Exception ex)
            {
                maxSection = 10;
            }

            try
            {
                SessionLogin = System.Convert.ToBoolean(appreader.GetValue("SessionLogin", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                SessionLogin = false;
            }
            try
            {
                NeedPrintColor = System.Convert.ToBoolean(appreader.GetValue("NeedPrintColor", typeof(Boolean)));
            }
            catch (Exception ex)
            { NeedPrintColor = false; }
            // IsBackgroundPrint is one of the flags that is on by default. A missing key gives
            // true.
            try
            {
                IsBackgroundPrint = System.Convert.ToBoolean(appreader.GetValue("IsBackgroundPrint", typeof(Boolean)));
            }
            catch (Exception ex)
            { IsBackgroundPrint = true; }

            // MustCheckInToPay, NotPrintSpecial, TOGOPrintRed and ForceCreditCardPayment all
            // default to false when absent.
            try
            {
                MustCheckInToPay = System.Convert.ToBoolean(appreader.GetValue("MustCheckInToPay", typeof(Boolean)));
            }
            catch (Exception ex)
            { MustCheckInToPay = false; }

            try
            {
                NotPrintSpecial = System.Convert.ToBoolean(appreader.GetValue("NotPrintSpecial", typeof(Boolean)));
            }
            catch (Exception ex)
            { NotPrintSpecial = false; }
            try
            {
                TOGOPrintRed = System.Convert.ToBoolean(appreader.GetValue("TOGOPrintRed", typeof(Boolean)));
            }
            catch (Exception ex)
            { TOGOPrintRed = false; }

            try
            {
                ForceCreditCardPayment = System.Convert.ToBoolean(appreader.GetValue("ForceCreditCardPayment", typeof(Boolean)));
            }
            catch (Exception ex)
            { ForceCreditCardPayment = false; }

            // The gift card settings have mixed defaults. GiftCardVersion falls back to 1,
            // PasswordForGiftCard to true, AdminPwdForGiftCard to false and
            // GiftReportShowAllCardInfo to true.
            try
            {
                GiftCardVersion = System.Convert.ToInt32(appreader.GetValue("GiftCardVersion", typeof(Int32)));
            }
            catch (Exception ex)
            { GiftCardVersion = 1; }

            try
            {
                PasswordForGiftCard = System.Convert.ToBoolean(appreader.GetValue("PasswordForGiftCard", typeof(Boolean)));
            }
            catch (Exception ex)
            { PasswordForGiftCard = true; }

            try
            {
                AdminPwdForGiftCard = System.Convert.ToBoolean(appreader.GetValue("AdminPwdForGiftCard", typeof(Boolean)));
            }
            catch (Exception ex)
            { AdminPwdForGiftCard = false; }

            try
            {
                ShowCustomerList = System.Convert.ToBoolean(appreader.GetValue("ShowCustomerList", typeof(Boolean)));
            }
            catch (Exception ex)
            { ShowCustomerList = false; }

            try
            {
                GiftReportShowAllCardInfo = System.Convert.ToBoolean(appreader.GetValue("GiftReportShowAllCardInfo", typeof(Boolean)));
            }
            catch (Exception ex)
            { GiftReportShowAllCardInfo = true; }

            // CouponVersion falls back to 0, unlike GiftCardVersion above, which falls back to 1.
            try
            {
                CouponVersion = System.Convert.ToInt32(appreader.GetValue("CouponVersion", typeof(Int32)));
            }
            catch (Exception ex)
            { CouponVersion = 0; }

            // FakeCreditCardAuth defaults to false, so it takes effect only when the key
            // explicitly says true.
            try
            {
                FakeCreditCardAuth = System.Convert.ToBoolean(appreader.GetValue("FakeCreditCardAuth", typeof(Boolean)));
            }
            catch (Exception ex)
            { FakeCreditCardAuth = false; }

            try
            {
                GuidAvoidCacheLog = System.Convert.ToBoolean(appreader.GetValue("GuidAvoidCacheLog", typeof(Boolean)));
            }
            catch (Exception ex)
            { GuidAvoidCacheLog = false; }

            // The package and kitchen customer-information flags default to false. The pick-up
            // variant has its own key, separate from the general one.
            try
            {
                PackageNoDetailFee = System.Convert.ToBoolean(appreader.GetValue("PackageNoDetailFee", typeof(Boolean)));
            }
            catch (Exception ex)
            { PackageNoDetailFee = false; }

            try
            {
                PrintCustomerInformationToKitchen = System.Convert.ToBoolean(appreader.GetValue("PrintCustomerInformationToKitchen", typeof(Boolean)));
            }
            catch (Exception ex)
            { PrintCustomerInformationToKitchen = false; }

            try
            {
                PickupPrintCustomerInformationToKitchen = System.Convert.ToBoolean(appreader.GetValue("PickupPrintCustomerInformationToKitchen", typeof(Boolean)));
            }
            catch (Exception ex)
            { PickupPrintCustomerInformationToKitchen = false; }
            try
            {
                TrimBlankLineInPackageTop = System.Convert.ToBoolean(appreader.GetValue("TrimBlankLineInPackageTop", typeof(Boolean)));
            }
            catch (Exception ex)
            { TrimBlankLineInPackageTop = false; }
            try
            {
                TrimBlankLineInPackageBottom = System.Convert.ToBoolean(appreader.GetValue("TrimBlankLineInPackageBottom", typeof(Boolean)));
            }
            catch (Exception ex)
            { TrimBlankLineInPackageBottom = false; }

            // DineInSkipTableSelect and TryPrinterInvalid both default to false when their keys
            // are absent.
            try
            {
                DineInSkipTableSelect = System.Convert.ToBoolean(appreader.GetValue("DineInSkipTableSelect", typeof(Boolean)));
            }
            catch (Exception ex)
            { DineInSkipTableSelect = false; }

            try
            {
                TryPrinterInvalid = System.Convert.ToBoolean(appreader.GetValue("TryPrinterInvalid", typeof(Boolean)));
            }
            catch (Exception ex)
            { TryPrinterInvalid = false; }

            // The two picture settings are kept as raw text with empty defaults, and no file is
            // opened here. This differs from the logo, which is loaded when it is read.
            try
            { PicturePrintInPackage = System.Convert.ToString(appreader.GetValue("PicturePrintInPackage", typeof(String))); }
            catch (Exception ex)
            { PicturePrintInPackage = ""; }

            try
            {
                PicturePrintInCheck = System.Convert.ToString(appreader.GetValue("PicturePrintInCheck", typeof(String)));
            }
            catch (Exception ex)
            { PicturePrintInCheck = ""; }

            // CheckTipsFontSize falls back to 10 when the key is missing or not an integer.
            try
            {
                CheckTipsFontSize = System.Convert.ToInt32(appreader.GetValue("CheckTipsFontSize", typeof(Int32)));
            }
            catch (Exception ex)
            { CheckTipsFontSize = 10; }
            // A positive CheckTipsFontBold sets the tip font to Bold; for example, 1 gives Bold. A
            // missing or non-integer key gives Regular.
            int nTipsFontBold;
            try
            {
                nTipsFontBold = System.Convert.ToInt32(appreader.GetValue("CheckTipsFontBold", typeof(Int32)));
                if (nTipsFontBold > 0)
                    CheckTipsFontBold = FontStyle.Bold;
            }
            catch (Exception ex)
            { CheckTipsFontBold = FontStyle.Regular; }

            try
            {
                printnote = System.Convert.ToBoolean(appreader.GetValue("printnote", typeof(Boolean)));
            }
            catch (Exception ex)
            { printnote = false; }

            // BlankBeforeSpec defaults to four spaces rather than an empty string. This matters if
            // the value is used as a prefix.
            try
            {
                BlankBeforeSpec = System.Convert.ToString(appreader.GetValue("BlankBeforeSpec", typeof(String)));
            }
            catch (Exception ex)
            { BlankBeforeSpec = "    "; }

            try
            {
                PackagePrinterPort = System.Convert.ToString(appreader.GetValue("PackagePrinterPort", typeof(String)));
            }
            catch (Exception ex)
            { PackagePrinterPort = string.Empty; }

            // The key is Cashdrawerport with a capital C, while the field is cashdrawerport.
            try
            {
                cashdrawerport = System.Convert.ToString(appreader.GetValue("Cashdrawerport", typeof(String)));
            }
            catch (Exception ex)
            { cashdrawerport = string.Empty; }

            // A missing CashdrawerCommandString shows a dialog. cashdrawercodes and
            // cashdrawerstringConfig are then left at their previous values.
            try
            {
                String cashdrawerCommandString = string.Empty;
                string cashdrawerchSplit = ",";
                cashdrawerCommandString = System.Convert.ToString(appreader.GetValue("CashdrawerCommandString", typeof(String)));
                // The raw command text is passed to GetIntFromString with a comma separator, and
                // the result is stored in cashdrawercodes. The unparsed text is kept in
                // cashdrawerstringConfig only if that call returns normally.
                cashdrawercodes = GetIntFromString(cashdrawerCommandString, cashdrawerchSplit);
                cashdrawerstringConfig = cashdrawerCommandString;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cashdrawercommand setting not found. Feature disabled.");
            }

            // The whole CallID group shares one outer catch. A missing CallIDflag, ComPort or
            // ModemInitString key shows a dialog and forces CallIDflag to false. The nested reads
            // have their own fallbacks and cannot trigger that.
            try
            {
                CallIDflag = System.Convert.ToBoolean(appreader.GetValue("CallIDflag", typeof(Boolean)));
                // When the flag is false, none of the modem settings below are read, and they keep
                // their previous values.
                if (CallIDflag)
                {
                    string chSplitPortStr = ",";
                    ComPortStr = System.Convert.ToString(appreader.GetValue("ComPort", typeof(String)));
                    // ComPorts is parsed only from non-empty text. An empty ComPort leaves
                    // ComPorts unchanged.
                    if (ComPortStr.Length > 0)
                    {
                        ComPorts = GetIntFromString(ComPortStr, chSplitPortStr);
                    }
                    // ModemInitString has no try of its own. Its absence falls through to the
                    // outer catch and disables CallID, even after ComPorts has already been set.
                    ModemInitString = System.Convert.ToString(appreader.GetValue("ModemInitString", typeof(String)));
                    try
                    {
                        // The modem scan interval falls back to 500, the baud rate to 9600 and the
                        // buffer size to 4096. Each fallback applies only to its own key.
                        ScanCallerModemInterval = System.Convert.ToInt32(appreader.GetValue("ScanCallerModemInterval", typeof(Int32)));
                    }
                    catch (Exception ex)
                    { ScanCallerModemInterval = 500; }

                    try
                    {
                        CallerModemBaudRate = System.Convert.ToInt32(appreader.GetValue("CallerModemBaudRate", typeof(Int32)));
                    }
                    catch (Exception ex)
                    { CallerModemBaudRate = 9600; }

                    try
                    {
                        CallerModemBufferSize = System.Convert.ToInt32(appreader.GetValue("CallerModemBufferSize", typeof(Int32)));
                    }

                    catch (Exception ex)
                    {
                        CallerModemBufferSize = 4096;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CallID setting not found, CallID feature disabled.");
                CallIDflag = false;
            }

            // The connection string is built into connStr from the DBserver local resolved above.
            // It therefore depends on the DBdir read earlier in this method.
            GlobalLib.builtconstr(DBserver, ref connStr);
            // cliplocalAddr holds the text of this machine's addresses as returned by
            // GlobalFunctions. The host test below searches it for DBserver.
            string cliplocalAddr = GlobalFunctions.GetClientAllIp();
            if (DBserver == "") isHost = true;
            else if (System.Text.RegularExpressions.Regex.IsMatch(cliplocalAddr, @"(?<![\d.])" + System.Text.RegularExpressions.Regex.Escape(DBserver) + @"(?![\d.])") || DBserver == GlobalFunctions.GetClientName()) isHost = true;
            // mmsetting and LoadSpecialMethod run at this point in the sequence. While they run,
            // every field assigned later in this method still holds its value from before the
            // call.
            mmsetting();
            LoadSpecialMethod();
            // PrintTips and PrintSeparateMap use bare catches with no fallback, so a missing key
            // leaves each field unchanged.
            try { PrintTips = System.Convert.ToBoolean(appreader.GetValue("PrintTips", typeof(Boolean))); } catch { }
            try { PrintSeparateMap = System.Convert.ToBoolean(appreader.GetValue("PrintSeparateMap", typeof(Boolean))); } catch { }

            // PrintWaitingReceipt defaults to false, and its message falls back to a short
            // thank-you text.
            try
            {
                PrintWaitingReceipt = System.Convert.ToBoolean(appreader.GetValue("PrintWaitingReceipt", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PrintWaitingReceipt = false;
            }
            try
            {
                PrintWaitingReceiptMSG = System.Convert.ToString(appreader.GetValue("PrintWaitingReceiptMSG", typeof(String)));
            }
            catch (Exception ex)
            {
                PrintWaitingReceiptMSG = "Thank you.";
            }

            // These one-line reads have no fallback. Any missing or invalid key keeps the field's
            // previous value. The three print-count keys are looked up by names ending in a space.
            try { KitchenPrintCount = System.Convert.ToInt32(appreader.GetValue("KitchenPrintCount ", typeof(int))); } catch { }
            try { PackagePrintCount = System.Convert.ToInt32(appreader.GetValue("PackagePrintCount ", typeof(int))); } catch { }
            try { DeliveryPackagePrintCount = System.Convert.ToInt32(appreader.GetValue("DeliveryPackagePrintCount ", typeof(int))); } catch { }
            try { NoSaleRequiredPassword = System.Convert.ToBoolean(appreader.GetValue("NoSaleRequiredPassword", typeof(Boolean))); } catch { }
            try { EnableQuickCasher = System.Convert.ToBoolean(appreader.GetValue("EnableQuickCasher", typeof(Boolean))); } catch { }
            // DefaultDeliveryFee is read as a double and keeps its prior value on failure, like
            // the other one-line reads around it.
            try { DefaultDeliveryFee = System.Convert.ToDouble(appreader.GetValue("DefaultDeliveryFee", typeof(Double))); } catch { }
            try { PackagePrintLanguage = System.Convert.ToInt32(appreader.GetValue("PackagePrintLanguage", typeof(int))); } catch { }
            try { DefaultLanguage = System.Convert.ToInt32(appreader.GetValue("DefaultLanguage", typeof(int))); } catch { }
            try { EatInNeedPassword = System.Convert.ToBoolean(appreader.GetValue("EatInNeedPassword", typeof(Boolean))); } catch { }
            try { ChangeOrderNeedAdmin = System.Convert.ToBoolean(appreader.GetValue("ChangeOrderNeedAdmin", typeof(Boolean))); } catch { }
            // The exit password flags, unlike the one-line reads around them, reset to false on
            // failure.
            try
            { ExitNeedAdminPassword = System.Convert.ToBoolean(appreader.GetValue("ExitNeedAdminPassword", typeof(Boolean))); }
            catch { ExitNeedAdminPassword = false; }
            try
            { ExitNeedBossPassword = System.Convert.ToBoolean(appreader.GetValue("ExitNeedBossPassword", typeof(Boolean))); }
            catch { ExitNeedBossPassword = false; }
            try { PrintCheckReturnToMain = System.Convert.ToBoolean(appreader.GetValue("PrintCheckReturnToMain", typeof(Boolean))); } catch { }
            // IsWaiterTempCashier and the order-type change flags default to false.
            // NotChangeDineinOrderType and NotDineinChangeOrderType are two separate keys.
            try
            {
                IsWaiterTempCashier = System.Convert.ToBoolean(appreader.GetValue("IsWaiterTempCashier", typeof(Boolean)));
            }
            catch (Exception ex)
            { IsWaiterTempCashier = false; }
            try
            {
                NotChangeDineinOrderType = System.Convert.ToBoolean(appreader.GetValue("NotChangeDineinOrderType", typeof(Boolean)));
            }
            catch (Exception ex)
            { NotChangeDineinOrderType = false; }
            // IsAddAfterSendAll and IsDirectPayWithoutPrintingPackage both default to false when
            // their keys are absent.
            try
            {
                IsAddAfterSendAll = System.Convert.ToBoolean(appreader.GetValue("IsAddAfterSendAll", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsAddAfterSendAll = false;
            }
            try
            {
                IsDirectPayWithoutPrintingPackage = System.Convert.ToBoolean(appreader.GetValue("IsDirectPayWithoutPrintingPackage", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsDirectPayWithoutPrintingPackage = false;
            }

            try
            {
                NotDineinChangeOrderType = System.Convert.ToBoolean(appreader.GetValue("NotDineinChangeOrderType", typeof(Boolean)));
            }
            catch (Exception ex)
            { NotDineinChangeOrderType = false; }
            try
            {
                PrintCheckNeedPassword = System.Convert.ToBoolean(appreader.GetValue("PrintCheckNeedPassword", typeof(Boolean)));
            }
            catch (Exception ex)
            { PrintCheckNeedPassword = false; }
            // IsTaxAfterDiscount defaults to false, so a missing key keeps tax from being computed
            // after discount.
            try
            {
                IsTaxAfterDiscount = System.Convert.ToBoolean(appreader.GetValue("IsTaxAfterDiscount", typeof(Boolean)));
            }
            catch (Exception ex)
            { IsTaxAfterDiscount = false; }
            // The scale settings come from the keys isScale, ScaleComPort and ScaleUnit. Port 0
            // and an empty unit are the fallbacks.
            try
            {
                ISScale = System.Convert.ToBoolean(appreader.GetValue("isScale", typeof(bool)));
            }
            catch (Exception ex)
            { ISScale = false; }
            try
            {
                IntScaleComPort = System.Convert.ToInt32(appreader.GetValue("ScaleComPort", typeof(Int32)));
            }
            catch (Exception ex)
            { IntScaleComPort = 0; }
            try
            {
                StrScale = System.Convert.ToString(appreader.GetValue("ScaleUnit", typeof(String)));
            }
            catch (Exception ex)
            { StrScale = string.Empty; }
            // These one-line reads keep their previous values on failure.
            try { EnablePayment = System.Convert.ToBoolean(appreader.GetValue("EnablePayment", typeof(Boolean))); } catch { }
            try { PrintCheckAfterDineInSend = System.Convert.ToBoolean(appreader.GetValue("PrintCheckAfterDineInSend", typeof(Boolean))); } catch { }
            try { ShowPaidInPackager = System.Convert.ToBoolean(appreader.GetValue("ShowPaidInPackager", typeof(Boolean))); } catch { }
            // KitchenPrice is fed by the lower-case key kitchenprice and defaults to false.
            try
            { KitchenPrice = System.Convert.ToBoolean(appreader.GetValue("kitchenprice", typeof(Boolean))); }
            catch (Exception ex)
            { KitchenPrice = false; }

            try { showrecieptafterconfirm = System.Convert.ToBoolean(appreader.GetValue("showrecieptafterconfirm", typeof(Boolean))); } catch { }

            // fontsize and fontsizewith keep their earlier values when absent. The two folder
            // paths that follow behave the same way.
            try { fontsize = System.Convert.ToInt32(appreader.GetValue("fontsize", typeof(Int32))); } catch { }
            try { fontsizewith = System.Convert.ToInt32(appreader.GetValue("fontsizewith", typeof(Int32))); } catch { }

            try { sXChargeLocalTranxFolder = System.Convert.ToString(appreader.GetValue("xChargeLocalTranxFolder", typeof(String))); } catch { }
            try { sSignatureImageFolder = System.Convert.ToString(appreader.GetValue("signatureImageFolder", typeof(String))); } catch { }
            // The delivery fee rules and the zip-code autoset flag all default to false.
            try
            {
                DeliveryFeeMustNotZero = System.Convert.ToBoolean(appreader.GetValue("DeliveryFeeMustNotZero", typeof(Boolean)));
            }
            catch (Exception ex)
            { DeliveryFeeMustNotZero = false; }
            try
            {
                CanAddDeliFeeMoreThenMinDeliAmount = System.Convert.ToBoolean(appreader.GetValue("CanAddDeliFeeMoreThenMinDeliAmount", typeof(Boolean)));
            }
            catch (Exception ex)
            { CanAddDeliFeeMoreThenMinDeliAmount = false; }
            try
            {
                DeliveryKeyinAutoSetZipCode = System.Convert.ToBoolean(appreader.GetValue("DeliveryKeyinAutoSetZipCode", typeof(Boolean)));
            }
            catch (Exception ex)
            { DeliveryKeyinAutoSetZipCode = false; }

            //CashierEditOrder
            try
            {
                CashierEditOrder = System.Convert.ToBoolean(appreader.GetValue("CashierEditOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            { CashierEditOrder = false; }
            //CashierPayOrder
            try
            {
                CashierPayOrder = System.Convert.ToBoolean(appreader.GetValue("CashierPayOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            { CashierPayOrder = false; }
            // IsTDC is read here but used at the end of the appSettings stage, where it decides
            // which of two fixed codes VCVvalue receives.
            try
            {
                IsTDC = System.Convert.ToBoolean(appreader.GetValue("IsTDC", typeof(Boolean)));
            }
            catch (Exception ex)
            { IsTDC = false; }
            // SelectLastAddDish defaults to true, unlike most neighbouring flags.
            try
            {
                SelectLastAddDish = System.Convert.ToBoolean(appreader.GetValue("SelectLastAddDish", typeof(Boolean)));
            }
            catch (Exception ex)
            { SelectLastAddDish = true; }

            try
            {
                ShowPhoneScreenForMenu6 = System.Convert.ToBoolean(appreader.GetValue("ShowPhoneScreenForMenu6", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                ShowPhoneScreenForMenu6 = false;
            }

            // The kitchen language flag, split report printing and the two phone limit flags all
            // default to false.
            try
            {
                KitchenLanguageSameAsHomeLanguage = System.Convert.ToBoolean(appreader.GetValue("KitchenLanguageSameAsHomeLanguage", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                KitchenLanguageSameAsHomeLanguage = false;
            }
            try
            {
                SplitPrintForReport = System.Convert.ToBoolean(appreader.GetValue("SplitPrintForReport", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                SplitPrintForReport = false;
            }
            try
            {
                PickUpPhoneLimit = System.Convert.ToBoolean(appreader.GetValue("PickUpPhoneLimit", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                PickUpPhoneLimit = false;
            }
            try
            {
                DeliveryPhoneNoLimit = System.Convert.ToBoolean(appreader.GetValue("DeliveryPhoneNoLimit", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                DeliveryPhoneNoLimit = false;
            }

            // TestPhone must be read before the gate further down. Only when it is true are
            // TestPhoneNumber and TestPhoneName read.
            try
            {
                TestPhone = System.Convert.ToBoolean(appreader.GetValue("TestPhone", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                TestPhone = false;
            }
            // ShowForeButton is raw text with an empty default.
            try
            {
                ShowForeButton = System.Convert.ToString(appreader.GetValue("ShowForeButton", typeof(String)));
            }
            catch (Exception ex)
            {
                ShowForeButton = string.Empty;
            }
            // A non-empty DefinePaymrntTypeCheckNewName replaces entry 7 of both hashpayment and
            // shashpayment. An empty or missing value leaves both arrays untouched, and failures
            // are silent.
            try
            {
                string strGrubHubNameForPayment = System.Convert.ToString(appreader.GetValue("DefinePaymrntTypeCheckNewName", typeof(String)));
                if (strGrubHubNameForPayment.Length > 0)
                {
                    hashpayment[7] = strGrubHubNameForPayment;
                    shashpayment[7] = strGrubHubNameForPayment;
                }
            }
            catch (Exception ex)
            {
            }

            // The check tip percentage flags CheckNo15PercentTip and CheckAdd25PercentTip are
            // independent, and both default to false.
            try
            {
                CheckNo15PercentTip = System.Convert.ToBoolean(appreader.GetValue("CheckNo15PercentTip", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                CheckNo15PercentTip = false;
            }
            try
            {
                CheckAdd25PercentTip = System.Convert.ToBoolean(appreader.GetValue("CheckAdd25PercentTip", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                CheckAdd25PercentTip = false;
            }
            // The two phone service charge flags default to false and are read separately.
            try
            {
                SamplePhoneServiceCharges = System.Convert.ToBoolean(appreader.GetValue("SamplePhoneServiceCharges", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                SamplePhoneServiceCharges = false;
            }
            try
            {
                EnablePhoneServiceCharges = System.Convert.ToBoolean(appreader.GetValue("EnablePhoneServiceCharges", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                EnablePhoneServiceCharges = false;
            }
            // NoDoubleBuffer and the two threading flags, for the cash drawer and the customer
            // display, default to false.
            try
            {
                NoDoubleBuffer = System.Convert.ToBoolean(appreader.GetValue("NoDoubleBuffer", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                NoDoubleBuffer = false;
            }
            try
            {
                isThreadOpenCashrawer = System.Convert.ToBoolean(appreader.GetValue("isThreadOpenCashrawer", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                isThreadOpenCashrawer = false;
            }
            try
            {
                isThreadCustDisp = System.Convert.ToBoolean(appreader.GetValue("isThreadCustDisp", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                isThreadCustDisp = false;
            }
            // ShowPrintAssigned and AdditionDeliveryCustInfoKitchen default to false when their
            // keys are absent.
            try
            {
                ShowPrintAssigned = System.Convert.ToBoolean(appreader.GetValue("ShowPrintAssigned", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                ShowPrintAssigned = false;
            }
            try
            {
                AdditionDeliveryCustInfoKitchen = System.Convert.ToBoolean(appreader.GetValue("AdditionDeliveryCustInfoKitchen", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                AdditionDeliveryCustInfoKitchen = false;
            }

            // EnableSpecialPrice7 defaults to false. kitchenpricePrinterID, read next, is kept as
            // text, not as a number, with an empty default.
            try
            {
                EnableSpecialPrice7 = System.Convert.ToBoolean(appreader.GetValue("EnableSpecialPrice7", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                EnableSpecialPrice7 = false;
            }
            try
            {
                kitchenpricePrinterID = System.Convert.ToString(appreader.GetValue("kitchenpricePrinterID", typeof(String)));
            }
            catch (Exception ex)
            {
                kitchenpricePrinterID = "";
            }
            // kitchenpriceNoSpecial and DefaultPageSettings both default to false when absent.
            try
            {
                kitchenpriceNoSpecial = System.Convert.ToBoolean(appreader.GetValue("kitchenpriceNoSpecial", typeof(Boolean)));
            }
            catch (Exception ex)
            { kitchenpriceNoSpecial = false; }

            try
            {
                DefaultPageSettings = System.Convert.ToBoolean(appreader.GetValue("DefaultPageSettings", typeof(Boolean)));
            }
            catch (Exception ex)
            { DefaultPageSettings = false; }

            // The following flags on time cards, zero prices, sold-out items, blank notes and
            // discount add-up all default to false.
            try
            {
                TimeCardForPassword = System.Convert.ToBoolean(appreader.GetValue("TimeCardForPassword", typeof(Boolean)));
            }
            catch (Exception ex)
            { TimeCardForPassword = false; }

            try
            {
                NoPrintZeroPrice = System.Convert.ToBoolean(appreader.GetValue("NoPrintZeroPrice", typeof(Boolean)));
            }
            catch (Exception ex)
            { NoPrintZeroPrice = false; }

            try
            {
                SoldOutFunction = System.Convert.ToBoolean(appreader.GetValue("SoldOutFunction", typeof(Boolean)));
            }
            catch (Exception ex)
            { SoldOutFunction = false; }

            try
            {
                NewOrderBlankNote = System.Convert.ToBoolean(appreader.GetValue("NewOrderBlankNote", typeof(Boolean)));
            }
            catch (Exception ex)
            { NewOrderBlankNote = false; }

            try
            {
                OrderDiscountAddUp = System.Convert.ToBoolean(appreader.GetValue("OrderDiscountAddUp", typeof(Boolean)));
            }
            catch (Exception ex)
            { OrderDiscountAddUp = false; }


            // The history, employee-card and price-fee flags default to false when absent.
            try
            {
                AllHistoryOrder = System.Convert.ToBoolean(appreader.GetValue("AllHistoryOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            { AllHistoryOrder = false; }

            try
            {
                ReportIncludeHistory = System.Convert.ToBoolean(appreader.GetValue("ReportIncludeHistory", typeof(Boolean)));
            }
            catch (Exception ex)
            { ReportIncludeHistory = false; }
            try
            {
                DeleEmployeeCardWhenDisableEmployee = System.Convert.ToBoolean(appreader.GetValue("DeleEmployeeCardWhenDisableEmployee", typeof(Boolean)));
            }
            catch (Exception ex)
            { DeleEmployeeCardWhenDisableEmployee = false; }
            try
            {
                PrintDishPriceNotIncFee = System.Convert.ToBoolean(appreader.GetValue("PrintDishPriceNotIncFee", typeof(Boolean)));
            }
            catch (Exception ex)
            { PrintDishPriceNotIncFee = false; }
            // The tax/discount swap and customer-info display flags default to false.
            try
            {
                SwapLocationTaxDiscount = System.Convert.ToBoolean(appreader.GetValue("SwapLocationTaxDiscount", typeof(Boolean)));
            }
            catch (Exception ex)
            { SwapLocationTaxDiscount = false; }
            try
            {
                CustInfoNoOtherNotes = System.Convert.ToBoolean(appreader.GetValue("CustInfoNoOtherNotes", typeof(Boolean)));
            }
            catch (Exception ex)
            { CustInfoNoOtherNotes = false; }
            try
            {
                CustInfoNoClearPhone = System.Convert.ToBoolean(appreader.GetValue("CustInfoNoClearPhone", typeof(Boolean)));
            }
            catch (Exception ex)
            { CustInfoNoClearPhone = false; }
            try
            {
                CustInfoHideAddressList = System.Convert.ToBoolean(appreader.GetValue("CustInfoHideAddressList", typeof(Boolean)));
            }
            catch (Exception ex)
            { CustInfoHideAddressList = false; }
            // Hours12Format defaults to false, so a missing key keeps the 24-hour setting.
            try
            {
                Hours12Format = System.Convert.ToBoolean(appreader.GetValue("Hours12Format", typeof(Boolean)));
            }
            catch (Exception ex)
            { Hours12Format = false; }
            // The zero-price, discount-password and reprint flags default to false.
            try
            {
                NotPrintSpecialZeroPrice = System.Convert.ToBoolean(appreader.GetValue("NotPrintSpecialZeroPrice", typeof(Boolean)));
            }
            catch (Exception ex)
            { NotPrintSpecialZeroPrice = false; }
            try
            {
                NoAllPasswordForDiscount = System.Convert.ToBoolean(appreader.GetValue("NoAllPasswordForDiscount", typeof(Boolean)));
            }
            catch (Exception ex)
            { NoAllPasswordForDiscount = false; }
            try
            {
                RePrintSendAllToKitchen = System.Convert.ToBoolean(appreader.GetValue("RePrintSendAllToKitchen", typeof(Boolean)));
            }
            catch (Exception ex)
            { RePrintSendAllToKitchen = false; }
            // WaiterCanShowEmpReport defaults to true, while EmpReportShowDiscount, read next,
            // defaults to false.
            try
            {
                WaiterCanShowEmpReport = System.Convert.ToBoolean(appreader.GetValue("WaiterCanShowEmpReport", typeof(Boolean)));
            }
            catch (Exception ex)
            { WaiterCanShowEmpReport = true; }
            try
            {
                EmpReportShowDiscount = System.Convert.ToBoolean(appreader.GetValue("EmpReportShowDiscount", typeof(Boolean)));
            }
            catch (Exception ex)
            { EmpReportShowDiscount = false; }
            // AddPackageWaitPickUp is an integer defaulting to 0, while AddPackageWaitPickUpCopies
            // is a separate boolean defaulting to false.
            try
            {
                AddPackageWaitPickUp = System.Convert.ToInt32(appreader.GetValue("AddPackageWaitPickUp", typeof(Int32)));
            }
            catch (Exception ex)
            { AddPackageWaitPickUp = 0; }
            try
            {
                AddPackageWaitPickUpCopies = System.Convert.ToBoolean(appreader.GetValue("AddPackageWaitPickUpCopies", typeof(Boolean)));
            }
            catch (Exception ex)
            { AddPackageWaitPickUpCopies = false; }
            // KitchenEachPrintRestoreDefaultPagerSetting defaults to false when absent.
            try
            {
                KitchenEachPrintRestoreDefaultPagerSetting = System.Convert.ToBoolean(appreader.GetValue("KitchenEachPrintRestoreDefaultPagerSetting", typeof(Boolean)));
            }
            catch (Exception ex)
            { KitchenEachPrintRestoreDefaultPagerSetting = false; }
            // CookPrinterPort and ShowMapZipCodeList are raw text defaulting to empty strings.
            try
            {
                CookPrinterPort = System.Convert.ToString(appreader.GetValue("CookPrinterPort", typeof(String)));
            }
            catch (Exception ex)
            {
                CookPrinterPort = string.Empty;
            }
            try
            {
                ShowMapZipCodeList = System.Convert.ToString(appreader.GetValue("ShowMapZipCodeList", typeof(String)));
            }
            catch (Exception ex)
            {
                ShowMapZipCodeList = string.Empty;
            }
            // The street length, boss password, gift card and waiter ownership flags default to
            // false.
            try
            {
                CustInfoStreetMorelen = System.Convert.ToBoolean(appreader.GetValue("CustInfoStreetMorelen", typeof(Boolean)));
            }
            catch (Exception ex)
            { CustInfoStreetMorelen = false; }
            try
            {
                BossPasswordForCashPay = System.Convert.ToBoolean(appreader.GetValue("BossPasswordForCashPay", typeof(Boolean)));
            }
            catch (Exception ex)
            { BossPasswordForCashPay = false; }
            try
            {
                BossPasswordForCashPayDiscount = System.Convert.ToBoolean(appreader.GetValue("BossPasswordForCashPayDiscount", typeof(Boolean)));
            }
            catch (Exception ex)
            { BossPasswordForCashPayDiscount = false; }
            try
            {
                EnableGiftCardForPaymentTypeOnly = System.Convert.ToBoolean(appreader.GetValue("EnableGiftCardForPaymentTypeOnly", typeof(Boolean)));
            }
            catch (Exception ex)
            { EnableGiftCardForPaymentTypeOnly = false; }
            try
            {
                WaiterManagerOnwerOrder = System.Convert.ToBoolean(appreader.GetValue("WaiterManagerOnwerOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            { WaiterManagerOnwerOrder = false; }
            // The phone page, package address and phone popup flags default to false.
            try
            {
                PhonePageQuickSearchCustInfo = System.Convert.ToBoolean(appreader.GetValue("PhonePageQuickSearchCustInfo", typeof(Boolean)));
            }
            catch (Exception ex)
            { PhonePageQuickSearchCustInfo = false; }
            try
            {
                PackagePrintAddredsForTogoWait = System.Convert.ToBoolean(appreader.GetValue("PackagePrintAddredsForTogoWait", typeof(Boolean)));
            }
            catch (Exception ex)
            { PackagePrintAddredsForTogoWait = false; }
            try
            {
                PopupEveryPhoneIn = System.Convert.ToBoolean(appreader.GetValue("PopupEveryPhoneIn", typeof(Boolean)));
            }
            catch (Exception ex)
            { PopupEveryPhoneIn = false; }
            // IncomeReportSampleDineNoPrintWaiter defaults to false when absent.
            try
            {
                IncomeReportSampleDineNoPrintWaiter = System.Convert.ToBoolean(appreader.GetValue("IncomeReportSampleDineNoPrintWaiter", typeof(Boolean)));
            }
            catch (Exception ex)
            { IncomeReportSampleDineNoPrintWaiter = false; }
            // BankLineOnCookPrinter falls back to 0 when its key is missing.
            try
            {
                BankLineOnCookPrinter = System.Convert.ToInt32(appreader.GetValue("BankLineOnCookPrinterr", typeof(Int32)));
            }
            catch (Exception ex)
            { BankLineOnCookPrinter = 0; }
            // GMapShowStyle falls back to 0.
            try
            {
                GMapShowStyle = System.Convert.ToInt32(appreader.GetValue("GMapShowStyle", typeof(int)));
            }
            catch (Exception ex)
            { GMapShowStyle = 0; }
            // The reprint-only-new-items flags for kitchen and package are separate and both
            // default to false.
            try
            {
                OnlyNewMenuInRePrintAddiKitchen = System.Convert.ToBoolean(appreader.GetValue("OnlyNewMenuInRePrintAddiKitchen", typeof(Boolean)));
            }
            catch (Exception ex)
            { OnlyNewMenuInRePrintAddiKitchen = false; }
            try
            {
                OnlyNewMenuInRePrintAddiPackage = System.Convert.ToBoolean(appreader.GetValue("OnlyNewMenuInRePrintAddiPackage", typeof(Boolean)));
            }
            catch (Exception ex)
            { OnlyNewMenuInRePrintAddiPackage = false; }

            // The order list, tip line, tax and void table flags all default to false.
            try
            {
                OrderListNotShowDeliCharge = System.Convert.ToBoolean(appreader.GetValue("OrderListNotShowDeliCharge", typeof(Boolean)));
            }
            catch (Exception ex)
            { OrderListNotShowDeliCharge = false; }

            try
            {
                DinePackagePrintTipLine = System.Convert.ToBoolean(appreader.GetValue("DinePackagePrintTipLine", typeof(Boolean)));
            }
            catch (Exception ex)
            { DinePackagePrintTipLine = false; }
            try
            {
                TipPercentIncludeTax = System.Convert.ToBoolean(appreader.GetValue("TipPercentIncludeTax", typeof(Boolean)));
            }
            catch (Exception ex)
            { TipPercentIncludeTax = false; }
            try
            {
                EnableTaxForDeliveryFee = System.Convert.ToBoolean(appreader.GetValue("EnableTaxForDeliveryFee", typeof(Boolean)));
            }
            catch (Exception ex)
            { EnableTaxForDeliveryFee = false; }
            try
            {
                CLearTableforVoidOrder = System.Convert.ToBoolean(appreader.GetValue("CLearTableforVoidOrder", typeof(Boolean)));
            }
            catch (Exception ex)
            { CLearTableforVoidOrder = false; }

            //DiscountMaxPcToNewValue
            try
            {
                DiscountMaxPcToNewValue = System.Convert.ToInt32(appreader.GetValue("DiscountMaxPcToNewValue", typeof(Int32)));
            }
            catch (Exception ex)
            {
                DiscountMaxPcToNewValue = 0;
            }
            try
            {
                NetBrowerKernel = System.Convert.ToInt32(appreader.GetValue("NetBrowerKernel", typeof(Int32)));
            }
            catch (Exception ex)
            {
                NetBrowerKernel = 1;
            }
            // GoogleAPIKey is stored as read, with an empty string when the key is missing.
            try
            {
                GoogleAPIKey = System.Convert.ToString(appreader.GetValue("GoogleAPIKey", typeof(String)));
            }
            catch (Exception ex)
            {
                GoogleAPIKey = "";
            }
            // The today's-ID report and customer lookup flags default to false when absent.
            try
            {
                OnlyTodaysIDinReport = System.Convert.ToBoolean(appreader.GetValue("OnlyTodaysIDinReport", typeof(Boolean)));
            }
            catch (Exception ex)
            { OnlyTodaysIDinReport = false; }

            try
            {
                CustOrderFirstTime = System.Convert.ToBoolean(appreader.GetValue("CustOrderFirstTime", typeof(Boolean)));
            }
            catch (Exception ex)
            { CustOrderFirstTime = false; }

            try
            {
                CustInfoNameFirstUseCustDB = System.Convert.ToBoolean(appreader.GetValue("CustInfoNameFirstUseCustDB", typeof(Boolean)));
            }
            catch (Exception ex)
            { CustInfoNameFirstUseCustDB = false; }
            // AdditionalKitchenForOrdertype is raw text with an empty default.
            try
            {
                AdditionalKitchenForOrdertype = System.Convert.ToString(appreader.GetValue("AdditionalKitchenForOrdertype", typeof(String)));
            }
            catch (Exception ex)
            { AdditionalKitchenForOrdertype = "";}
            // GiftCardReportListStyle falls back to 0.
            try
            {
                GiftCardReportListStyle = System.Convert.ToInt32(appreader.GetValue("GiftCardReportListStyle", typeof(Int32)));
            }
            catch (Exception ex)
            { GiftCardReportListStyle = 0; }
            // The two total font names default to empty strings when their keys are missing.
            try
            {
                TotalFontName = System.Convert.ToString(appreader.GetValue("TotalFontName", typeof(String)));
            }
            catch (Exception ex)
            { TotalFontName = ""; }
            try
            {
                ExpTotalFontName = System.Convert.ToString(appreader.GetValue("ExpTotalFontName", typeof(String)));
            }
            catch (Exception ex)
            { ExpTotalFontName = ""; }
            // PhoneInChangeTo falls back to an empty string. The block below acts only on its
            // trimmed, non-empty form.
            try
            {
                PhoneInChangeTo = System.Convert.ToString(appreader.GetValue("PhoneInChangeTo", typeof(String)));
            }
            catch (Exception ex)
            { PhoneInChangeTo = ""; }
            // A non-blank PhoneInChangeTo replaces entry 4 of all five order-type name arrays with
            // its trimmed text. For example, " Call-In " is stored as "Call-In".
            if (PhoneInChangeTo.Trim().Length > 0)
            {
                hashOrderType[4] = PhoneInChangeTo.Trim();
                OrdertypesCn[4] = PhoneInChangeTo.Trim();
                OrdertypesEn[4] = PhoneInChangeTo.Trim();
                Orderenname[4] = PhoneInChangeTo.Trim();
                Ordercnname[4] = PhoneInChangeTo.Trim();
                // Only the first four button labels are examined, because of the i < 4 test. A
                // label is replaced when its English text is phone-in, ignoring case, or its
                // Chinese label matches either form written in the code. cbnt must be at least as
                // long as ebnt.
                for (int i = 0; i < ebnt.Length; i++)
                {
                    if (i < 4)
                        if (ebnt[i].ToLower() == "phone-in" || cbnt[i] == "電話進單" || cbnt[i].ToLower() == "电话进单")
                        {
                            ebnt[i] = PhoneInChangeTo.Trim();
                            cbnt[i] = PhoneInChangeTo.Trim();
                        }
                }
                // Entry 5 of both button arrays is overwritten unconditionally whenever
                // PhoneInChangeTo is set. Both arrays need at least six entries.
                ebnt[5] = PhoneInChangeTo.Trim();
                cbnt[5] = PhoneInChangeTo.Trim();
            }
            try
            {
                WaitChangeTo = System.Convert.ToString(appreader.GetValue("WaitChangeTo", typeof(String)));
            }
            catch (Exception ex)
            { WaitChangeTo = ""; }
            // WaitChangeTo targets order type index 2. Unlike the phone-in and dine-in blocks, its
            // whole body is wrapped in a try whose catch discards any error.
            if (WaitChangeTo.Trim().Length > 0)
            {
                try
                {
                    hashOrderType[2] = WaitChangeTo.Trim();
                    OrdertypesCn[2] = WaitChangeTo.Trim();
                    OrdertypesEn[2] = WaitChangeTo.Trim();
                    Orderenname[2] = WaitChangeTo.Trim();
                    Ordercnname[2] = WaitChangeTo.Trim();
                    // This loop checks every button entry, not just the first four. It replaces
                    // labels reading wait or walk-in, ignoring case, or matching the Chinese label
                    // in the code.
                    for (int i = 0; i < ebnt.Length; i++)
                    {
                        if (ebnt[i].ToLower() == "wait" || ebnt[i].ToLower() == "walk-in" || cbnt[i].ToLower() == "外等")
                        {
                            ebnt[i] = WaitChangeTo.Trim();
                            cbnt[i] = WaitChangeTo.Trim();
                        }
                    }
                }
                catch { }
            }
            try
            {
                DineInChangeTo = System.Convert.ToString(appreader.GetValue("DineInChangeTo", typeof(String)));
            }
            catch (Exception ex)
            { DineInChangeTo = ""; }
            // DineInChangeTo targets order type index 1. Its label scan is limited to the first
            // four entries and matches dine in, eatin or the Chinese label in the code.
            if (DineInChangeTo.Trim().Length > 0)
            {
                hashOrderType[1] = DineInChangeTo.Trim();
                OrdertypesCn[1] = DineInChangeTo.Trim();
                OrdertypesEn[1] = DineInChangeTo.Trim();
                Orderenname[1] = DineInChangeTo.Trim();
                Ordercnname[1] = DineInChangeTo.Trim();
                for (int i = 0; i < ebnt.Length; i++)
                {
                    if (i < 4)
                        if (ebnt[i].ToLower() == "dine in" || ebnt[i].ToLower() == "eatin" || cbnt[i].ToLower() == "堂吃")
                        {
                            ebnt[i] = DineInChangeTo.Trim();
                            cbnt[i] = DineInChangeTo.Trim();
                        }
                }
            }
            // NoteForSameNameAddress and NoShowTotalInPhoneIn default to false.
            // KitchenFreeDishTag, read next, is text with an empty default.
            try
            {
                NoteForSameNameAddress = System.Convert.ToBoolean(appreader.GetValue("NoteForSameNameAddress", typeof(Boolean)));
            }
            catch (Exception ex)
            { NoteForSameNameAddress = false; }
            try
            {
                NoShowTotalInPhoneIn = System.Convert.ToBoolean(appreader.GetValue("NoShowTotalInPhoneIn", typeof(Boolean)));
            }
            catch (Exception ex)
            { NoShowTotalInPhoneIn = false; }
            try
            {
                KitchenFreeDishTag = System.Convert.ToString(appreader.GetValue("KitchenFreeDishTag", typeof(String)));
            }
            catch (Exception ex)
            { KitchenFreeDishTag = string.Empty; }

            // The two Chinese language flags are read independently. One defaults to true and the
            // other to false, and configuration can set both true.
            try
            {
                StandChineseLanguage = System.Convert.ToBoolean(appreader.GetValue("StandChineseLanguage", typeof(bool)));
            }
            catch (Exception ex)
            { StandChineseLanguage = true; }

            try
            {
                SampleChineseLanguage = System.Convert.ToBoolean(appreader.GetValue("SampleChineseLanguage", typeof(bool)));
            }
            catch (Exception ex)
            { SampleChineseLanguage = false; }
            // TipAloneEachSplitPay is read only when creditcardpayment is false. With card payment
            // enabled, it keeps its earlier value whatever the key says.
            if (!creditcardpayment)
            {

                try
                {
                    TipAloneEachSplitPay = System.Convert.ToBoolean(appreader.GetValue("TipAloneEachSplitPay", typeof(Boolean)));
                }
                catch (Exception ex)
                { TipAloneEachSplitPay = false; }
            }
            // The test caller number and name are read only in test-phone mode. Each falls back to
            // a fixed sample value when its key is absent.
            if (TestPhone)
            {
                try
                {
                    TestPhoneNumber = System.Convert.ToString(appreader.GetValue("TestPhoneNumber", typeof(String)));
                }
                catch (Exception ex)
                {
                    TestPhoneNumber = "2121234567";
                }
                try
                {
                    TestPhoneName = System.Convert.ToString(appreader.GetValue("TestPhoneName", typeof(String)));
                }
                catch (Exception ex)
                {
                    TestPhoneName = "NorraRo";
                }
            }
            // MapRouter is raw text with an empty default.
            try
            {
                MapRouter = System.Convert.ToString(appreader.GetValue("MapRouter", typeof(String)));
            }
            catch (Exception ex)
            { MapRouter = string.Empty; }
            // The wait and menu6 package print counts both fall back to 1.
            try
            {
                WaitPackagePrintCount = System.Convert.ToInt32(appreader.GetValue("WaitPackagePrintCount", typeof(Int32)));
            }
            catch (Exception ex)
            { WaitPackagePrintCount = 1; }
            try
            {
                Menu6PackagePrintCount = System.Convert.ToInt32(appreader.GetValue("Menu6PackagePrintCount", typeof(Int32)));
            }
            catch (Exception ex)
            { Menu6PackagePrintCount = 1; }
            #region Fake MPS
            // The payment-integration flags in this region all default to false. The key for
            // isFakeMPS is IsFakeMPS, with a capital I.
            try
            {
                IsMPS = System.Convert.ToBoolean(appreader.GetValue("IsMPS", typeof(Boolean)));
            }
            catch (Exception ex)
            { IsMPS = false; }
            try
            {
                isFakeMPS = System.Convert.ToBoolean(appreader.GetValue("IsFakeMPS", typeof(Boolean)));
            }
            catch (Exception ex)
            { isFakeMPS = false; }
            try
            {
                IsIPC = System.Convert.ToBoolean(appreader.GetValue("IsIPC", typeof(Boolean)));
            }
            catch (Exception ex)
            {
                IsIPC = false;
            }
            try
            {
                showeasydine = System.Convert.ToBoolean(appreader.GetValue("showeasydine", typeof(Boolean)));
            }
            catch (Exception ex)
            { showeasydine = false; }
            #endregion Fake MPS
            // ShowFlash defaults to false, while PayForZero and PrtUnPaid default to true.
            try
            {
                ShowFlash = System.Convert.ToBoolean(appreader.GetValue("ShowFlash", typeof(Boolean)));
            }
            catch (Exception ex)
            { ShowFlash = false; }
            try
            {
                PayForZero = System.Convert.ToBoolean(appreader.GetValue("PayForZero", typeof(Boolean)));
            }
            catch (Exception ex)
            { PayForZero = true; }
            try
            {
                PrtUnPaid = System.Convert.ToBoolean(appreader.GetValue("PrtUnPaid", typeof(bool)));
            }
            catch (Exception ex)
            { PrtUnPaid = true; }
            // The order list display flags have mixed defaults. ShowPaidInOrderList and
            // SampleOrderList default to false, while ShowWaiterInManageOrder defaults to true.
            try
            {
                ShowPaidInOrderList = System.Convert.ToBoolean(appreader.GetValue("ShowPaidInOrderList", typeof(bool)));
            }
            catch (Exception ex)
            { ShowPaidInOrderList = false; }
            try
            {
                SampleOrderList = System.Convert.ToBoolean(appreader.GetValue("SampleOrderList", typeof(bool)));
            }
            catch (Exception ex)
            { SampleOrderList = false; }
            try
            {
                ShowWaiterInManageOrder = System.Convert.ToBoolean(appreader.GetValue("ShowWaiterInManageOrder", typeof(bool)));
            }
            catch (Exception ex)
            { ShowWaiterInManageOrder = true; }
            // paymentPopup and loadEasyPanel default to false when their keys are missing.
            try
            {
                paymentPopup = System.Convert.ToBoolean(appreader.GetValue("paymentPopup", typeof(bool)));
            }
            catch (Exception ex)
            { paymentPopup = false; }
            try
            {
                loadEasyPanel = System.Convert.ToBoolean(appreader.GetValue("loadEasyPanel", typeof(bool)));
            }
            catch (Exception ex)
            { loadEasyPanel = false; }
            // Each addBtn flag below defaults to false when missing, except addBtnNoTax, which
            // defaults to true. SumDishQuantity is read within this run with its own false
            // default.
            try
            {
                addBtnPreOrder = System.Convert.ToBoolean(appreader.GetValue("addBtnPreOrder", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnPreOrder = false; }
            try
            {
                addBtnNextOrder = System.Convert.ToBoolean(appreader.GetValue("addBtnNextOrder", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnNextOrder = false; }
            try
            {
                addBtnActions = System.Convert.ToBoolean(appreader.GetValue("addBtnActions", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnActions = false; }
            try
            {
                addBtnQuickInput = System.Convert.ToBoolean(appreader.GetValue("addBtnQuickInput", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnQuickInput = false; }
            try
            {
                addBtnOperation = System.Convert.ToBoolean(appreader.GetValue("addBtnOperation", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnOperation = false; }
            try
            {
                addBtnQuickCashier = System.Convert.ToBoolean(appreader.GetValue("addBtnQuickCashier", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnQuickCashier = false; }
            try
            {
                addBtnCustomer = System.Convert.ToBoolean(appreader.GetValue("addBtnCustomer", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnCustomer = false; }
            try
            {
                addBtnPay = System.Convert.ToBoolean(appreader.GetValue("addBtnPay", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnPay = false; }
            try
            {
                addBtnQuantity = System.Convert.ToBoolean(appreader.GetValue("addBtnQuantity", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnQuantity = false; }
            try
            {
                addBtnSplit = System.Convert.ToBoolean(appreader.GetValue("addBtnSplit", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnSplit = false; }
            try
            {
                addBtnSplitPackage = System.Convert.ToBoolean(appreader.GetValue("addBtnSplitPackage", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnSplitPackage = false; }
            try
            {
                addBtnDelete = System.Convert.ToBoolean(appreader.GetValue("addBtnDelete", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnDelete = false; }
            try
            {
                addBtnPrintCheck = System.Convert.ToBoolean(appreader.GetValue("addBtnPrintCheck", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnPrintCheck = false; }
            // addBtnNoTax is the one button flag that defaults to true.
            try
            {
                addBtnNoTax = System.Convert.ToBoolean(appreader.GetValue("addBtnNoTax", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnNoTax = true;}
            try
            {
                addBtnDiscount = System.Convert.ToBoolean(appreader.GetValue("addBtnDiscount", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnDiscount = false; }
            try
            {
                addBtnGratuity = System.Convert.ToBoolean(appreader.GetValue("addBtnGratuity", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnGratuity = false; }
            try
            {
                addBtnSpecialDish = System.Convert.ToBoolean(appreader.GetValue("addBtnSpecialDish", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnSpecialDish = false; }
            try
            {
                addBtnChangeOrderType = System.Convert.ToBoolean(appreader.GetValue("addBtnChangeOrderType", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnChangeOrderType = false; }
            try
            {
                SumDishQuantity = System.Convert.ToBoolean(appreader.GetValue("SumDishQuantity", typeof(bool)));
            }
            catch (Exception ex)
            { SumDishQuantity = false; }
            try
            {
                addBtnMinusOne = System.Convert.ToBoolean(appreader.GetValue("addBtnMinusOne", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnMinusOne = false; }
            try
            {
                addBtnDineInChangeNum = System.Convert.ToBoolean(appreader.GetValue("addBtnDineInChangeNum", typeof(bool)));
            }
            catch (Exception ex)
            { addBtnDineInChangeNum = false; }
            // ReportIncludeUnpaid defaults to true, while SetVoidtoUnPaid, read next, defaults to
            // false.
            try
            {
                ReportIncludeUnpaid = System.Convert.ToBoolean(appreader.GetValue("ReportIncludeUnpaid", typeof(bool)));
            }
            catch (Exception ex)
            { ReportIncludeUnpaid = true; }
            try
            {
                SetVoidtoUnPaid = System.Convert.ToBoolean(appreader.GetValue("SetVoidtoUnPaid", typeof(bool)));
            }
            catch (Exception ex)
            { SetVoidtoUnPaid = false; }
            // IsPrintOrderNo defaults to true and OrderPrintNum defaults to 0.
            try
            {
                IsPrintOrderNo = System.Convert.ToBoolean(appreader.GetValue("IsPrintOrderNo", typeof(bool)));
            }
            catch (Exception ex)
            { IsPrintOrderNo = true; }
            try
            {
                OrderPrintNum = System.Convert.ToInt32(appreader.GetValue("OrderPrintNum", typeof(Int32)));
            }
            catch (Exception ex)
            { OrderPrintNum = 0; }
            // DefaultPrinter falls back to an empty string here, but the check below replaces any
            // empty value.
            try
            {
                DefaultPrinter = System.Convert.ToString(appreader.GetValue("DefaultPrinter", typeof(String)));
            }
            catch (Exception ex)
            { DefaultPrinter = string.Empty; }
            // An empty DefaultPrinter, whether from a missing key or a blank value, is replaced by
            // the name a new PrintDocument reports. That is the system's default printer.
            if (DefaultPrinter.Length == 0)
            {
                System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
                DefaultPrinter = p.PrinterSettings.PrinterName;
            }
            // IsWaitStatus and EmpRptCreditTip default to true, while ManCashier and
            // SignatureBottom default to false.
            try
            {
                IsWaitStatus = System.Convert.ToBoolean(appreader.GetValue("IsWaitStatus", typeof(bool)));
            }
            catch (Exception ex)
            { IsWaitStatus = true; }
            try
            {
                ManCashier = System.Convert.ToBoolean(appreader.GetValue("ManCashier", typeof(bool)));
            }
            catch (Exception ex)
            { ManCashier = false; }
            try
            {
                EmpRptCreditTip = System.Convert.ToBoolean(appreader.GetValue("EmpRptCreditTip", typeof(bool)));
            }
            catch (Exception ex)
            { EmpRptCreditTip = true; }
            try
            {
                SignatureBottom = System.Convert.ToBoolean(appreader.GetValue("SignatureBottom", typeof(bool)));
            }
            catch (Exception ex)
            { SignatureBottom = false; }

            //AutoDeliveryCreditFee
            try
            {
                AutoDeliveryCreditFee = System.Convert.ToBoolean(appreader.GetValue("AutoDeliveryCreditFee", typeof(bool)));
            }
            catch (Exception ex)
            { AutoDeliveryCreditFee = false; }
            //DeliveryCreditFeePcent
            try
            {
                DeliveryCreditFeePcent = System.Convert.ToString(appreader.GetValue("DeliveryCreditFeePcent", typeof(string)));
            }
            catch (Exception ex)
            {
                DeliveryCreditFeePcent = "0";
            }


            //CreditFeePcent
            try
            {
                CreditFeePcent = System.Convert.ToDouble(appreader.GetValue("CreditFeePcent", typeof(double)));
            }
            catch (Exception ex)
            {
                CreditFeePcent = 0;
            }

            //CreditChargePcent
            try
            {
                CreditChargePcent = System.Convert.ToDouble(appreader.GetValue("CreditChargePcent", typeof(double)));
            }
            catch (Exception ex)
            {
                CreditChargePcent = 0;
            }

           
            //PackageWithCreditChargePcent
            try
            {
                PackageWithCreditChargePcent = System.Convert.ToBoolean(appreader.GetValue("PackageWithCreditChargePcent", typeof(bool)));
            }
            catch (Exception ex)
            { PackageWithCreditChargePcent = false; }

            //PackageWithCreditChargeTotal
            try
            {
                PackageWithCreditChargeTotal = System.Convert.ToBoolean(appreader.GetValue("PackageWithCreditChargeTotal", typeof(bool)));
            }
            catch (Exception ex)
            { PackageWithCreditChargeTotal = false; }


            //NotPrintAdditionalPackage
            try
            {
                NotPrintAdditionalPackage = System.Convert.ToBoolean(appreader.GetValue("NotPrintAdditionalPackage", typeof(bool)));
            }
            catch (Exception ex)
            { NotPrintAdditionalPackage = false; }
          
            // DefaultPaymentType falls back to 5 when the key is missing or not an integer.
            try
            {
                DefaultPaymentType = System.Convert.ToInt32(appreader.GetValue("DefaultPaymentType", typeof(int)));
            }
            catch (Exception ex)
            { DefaultPaymentType = 5; }

            // IsPrintTaxPcent and IsDirectSplitByDish default to false, while the two split
            // payment button flags that follow default to true.
            try
            {
                IsPrintTaxPcent = System.Convert.ToBoolean(appreader.GetValue("IsPrintTaxPcent", typeof(bool)));
            }
            catch (Exception ex)
            { IsPrintTaxPcent = false; }

            try
            {
                IsDirectSplitByDish = System.Convert.ToBoolean(appreader.GetValue("IsDirectSplitByDish", typeof(bool)));
            }
            catch (Exception ex)
            { IsDirectSplitByDish = false; }
            try
            {
                btnPaySplitDish = System.Convert.ToBoolean(appreader.GetValue("btnPaySplitDish", typeof(bool)));
            }
            catch (Exception ex)
            { btnPaySplitDish = true; }
            try
            {
                btnSplitAmount = System.Convert.ToBoolean(appreader.GetValue("btnSplitAmount", typeof(bool)));
            }
            catch (Exception ex)
            { btnSplitAmount = true; }
            // The coupon, quick-input and void menu flags all default to false.
            try
            {
                DisableCoupon = System.Convert.ToBoolean(appreader.GetValue("DisableCoupon", typeof(bool)));
            }
            catch (Exception ex)
            { DisableCoupon = false; }
            try
            {
                DiscountNotQuickInput = System.Convert.ToBoolean(appreader.GetValue("DiscountNotQuickInput", typeof(bool)));
            }
            catch (Exception ex)
            { DiscountNotQuickInput = false; }
            try
            {
                ShowVoidOrderInPayMenu = System.Convert.ToBoolean(appreader.GetValue("ShowVoidOrderInPayMenu", typeof(bool)));
            }
            catch (Exception ex)
            { ShowVoidOrderInPayMenu = false; }
            try
            {
                ShowVoidMenuInitPay = System.Convert.ToBoolean(appreader.GetValue("ShowVoidMenuInitPay", typeof(bool)));
            }
            catch (Exception ex)
            { ShowVoidMenuInitPay = false; }
            // IncomeReportPrintCurrentTime defaults to true, unlike most of the report flags
            // around it.
            try
            {
                IncomeReportPrintCurrentTime = System.Convert.ToBoolean(appreader.GetValue("IncomeReportPrintCurrentTime", typeof(bool)));
            }
            catch (Exception ex)
            { IncomeReportPrintCurrentTime = true; }
            // The restaurant name and address flags for receipt and package are separate, and both
            // default to false.
            try
            {
                NotPrtRestNameAddr = System.Convert.ToBoolean(appreader.GetValue("NotPrtRestNameAddr", typeof(bool)));
            }
            catch (Exception ex)
            { NotPrtRestNameAddr = false; }
            try
            {
                PackageNotPrtRestNameAddr = System.Convert.ToBoolean(appreader.GetValue("PackageNotPrtRestNameAddr", typeof(bool)));
            }
            catch (Exception ex)
            { PackageNotPrtRestNameAddr = false; }
            // The report printing and tip flags default to false when absent.
            try
            {
                PrtOtherReport = System.Convert.ToBoolean(appreader.GetValue("PrtOtherReport", typeof(bool)));
            }
            catch (Exception ex)
            { PrtOtherReport = false; }
            try
            {
                PrtTotalSaleReport = System.Convert.ToBoolean(appreader.GetValue("PrtTotalSaleReport", typeof(bool)));
            }
            catch (Exception ex)
            { PrtTotalSaleReport = false; }
            try
            {
                TermPayReportNoTips = System.Convert.ToBoolean(appreader.GetValue("TermPayReportNoTips", typeof(bool)));
            }
            catch (Exception ex)
            { TermPayReportNoTips = false; }
            // The customer name, tip display and delivery assignment flags default to false.
            try
            {
                SaveAllEditCustName = System.Convert.ToBoolean(appreader.GetValue("SaveAllEditCustName", typeof(bool)));
            }
            catch (Exception ex)
            { SaveAllEditCustName = false; }
            try
            {
                ShowBeforeTips = System.Convert.ToBoolean(appreader.GetValue("ShowBeforeTips", typeof(bool)));
            }
            catch (Exception ex)
            { ShowBeforeTips = false; }
            try
            {
                AutoDeliveryAssign = System.Convert.ToBoolean(appreader.GetValue("AutoDeliveryAssign", typeof(bool)));
            }
            catch (Exception ex)
            { AutoDeliveryAssign = false; }
            try
            {
                SaveCustInfoForBlankAddrOrZip = System.Convert.ToBoolean(appreader.GetValue("SaveCustInfoForBlankAddrOrZip", typeof(bool)));
            }
            catch (Exception ex)
            { SaveCustInfoForBlankAddrOrZip = false; }
            try
            {
                DeliveryAssignIncludeWaiter = System.Convert.ToBoolean(appreader.GetValue("DeliveryAssignIncludeWaiter", typeof(bool)));
            }
            catch (Exception ex)
            { DeliveryAssignIncludeWaiter = false; }
            //DeliveryAssignOnlyShowOwner
            try
            {
                DeliveryAssignOnlyShowOwner = System.Convert.ToBoolean(appreader.GetValue("DeliveryAssignOnlyShowOwner", typeof(bool)));
            }
            catch (Exception ex)
            { DeliveryAssignOnlyShowOwner = false; }
            
            //SpecialTextForOrder
            try
            {
                SpecialTextForOrder = System.Convert.ToString(appreader.GetValue("SpecialTextForOrder", typeof(string)));
            }
            catch (Exception ex)
            {
                SpecialTextForOrder = "Special:";
            }
            //DineTableOrderColor
            try
            {
                DineTableOrderColor = System.Convert.ToString(appreader.GetValue("DineTableOrderColor", typeof(string)));
            }
            catch (Exception ex)
            {
                DineTableOrderColor = string.Empty;
            }

            //ReceiptStyle //CustomerCenter/BossCenter/ShortBossCenter
            try
            {
                ReceiptStyle = System.Convert.ToString(appreader.GetValue("ReceiptStyle", typeof(string)));
            }
            catch (Exception ex)
            {
                ReceiptStyle = string.Empty;
            }
            //PackageAddressFontSize
            try
            {
                PackageAddressFontSize = System.Convert.ToInt32(appreader.GetValue("PackageAddressFontSize", typeof(Int32)));
            }
            catch (Exception ex)
            { PackageAddressFontSize = 12; }
            //Menu6HomeLocate
            try
            {
                Menu6HomeLocate = System.Convert.ToInt32(appreader.GetValue("Menu6HomeLocate", typeof(int)));
            }
            catch (Exception ex)
            { Menu6HomeLocate = 0; }
            //DeliveryHomeLocate
            try
            {
                DeliveryHomeLocate = System.Convert.ToInt32(appreader.GetValue("DeliveryHomeLocate", typeof(int)));
            }
            catch (Exception ex)
            { DeliveryHomeLocate = 3; }
            // The auto-post settings default to off. When their keys are missing, the month count
            // falls back to 2 and the number to 10000.
            try
            {
                AutoPostHistory = System.Convert.ToBoolean(appreader.GetValue("AutoPostHistory", typeof(bool)));
            }
            catch (Exception ex)
            { AutoPostHistory = false; }
            try
            {
                AutoPostUnPaid = System.Convert.ToBoolean(appreader.GetValue("AutoPostUnPaid", typeof(bool)));
            }
            catch (Exception ex)
            { AutoPostUnPaid = false; }

            //AutoPostMonth
            try
            {
                AutoPostMonth = System.Convert.ToInt32(appreader.GetValue("AutoPostMonth", typeof(Int32)));
            }
            catch (Exception ex)
            { AutoPostMonth = 2; }

            //AutoPostNum
            try
            {
                AutoPostNum = System.Convert.ToInt32(appreader.GetValue("AutoPostNum", typeof(Int32)));
            }
            catch (Exception ex)
            { AutoPostNum = 10000; }

            // PrintTelAddrInPack and SpecialSeqByOperate default to true when absent.
            try
            {
                PrintTelAddrInPack = System.Convert.ToBoolean(appreader.GetValue("PrintTelAddrInPack", typeof(bool)));
            }
            catch (Exception ex)
            { PrintTelAddrInPack = true; }

            //SpecialSeqByOperate
            try
            {
                SpecialSeqByOperate = System.Convert.ToBoolean(appreader.GetValue("SpecialSeqByOperate", typeof(bool)));
            }
            catch (Exception ex)
            { SpecialSeqByOperate = true; }

            //OnlyHostDisc
            try
            {
                OnlyHostDisc = System.Convert.ToBoolean(appreader.GetValue("OnlyHostDisc", typeof(bool)));
            }
            catch (Exception ex)
            { OnlyHostDisc = false; }


            //ComboItemModiQty
            try
            {
                ComboItemModiQty = System.Convert.ToBoolean(appreader.GetValue("ComboItemModiQty", typeof(bool)));
            }
            catch (Exception ex)
            { ComboItemModiQty = false; }

            // NoAssignInManageReport defaults to true, while GetErrorCallID and CheckTodaysID
            // default to false.
            try
            {
                NoAssignInManageReport = System.Convert.ToBoolean(appreader.GetValue("NoAssignInManageReport", typeof(bool)));
            }
            catch (Exception ex)
            { NoAssignInManageReport = true; }
            try
            {
                GetErrorCallID = System.Convert.ToBoolean(appreader.GetValue("GetErrorCallID", typeof(bool)));
            }
            catch (Exception ex)
            { GetErrorCallID = false; }
            try
            {
                CheckTodaysID = System.Convert.ToBoolean(appreader.GetValue("CheckTodaysID", typeof(bool)));
            }
            catch (Exception ex)
            { CheckTodaysID = false; }
            // The four EnablePayType flags for outside ordering services are read separately, and
            // each defaults to false.
            try
            {
                EnablePayTypeGrubHub = System.Convert.ToBoolean(appreader.GetValue("EnablePayTypeGrubHub", typeof(bool)));
            }
            catch (Exception ex)
            { EnablePayTypeGrubHub = false; }
            try
            {
                EnablePayTypeUberEats = System.Convert.ToBoolean(appreader.GetValue("EnablePayTypeUberEats", typeof(bool)));
            }
            catch (Exception ex)
            { EnablePayTypeUberEats = false; }
            try
            {
                EnablePayTypeDoordash = System.Convert.ToBoolean(appreader.GetValue("EnablePayTypeDoordash", typeof(bool)));
            }
            catch (Exception ex)
            { EnablePayTypeDoordash = false; }
            try
            {
                EnablePayTypePostMate = System.Convert.ToBoolean(appreader.GetValue("EnablePayTypePostMate", typeof(bool)));
            }
            catch (Exception ex)
            { EnablePayTypePostMate = false; }


            // IfNeedExtFunction defaults to false when absent.
            try
            {
                IfNeedExtFunction = System.Convert.ToBoolean(appreader.GetValue("IfNeedExtFunction", typeof(bool)));
            }
            catch (Exception ex)
            { IfNeedExtFunction = false; }

            //EmpReportCountUnPaidTip
            try
            {
                EmpReportCountUnPaidTip = System.Convert.ToBoolean(appreader.GetValue("EmpReportCountUnPaidTip", typeof(bool)));
            }
            catch (Exception ex)
            { EmpReportCountUnPaidTip = false; }
            //FindBreakTodaysID
            try
            {
                FindBreakTodaysID = System.Convert.ToBoolean(appreader.GetValue("FindBreakTodaysID", typeof(bool)));
            }
            catch (Exception ex)
            { FindBreakTodaysID = false; }

            //MenuFontShowSize
            try
            {
                MenuFontShowSize = System.Convert.ToSingle(appreader.GetValue("MenuFontShowSize", typeof(float)));
            }
            catch (Exception ex)
            { MenuFontShowSize = 11.25f; }
            // EmpReportTipForServer defaults to false. Its percentage, read next, is kept as text
            // with "0" as the fallback.
            try
            {
                EmpReportTipForServer = System.Convert.ToBoolean(appreader.GetValue("EmpReportTipForServer", typeof(bool)));
            }
            catch (Exception ex)
            { EmpReportTipForServer = false; }
            try
            {
                EmpReportTipForServerPcent = System.Convert.ToString(appreader.GetValue("EmpReportTipForServerPcent", typeof(string)));
            }
            catch (Exception ex)
            {
                EmpReportTipForServerPcent = "0";
            }
            // NotShowOrderTypeInOrderList defaults to false, and SplitDishMode falls back to 0.
            try
            {
                NotShowOrderTypeInOrderList = System.Convert.ToBoolean(appreader.GetValue("NotShowOrderTypeInOrderList", typeof(bool)));
            }
            catch (Exception ex)
            { NotShowOrderTypeInOrderList = false; }
            try
            {
                SplitDishMode = System.Convert.ToInt32(appreader.GetValue("SplitDishMode", typeof(Int32)));
            }
            catch (Exception ex)
            {
                SplitDishMode = 0;
            }
            // The history credit, history delivery and fake IPC flags default to false.
            try
            {
                HistoryCredit = System.Convert.ToBoolean(appreader.GetValue("HistoryCredit", typeof(bool)));
            }
            catch (Exception ex)
            { HistoryCredit = false; }

            try
            {
                HistoryDelivery = System.Convert.ToBoolean(appreader.GetValue("HistoryDelivery", typeof(bool)));
            }
            catch (Exception ex)
            { HistoryDelivery = false; }
            try
            {
                isFakeIPC = System.Convert.ToBoolean(appreader.GetValue("isFakeIPC", typeof(bool)));
            }
            catch (Exception ex)
            { isFakeIPC = false; }
            // OrderColorForDeliFeeNotZero is raw text with an empty default.
            try
            {
                OrderColorForDeliFeeNotZero = System.Convert.ToString(appreader.GetValue("OrderColorForDeliFeeNotZero", typeof(string)));
            }
            catch (Exception ex)
            {
                OrderColorForDeliFeeNotZero = "";
            }
            // The six service endpoints come in primary and secondary pairs. Each falls back to an
            // empty string independently, so a configuration can supply a primary without a
            // secondary.
            try
            {
                BaseSvcEndpointPrimary = System.Convert.ToString(appreader.GetValue("BaseSvcEndpointPrimary", typeof(string)));
            }
            catch (Exception)
            {
                BaseSvcEndpointPrimary = "";
            }
            try
            {
                BaseSvcEndpointSecondary = System.Convert.ToString(appreader.GetValue("BaseSvcEndpointSecondary", typeof(string)));
            }
            catch (Exception)
            {
                BaseSvcEndpointSecondary = "";
            }
            try
            {
                BaseTxnEndpointPrimary = System.Convert.ToString(appreader.GetValue("BaseTxnEndpointPrimary", typeof(string)));
            }
            catch (Exception)
            {
                BaseTxnEndpointPrimary = "";
            }
            try
            {
                BaseTxnEndpointSecondary = System.Convert.ToString(appreader.GetValue("BaseTxnEndpointSecondary", typeof(string)));
            }
            catch (Exception)
            {
                BaseTxnEndpointSecondary = "";
            }
            try
            {
                BaseDataServicesEndpointPrimary = System.Convert.ToString(appreader.GetValue("BaseDataServicesEndpointPrimary", typeof(string)));
            }
            catch (Exception)
            {
                BaseDataServicesEndpointPrimary = "";
            }
            try
            {
                BaseDataServicesEndpointSecondary = System.Convert.ToString(appreader.GetValue("BaseDataServicesEndpointSecondary", typeof(string)));
            }
            catch (Exception)
            {
                BaseDataServicesEndpointSecondary = "";
            }
            // TaxCountReportNotes is raw text with an empty default.
            try
            {
                TaxCountReportNotes = System.Convert.ToString(appreader.GetValue("TaxCountReportNotes", typeof(string)));
            }
            catch (Exception)
            {
                TaxCountReportNotes = "";
            }
            
            // Each login role is stored as raw text with an empty default. No role is parsed or
            // checked against the others here.
            try
            {
                loginRoleManager = System.Convert.ToString(appreader.GetValue("loginRoleManager", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleManager = ""; } 

            try
            {
                loginRoleWaiter = System.Convert.ToString(appreader.GetValue("loginRoleWaiter", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleWaiter = ""; }

            try
            {
                loginRoleDelivery = System.Convert.ToString(appreader.GetValue("loginRoleDelivery", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleDelivery = ""; }

            try
            {
                loginRoleCashier = System.Convert.ToString(appreader.GetValue("loginRoleCashier", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleCashier = ""; }

            try
            {
                loginRoleChef = System.Convert.ToString(appreader.GetValue("loginRoleChef", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleChef = ""; }

            try
            {
                loginRoleHost = System.Convert.ToString(appreader.GetValue("loginRoleHost", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleHost = ""; }

            try
            {
                loginRoleBusboy = System.Convert.ToString(appreader.GetValue("loginRoleBusboy", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleBusboy = ""; }

            try
            {
                loginRoleBartender = System.Convert.ToString(appreader.GetValue("loginRoleBartender", typeof(String)));
            }
            catch (Exception ex)
            { loginRoleBartender = ""; } 

            // These settings are kept as the text "true" or "false" rather than booleans. addup
            // and TipByAmountOrPercentage default to "true", and the others default to "false", so
            // consumers compare strings.
            try
            {
                addup = System.Convert.ToString(appreader.GetValue("addup", typeof(String)));
            }
            catch (Exception ex)
            { addup = "true"; }
            try
            {
                IsNeedTermpay = System.Convert.ToString(appreader.GetValue("IsNeedTermpay", typeof(String)));
            }
            catch (Exception ex)
            { IsNeedTermpay = "false"; }
            try
            {
                IfNeedHostOnly = System.Convert.ToString(appreader.GetValue("IfNeedHostOnly", typeof(String)));
            }
            catch (Exception ex)
            { IfNeedHostOnly = "false"; }

            try
            {
                sIfNewEdit = System.Convert.ToString(appreader.GetValue("sIfNewEdit", typeof(String)));
            }
            catch (Exception ex)
            { sIfNewEdit = "false"; }

            try
            {
                TipByAmountOrPercentage = System.Convert.ToString(appreader.GetValue("TipByAmountOrPercentage", typeof(String)));
            }
            catch (Exception ex)
            { TipByAmountOrPercentage = "true"; }

            // cashiprinter and the four kitchen font sizes are text with empty defaults. The sizes
            // are not parsed here.
            try
            {
                cashiprinter = System.Convert.ToString(appreader.GetValue("cashiprinter", typeof(String)));
            }
            catch (Exception ex)
            { cashiprinter = ""; }

            try
            {
                KitchenEnFontSize = System.Convert.ToString(appreader.GetValue("KitchenEnFontSize", typeof(String)));
            }
            catch (Exception ex)
            { KitchenEnFontSize = ""; }

            try
            {
                KitchenCnFontSize = System.Convert.ToString(appreader.GetValue("KitchenCnFontSize", typeof(String)));
            }
            catch (Exception ex)
            { KitchenCnFontSize = ""; }

            try
            {
                KitchenEnSpFontSize = System.Convert.ToString(appreader.GetValue("KitchenEnSpFontSize", typeof(String)));
            }
            catch (Exception ex)
            { KitchenEnSpFontSize = ""; }

            try
            {
                KitchenCnSpFontSize = System.Convert.ToString(appreader.GetValue("KitchenCnSpFontSize", typeof(String)));
            }
            catch (Exception ex)
            { KitchenCnSpFontSize = ""; }

            // IsTDC selects which of two fixed codes VCVvalue holds. It must stay after IsTDC is
            // read above.
            if (IsTDC)
                VCVvalue = "S3R";
            else
                VCVvalue = "GT9";

            // All XML-based settings share this one try. The first exception anywhere inside it
            // skips every remaining table and goes to the dialog and Printers reset at the end.
            try
            {
                DataSet ds = new DataSet("setting");
                // SafeSettingXmlRead fills the DataSet in place. Every table lookup below is made
                // by name against what it loaded.
                GlobalFunctions.SafeSettingXmlRead(ds);
                // PrinterSetting must exist. A missing table makes AcceptChanges throw a
                // NullReferenceException, which skips the rest of the XML stage.
                printertb = ds.Tables["PrinterSetting"];
                printertb.AcceptChanges();
                try
                {
                    // The additional package table is kept only when it has more than four
                    // columns. For example, a four-column table is removed from the DataSet and
                    // flagged as absent, while a five-column table is kept and flagged as present.
                    additionalPackageTB = ds.Tables["AdditionalPackageSeeting"];
                    if (additionalPackageTB == null)
                        GlobalConstants.blnHasAddPackageTB = false;
                    else if (additionalPackageTB.Columns.Count <= 4)
                    {
                        ds.Tables.Remove("AdditionalPackageSeeting");
                        additionalPackageTB = null;
                        GlobalConstants.blnHasAddPackageTB = false;
                        ds.AcceptChanges();
                    }
                    else
                        GlobalConstants.blnHasAddPackageTB = true;
                }
                catch
                {
                    GlobalConstants.blnHasAddPackageTB = false;
                }

                // Origin is taken from the first row's directionFrom. It is set only when the
                // table exists with at least one row and one column.
                DataTable settingtb = ds.Tables["mapsetting"];
                if (settingtb != null && settingtb.Rows.Count > 0 && settingtb.Columns.Count > 0)
                {
                    Origin = settingtb.Rows[0]["directionFrom"].ToString();
                }
                // The three send-order flags are parsed from the first row's text. A missing
                // column or text that is not a boolean throws and ends the XML stage at this
                // point.
                DataTable sendordersetting = ds.Tables["sendordersetting"];
                if (sendordersetting != null && sendordersetting.Rows.Count > 0 && sendordersetting.Columns.Count > 0)
                {
                    bSendVoidDish = System.Convert.ToBoolean(sendordersetting.Rows[0]["sendvoiddish"].ToString());
                    bSendSelectedDish = System.Convert.ToBoolean(sendordersetting.Rows[0]["sendselecteddish"].ToString());
                    bSendOrderBeforeClose = System.Convert.ToBoolean(sendordersetting.Rows[0]["sendorderbeforeclose"].ToString());
                }
                // Credit settings are applied only when the table has at least one row. Each field
                // is read inside its own try, so one bad column affects only that field.
                DataTable creditsetting = ds.Tables["Creditsetting"];
                if (creditsetting != null && creditsetting.Rows.Count > 0)
                {
                    //Server Name 1
                    try
                    {
                        CreditFunction.myCreditSetting.Server.ServerName = System.Convert.ToString(creditsetting.Rows[0]["ServerName"]);
                    }
                    catch (Exception ex)
                    {
                        CreditFunction.myCreditSetting.Server.ServerName = string.Empty;
                    }
                    //Server Name 2
                    try
                    {
                        CreditFunction.myCreditSetting.Server2.ServerName = System.Convert.ToString(creditsetting.Rows[0]["ServerName2"]);
                    }
                    catch (Exception ex)
                    {
                        CreditFunction.myCreditSetting.Server2.ServerName = string.Empty;
                    }
                    //Server Port Num 1
                    try
                    {
                        // Both server ports fall back to 80 when their columns are missing or not
                        // integers.
                        CreditFunction.myCreditSetting.Server.PortNum
                            = System.Convert.ToInt32(creditsetting.Rows[0]["Portnumber"]);
                    }
                    catch (Exception ex)
                    {
                        CreditFunction.myCreditSetting.Server.PortNum = 80;
                    }
                    //Server Port Num 2
                    try
                    {
                        CreditFunction.myCreditSetting.Server2.PortNum
                            = System.Convert.ToInt32(creditsetting.Rows[0]["Portnumber2"]);
                    }
                    catch (Exception ex)
                    {
                        CreditFunction.myCreditSetting.Server2.PortNum = 80;
                    }
                    //Terminal Id
                    try
                    {
                        CreditFunction.myCreditSetting.Terminal_ID = System.Convert.ToString(creditsetting.Rows[0]["TerminalID"]);
                    }
                    catch (Exception ex)
                    {
                        CreditFunction.myCreditSetting.Terminal_ID = string.Empty;
                    }
                    //Store ID
                    try
                    {
                        CreditFunction.myCreditSetting.Store_ID = System.Convert.ToString(creditsetting.Rows[0]["StoreID"]);
                    }
                    catch (Exception ex)
                    {
                        CreditFunction.myCreditSetting.Store_ID = string.Empty;
                    }
                    //ConnectMethod
                    try
                    {
                        // The connect method text is matched case-sensitively. "Internet" gives 0,
                        // "Modem" gives 1, and anything else, including "internet" or an empty
                        // value, gives 2. A missing column gives 0.
                        string sInternetMode = System.Convert.ToString(creditsetting.Rows[0]["ConnectMethod"]);
                        if (sInternetMode == "Internet")
                        {
                            CreditFunction.myCreditSetting.CreditConnectValue = 0;
                        }
                        else if (sInternetMode == "Modem")
                        {
                            CreditFunction.myCreditSetting.CreditConnectValue = 1;
                        }
                        else
                        {
                            CreditFunction.myCreditSetting.CreditConnectValue = 2;
                        }
                    }
                    catch (Exception ex)
                    {
                        CreditFunction.myCreditSetting.CreditConnectValue = 0;
                    }

                    //PortName
                    try
                    {
                        // The modem serial settings have empty catches. A missing or invalid
                        // column leaves the previous value in CreditFunction.MyModemSerialSetting.
                        CreditFunction.MyModemSerialSetting.PortName = System.Convert.ToString(creditsetting.Rows[0]["PortName"]);
                    }
                    catch (Exception ex) { }

                    //PortSpeed
                    try
                    {
                        CreditFunction.MyModemSerialSetting.PortSpeed = System.Convert.ToInt32(creditsetting.Rows[0]["PortSpeed"]);
                    }
                    catch (Exception ex) { }

                    //DataBits
                    try
                    {
                        CreditFunction.MyModemSerialSetting.DataBits = System.Convert.ToInt32(creditsetting.Rows[0]["DataBits"]);
                    }
                    catch (Exception ex) { }

                    //Parity
                    try
                    {
                        // Parity and StopBits are parsed by enum name, case-sensitively by
                        // default. For example, "None" and "One" are accepted, while "none" throws
                        // and keeps the earlier value.
                        CreditFunction.MyModemSerialSetting.Parity =
                            (Parity)Enum.Parse(typeof(Parity), System.Convert.ToString(creditsetting.Rows[0]["Parity"]));
                    }
                    catch (Exception ex) { }

                    //StopBits
                    try
                    {
                        CreditFunction.MyModemSerialSetting.StopBits =
                            (StopBits)Enum.Parse(typeof(StopBits), System.Convert.ToString(creditsetting.Rows[0]["StopBits"]));
                    }
                    catch (Exception ex) { }

                    //PhoneNum
                    try
                    {
                        CreditFunction.MyModemSerialSetting.PhoneNum = System.Convert.ToString(creditsetting.Rows[0]["PhoneNumber"]);
                    }
                    catch (Exception ex) { }

                    //PhoneNum2
                    try
                    {
                        CreditFunction.MyModemSerialSetting.PhoneNum2 = System.Convert.ToString(creditsetting.Rows[0]["PhoneNumber2"]);
                    }
                    catch (Exception ex) { }
                    //Merchant ID
                    try
                    {
                        CreditFunction.myNetepayCreditSetting.merchanetid = System.Convert.ToString(creditsetting.Rows[0]["NetePayMerchantID"]);
                    }
                    catch (Exception ex) { }

                    //terminalid
                    try
                    {
                        CreditFunction.myNetepayCreditSetting.terminalid = System.Convert.ToString(creditsetting.Rows[0]["NetePayTerminalID"]);
                    }
                    catch (Exception ex) { }

                    //hostip
                    try
                    {
                        // The host IP falls back to the loopback address when its column is
                        // missing. The merchant, terminal and password fields around it keep their
                        // previous values instead.
                        CreditFunction.myNetepayCreditSetting.hostip = System.Convert.ToString(creditsetting.Rows[0]["NetePayHostIP"]);
                    }
                    catch (Exception ex) { CreditFunction.myNetepayCreditSetting.hostip = "127.0.0.1"; }

                    //password
                    try
                    {
                        CreditFunction.myNetepayCreditSetting.password = System.Convert.ToString(creditsetting.Rows[0]["NetePayPassword"]);
                    }
                    catch (Exception ex) { }
                    // IPC Identity Token
                    try
                    {
                        // The IPC identity token falls back to an empty string.
                        CreditFunction.myIPCCreditSetting.IdentityToken =System.Convert.ToString(creditsetting.Rows[0]["IdentityToken"]);
                    }
                    catch (Exception ex) { CreditFunction.myIPCCreditSetting.IdentityToken ="";}

                    
                }

                // PrintInformationSetting is stored as found, which is null when the XML has no
                // such table.
                PrintInformationSetting = ds.Tables["PrintInformationSetting"];

                // sSortSpecialBy is set from the first row only when the specialsetting table has
                // rows and columns.
                DataTable specialsetting = ds.Tables["specialsetting"];
                if (specialsetting != null && specialsetting.Rows.Count > 0 && specialsetting.Columns.Count > 0)
                {
                    sSortSpecialBy = specialsetting.Rows[0]["sortBy"].ToString();
                }
                // GetInfoForCUSTModeSetting receives the same DataSet. It runs before the
                // appsetting table is applied below.
                GetInfoForCUSTModeSetting(ds);

                // appsetting columns are optional one by one. A column that is absent leaves its
                // field unchanged, except NumberOfCopyInCashierRegister, which becomes 0, and
                // CloseBatchFlag, which becomes true. A column that is present but unparsable
                // throws unless it has its own try.
                DataTable appsetting = ds.Tables["appsetting"];
                if (appsetting != null && appsetting.Rows.Count > 0)
                {
                    if (appsetting.Columns["payWarning"] != null)
                    {
                        bPayWarning = System.Convert.ToBoolean(appsetting.Rows[0]["payWarning"].ToString());
                    }
                    if (appsetting.Columns["voidCCTranxWithInvalidZIP"] != null)
                    {
                        bVoidCCTranxWithInvalidZIP = System.Convert.ToBoolean(appsetting.Rows[0]["voidCCTranxWithInvalidZIP"].ToString());
                    }
                    if (appsetting.Columns["ShowInvoiceNumbInReport"] != null)
                    {
                        bShowInvoiceNumberInReports = System.Convert.ToBoolean(appsetting.Rows[0]["ShowInvoiceNumbInReport"].ToString());
                    }
                    // TableFontSize is applied only when its column exists. The next step then
                    // replaces any value below 1 with 10.
                    if (appsetting.Columns["TableFontSize"] != null)
                    {
                        intTableFontSize = Convert.ToInt32(appsetting.Rows[0]["TableFontSize"]);
                    }
                    try
                    {
                        // The check is applied even when the column was missing, so an earlier
                        // value of 0 also becomes 10. A configured 12 stays 12.
                        if (intTableFontSize < 1)
                        {
                            intTableFontSize = 10;
                        }
                    }
                    catch
                    {
                        intTableFontSize = 10;
                    }
                    // StartNoEveryday is converted without its own try. A non-numeric value ends
                    // the XML stage here.
                    if (appsetting.Columns["StartNoEveryday"] != null)
                    {
                        intStartNoEveryday = Convert.ToInt32(appsetting.Rows[0]["StartNoEveryday"]);
                    }
                    if (appsetting.Columns["SeparateOrderNoForEachOrdertype"] != null)
                    {
                        GlobalConstants.blnSeparateNoForEachType = System.Convert.ToBoolean(appsetting.Rows[0]["SeparateOrderNoForEachOrdertype"]);
                    }
                    if (appsetting.Columns["EnglishFontSizeForSpecialRequest"] != null)
                    {
                        intSpecailRequestFontSizeEnglish = Convert.ToInt32(appsetting.Rows[0]["EnglishFontSizeForSpecialRequest"]);
                    }
                    if (appsetting.Columns["ChineseFontSizeForSpecialRequest"] != null)
                    {
                        intSpecailRequestFontSizeChinese = Convert.ToInt32(appsetting.Rows[0]["ChineseFontSizeForSpecialRequest"]);
                    }
                    if (appsetting.Columns["SectionIdForEatin"] != null)
                    {
                        GlobalConstants.intSectionIdforEatin = Convert.ToInt32(appsetting.Rows[0]["SectionIdForEatin"]);
                    }
                    if (appsetting.Columns["SectionIdForCarryout"] != null)
                    {
                        GlobalConstants.intSectionIdforCarryout = Convert.ToInt32(appsetting.Rows[0]["SectionIdForCarryout"]);
                    }
                    if (appsetting.Columns["RequiredPasswordForCashier"] != null)
                    {
                        GlobalConstants.blnRequiredPasswordForCashier = Convert.ToBoolean(appsetting.Rows[0]["RequiredPasswordForCashier"]);
                    }
                    // The column name ends in Cashier, which differs from the field name. A
                    // missing column sets the count to 0 rather than keeping the old value.
                    if (appsetting.Columns["NumberOfCopyInCashierRegisterCashier"] != null)
                    {
                        NumberOfCopyInCashierRegister = System.Convert.ToInt32(appsetting.Rows[0]["NumberOfCopyInCashierRegisterCashier"]);
                    }
                    else
                    {
                        NumberOfCopyInCashierRegister = 0;
                    }
                    if (appsetting.Columns["LanguageForSaletypeOnCheck"] != null)
                    {
                        GlobalConstants.intLanguageForSaletypeOnCheck = Convert.ToInt32(appsetting.Rows[0]["LanguageForSaletypeOnCheck"]); ;
                    }
                    if (appsetting.Columns["TextForTip"] != null)
                    {
                        GlobalConstants.txtTip = Convert.ToString(appsetting.Rows[0]["TextForTip"]);
                    }
                    if (appsetting.Columns["AutoAddTipToDineinOrder"] != null)
                    {
                        GlobalConstants.blnAutoAddTip = Convert.ToBoolean(appsetting.Rows[0]["AutoAddTipToDineinOrder"]);
                    }
                    if (appsetting.Columns["ManagerCanLoginAsCashier"] != null)
                    {
                        GlobalConstants.blnManagerCanLoginAsCashier = Convert.ToBoolean(appsetting.Rows[0]["ManagerCanLoginAsCashier"]);
                    }
                    if (appsetting.Columns["CreateNewOrderWhenPrintAddress"] != null)
                    {
                        GlobalConstants.blnCreateNewOrderWhenPrintAddress = Convert.ToBoolean(appsetting.Rows[0]["CreateNewOrderWhenPrintAddress"]);
                    }
                    if (appsetting.Columns["PrintTimeWhenPrintAddress"] != null)
                    {
                        GlobalConstants.blnPrintTimeWhenPrintAddress = Convert.ToBoolean(appsetting.Rows[0]["PrintTimeWhenPrintAddress"]);
                    }
                    if (appsetting.Columns["ShowPriceWhenPrintAddress"] != null)
                    {
                        GlobalConstants.blnShowPriceWhenPrintAddress = Convert.ToBoolean(appsetting.Rows[0]["ShowPriceWhenPrintAddress"]);
                    }
                    if (appsetting.Columns["DefaultAddTaxWhenPrintAddress"] != null)
                    {
                        GlobalConstants.blnDefaultAddTaxWhenPrintAddress = Convert.ToBoolean(appsetting.Rows[0]["DefaultAddTaxWhenPrintAddress"]);
                    }
                    if (appsetting.Columns["ClearInfoAfterPrintAddress"] != null)
                    {
                        GlobalConstants.blnClearInfoAfterPrintAddress = Convert.ToBoolean(appsetting.Rows[0]["ClearInfoAfterPrintAddress"]);
                    }
                    if (appsetting.Columns["ConfirmBeforeExit"] != null)
                    {
                        GlobalConstants.blnConfirmBeforeExit = Convert.ToBoolean(appsetting.Rows[0]["ConfirmBeforeExit"]);
                    }
                    if (appsetting.Columns["TOGOPrintBlack"] != null)
                    {
                        GlobalConstants.blnTOGOPrintBlack = Convert.ToBoolean(appsetting.Rows[0]["TOGOPrintBlack"]);
                    }
                    if (appsetting.Columns["PrintTotalNo"] != null)
                    {
                        GlobalConstants.blnPrintTotalNo = Convert.ToBoolean(appsetting.Rows[0]["PrintTotalNo"]);
                    }
                    if (appsetting.Columns["PrintCheck"] != null)
                    {
                        GlobalConstants.blnPrintCheckAllTheTime = Convert.ToBoolean(appsetting.Rows[0]["PrintCheck"]);
                    }
                    if (appsetting.Columns["PrintTipsWCountTax"] != null)
                    {
                        GlobalConstants.blnchkPrintTipsWCountTax = Convert.ToBoolean(appsetting.Rows[0]["PrintTipsWCountTax"]);
                    }
                    if (appsetting.Columns["EmployeeDisplayPassword"] != null)
                    {
                        GlobalConstants.blnEmployeeDisplayPassword = Convert.ToBoolean(appsetting.Rows[0]["EmployeeDisplayPassword"]);
                    }
                    if (appsetting.Columns["CloseBatchWarn"] != null)
                    {
                        GlobalConstants.blnCloseBatchWarn = Convert.ToBoolean(appsetting.Rows[0]["CloseBatchWarn"]);
                    }
                    // This column feeds GlobalConstants.blnPrintOrderIDInCredit. CNN's own
                    // PrintOrderIDInCredit was set separately from appSettings earlier.
                    if (appsetting.Columns["PrintOrderIDInCredit"] != null)
                    {
                        GlobalConstants.blnPrintOrderIDInCredit = Convert.ToBoolean(appsetting.Rows[0]["PrintOrderIDInCredit"]);
                    }
                    if (appsetting.Columns["ShowBatchCloseForce"] != null)
                    {
                        GlobalConstants.blnShowBatchCloseForce = Convert.ToBoolean(appsetting.Rows[0]["ShowBatchCloseForce"]);
                    }
                    if (appsetting.Columns["CanadaTax"] != null)
                    {
                        GlobalConstants.blnCanadaTax = Convert.ToBoolean(appsetting.Rows[0]["CanadaTax"]);
                    }
                    if (appsetting.Columns["ZipCity"] != null)
                    {
                        GlobalConstants.blnZipCity = Convert.ToBoolean(appsetting.Rows[0]["ZipCity"]);
                    }
                    if (appsetting.Columns["RequirePasswordDeliveryAssign"] != null)
                    {
                        GlobalConstants.blnRequirePasswordDeliveryAssign = Convert.ToBoolean(appsetting.Rows[0]["RequirePasswordDeliveryAssign"]);
                    }
                    if (appsetting.Columns["RequirePasswordPayorder"] != null)
                    {
                        GlobalConstants.blnRequirePasswordPayorder = Convert.ToBoolean(appsetting.Rows[0]["RequirePasswordPayorder"]);
                    }
                    if (appsetting.Columns["RequirePasswordEditorder"] != null)
                    {
                        GlobalConstants.blnRequirePasswordEditorder = Convert.ToBoolean(appsetting.Rows[0]["RequirePasswordEditorder"]);
                    }
                    if (appsetting.Columns["AddressUpperCase"] != null)
                    {
                        GlobalConstants.blnAddressUpperCase = Convert.ToBoolean(appsetting.Rows[0]["AddressUpperCase"]);
                    }
                    // TerminalPay is processed only when its column exists. With creditcardpayment
                    // false, it is forced to true whatever the column says. With creditcardpayment
                    // true, the column value is used.
                    if (appsetting.Columns["TerminalPay"] != null)
                    {
                        if (!creditcardpayment)
                        {
                            GlobalConstants.blnTerminalPay = true;
                        }
                        else
                        {
                            GlobalConstants.blnTerminalPay = Convert.ToBoolean(appsetting.Rows[0]["TerminalPay"]);
                        }
                    }
                    if (appsetting.Columns["PrintCustomerForTogoWait"] != null)
                    {
                        GlobalConstants.blnPrintCustomerForTogoWait = Convert.ToBoolean(appsetting.Rows[0]["PrintCustomerForTogoWait"]);
                    }
                    if (appsetting.Columns["HostNeedDirectOrder"] != null)
                    {
                        GlobalConstants.blnHostNeedDirectOrder = Convert.ToBoolean(appsetting.Rows[0]["HostNeedDirectOrder"]);
                    }
                    if (appsetting.Columns["WaiterTransferNeedPassword"] != null)
                    {
                        GlobalConstants.blnWaiterTransferNeedPassword = Convert.ToBoolean(appsetting.Rows[0]["WaiterTransferNeedPassword"]);
                    }
                    if (appsetting.Columns["CreditCardPaymentPrintWaiter"] != null)
                    {
                        GlobalConstants.blnCreditCardPaymentPrintWaiter = Convert.ToBoolean(appsetting.Rows[0]["CreditCardPaymentPrintWaiter"]);
                    }
                    if (appsetting.Columns["AfterNumber"] != null)
                    {
                        GlobalConstants.blnAfterNumber = Convert.ToBoolean(appsetting.Rows[0]["AfterNumber"]);
                    }
                    if (appsetting.Columns["DeliverAddressBold"] != null)
                    {
                        GlobalConstants.blnDeliverAddressBold = Convert.ToBoolean(appsetting.Rows[0]["DeliverAddressBold"]);
                    }
                    if (appsetting.Columns["DenyChangeDineInType"] != null)
                    {
                        GlobalConstants.blnDenyChangeDineInType = Convert.ToBoolean(appsetting.Rows[0]["DenyChangeDineInType"]);
                    }
                    if (appsetting.Columns["PrintDineInTip"] != null)
                    {
                        GlobalConstants.blnPrintDineInTip = Convert.ToBoolean(appsetting.Rows[0]["PrintDineInTip"]);
                    }
                    if (appsetting.Columns["IncomeReportIncludeDLCharge"] != null)
                    {
                        GlobalConstants.blnIncomeReportIncludeDLCharge = Convert.ToBoolean(appsetting.Rows[0]["IncomeReportIncludeDLCharge"]);
                    }
                    if (appsetting.Columns["EnableNewOrderButton"] != null)
                    {
                        GlobalConstants.blnEnableNewOrderButton = Convert.ToBoolean(appsetting.Rows[0]["EnableNewOrderButton"]);
                    }
                    // The printing-control values for dine-in and carry-out have their own try
                    // blocks. An unparsable value falls back to 2 instead of aborting the XML
                    // stage.
                    if (appsetting.Columns["DineInPrintingControl"] != null)
                    {
                        try
                        {
                            GlobalConstants.intDineInPrintingControl = Convert.ToInt32(appsetting.Rows[0]["DineInPrintingControl"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.intDineInPrintingControl = 2;
                        }
                    }
                    if (appsetting.Columns["CarryOutPrintingControl"] != null)
                    {
                        try
                        {
                            GlobalConstants.intCarryOutPrintingControl = Convert.ToInt32(appsetting.Rows[0]["CarryOutPrintingControl"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.intCarryOutPrintingControl = 2;
                        }
                    }
                    // EnglishFontSizeInPackage falls back to 10 on a bad value. The phone-screen
                    // and delivery-cost flags that follow fall back to true.
                    if (appsetting.Columns["EnglishFontSizeInPackage"] != null)
                    {
                        try
                        {
                            GlobalConstants.intEnglishFontSizeInPackage = Convert.ToInt32(appsetting.Rows[0]["EnglishFontSizeInPackage"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.intEnglishFontSizeInPackage = 10;
                        }
                    }
                    if (appsetting.Columns["ShowPhoneScreenForWait"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnShowPhoneScreenForWait = Convert.ToBoolean(appsetting.Rows[0]["ShowPhoneScreenForWait"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnShowPhoneScreenForWait = true;
                        }
                    }
                    if (appsetting.Columns["DeliveryCostPrint"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnDeliveryCostPrint = Convert.ToBoolean(appsetting.Rows[0]["DeliveryCostPrint"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnDeliveryCostPrint = true;
                        }
                    }

                    if (appsetting.Columns["ShowPhoneScreenForPickup"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnShowPhoneScreenForPickup = Convert.ToBoolean(appsetting.Rows[0]["ShowPhoneScreenForPickup"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnShowPhoneScreenForPickup = true;
                        }
                    }
                    // The password-related columns below each fall back to false when their values
                    // cannot be parsed.
                    if (appsetting.Columns["NeedPasswordForOperation"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnNeedPasswordForOperation = Convert.ToBoolean(appsetting.Rows[0]["NeedPasswordForOperation"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnNeedPasswordForOperation = false;
                        }
                    }
                    if (appsetting.Columns["NeedAdminPasswordForDiscount"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnNeedAdminPasswordForDiscount = Convert.ToBoolean(appsetting.Rows[0]["NeedAdminPasswordForDiscount"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnNeedAdminPasswordForDiscount = false;
                        }
                    }
                    if (appsetting.Columns["NoNeedPasswordForDineIn"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnNoNeedPasswordForDineIn = Convert.ToBoolean(appsetting.Rows[0]["NoNeedPasswordForDineIn"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnNoNeedPasswordForDineIn = false;
                        }
                    }
                    if (appsetting.Columns["OnceNeedPasswordForDineIn"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnOnceNeedPasswordForDineIn = Convert.ToBoolean(appsetting.Rows[0]["OnceNeedPasswordForDineIn"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnOnceNeedPasswordForDineIn = false;
                        }
                    }


                    // The cell is unboxed directly to byte. This succeeds only when the stored
                    // object is a byte, and any other stored type lands in the catch and gives 1.
                    if (appsetting.Columns["CheckPrintCount"] != null)
                    {
                        try
                        {
                            GlobalConstants.bteCheckPrintCount = (byte)appsetting.Rows[0]["CheckPrintCount"];
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.bteCheckPrintCount = 1;
                        }
                    }
                    // The main screen picture path is stored as text. No file is opened here.
                    if (appsetting.Columns["MainScreenPicture"] != null)
                    {
                        try
                        {
                            GlobalConstants.strMainScreenPicture = Convert.ToString(appsetting.Rows[0]["MainScreenPicture"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.strMainScreenPicture = "";
                        }
                    }
                    if (appsetting.Columns["AddTaxForDineInOnly"] != null)
                    {
                        try
                        {
                            GlobalConstants.blnAddTaxForDineInOnly = Convert.ToBoolean(appsetting.Rows[0]["AddTaxForDineInOnly"]);
                        }
                        catch (Exception ex)
                        {
                            GlobalConstants.blnAddTaxForDineInOnly = false;
                        }
                    }
                    // EnableCashRegister falls back to false when its column holds an unparsable
                    // value.
                    if (appsetting.Columns["EnableCashRegister"] != null)
                    {
                        try
                        {
                            EnableCashRegister = Convert.ToBoolean(appsetting.Rows[0]["EnableCashRegister"]);
                        }
                        catch (Exception ex)
                        {
                            EnableCashRegister = false;
                        }
                    }
                    // Column names from here on come from GlobalConstants rather than literals.
                    // Renaming a constant changes which XML column is read.
                    if (appsetting.Columns[GlobalConstants.FONT_SIZE_FOR_VOIDED_EN] != null)
                    {
                        fontSizeForVoidedEn = Convert.ToInt32(appsetting.Rows[0][GlobalConstants.FONT_SIZE_FOR_VOIDED_EN]);
                    }
                    if (appsetting.Columns[GlobalConstants.FONT_SIZE_FOR_VOIDED_CN] != null)
                    {
                        fontsizeForVoidedCn = Convert.ToInt32(appsetting.Rows[0][GlobalConstants.FONT_SIZE_FOR_VOIDED_CN]);
                    }
                    if (appsetting.Columns[GlobalConstants.GST_TAX] != null)
                    {
                        GstTax = Convert.ToDouble(appsetting.Rows[0][GlobalConstants.GST_TAX]);
                    }
                    if (appsetting.Columns[GlobalConstants.PST_TAX] != null)
                    {
                        PstTax = Convert.ToDouble(appsetting.Rows[0][GlobalConstants.PST_TAX]);
                    }
                    // Order number prefixes are stored by order type, using the enum value as the
                    // index into OrderPre. Only types whose column exists are assigned.
                    if (appsetting.Columns[GlobalConstants.PRE_DELIVERY] != null)
                    {
                        OrderPre[(int)GlobalConstants.EnumOrderType.Delivery] = Convert.ToString(appsetting.Rows[0][GlobalConstants.PRE_DELIVERY]);
                    }
                    if (appsetting.Columns[GlobalConstants.PRE_DINEIN] != null)
                    {
                        OrderPre[(int)GlobalConstants.EnumOrderType.DineIn] = Convert.ToString(appsetting.Rows[0][GlobalConstants.PRE_DINEIN]);
                    }
                    if (appsetting.Columns[GlobalConstants.PRE_WAIT] != null)
                    {
                        OrderPre[(int)GlobalConstants.EnumOrderType.Wait] = Convert.ToString(appsetting.Rows[0][GlobalConstants.PRE_WAIT]);
                    }
                    if (appsetting.Columns[GlobalConstants.PRE_PICKUP] != null)
                    {
                        OrderPre[(int)GlobalConstants.EnumOrderType.Pickup] = Convert.ToString(appsetting.Rows[0][GlobalConstants.PRE_PICKUP]);
                    }
                    if (appsetting.Columns[GlobalConstants.PRE_BUFFET] != null)
                    {
                        OrderPre[(int)GlobalConstants.EnumOrderType.Buffet] = Convert.ToString(appsetting.Rows[0][GlobalConstants.PRE_BUFFET]);
                    }
                    // blnBlankNo receives an integer despite its prefix.
                    if (appsetting.Columns[GlobalConstants.BLANK_NO] != null)
                    {
                        GlobalConstants.blnBlankNo = Convert.ToInt32(appsetting.Rows[0][GlobalConstants.BLANK_NO]);
                    }
                    // BatchClose is one of only two columns where absence resets the field. A
                    // missing column sets CloseBatchFlag to true.
                    if (appsetting.Columns["BatchClose"] != null)
                    {
                        GlobalConstants.CloseBatchFlag = Convert.ToBoolean(appsetting.Rows[0]["BatchClose"]);
                    }
                    else
                    {
                        GlobalConstants.CloseBatchFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the XML stage shows the exception's message. The settings applied
                // before the failure remain in effect, and everything after it is skipped.
                MessageBox.Show("Some system Settings not found, Please check setting.xml." + ex.Message);
                // Printers is replaced by a one-element array, whose single entry is null.
                Printers = new string[1];
            }
        }

    }
}
