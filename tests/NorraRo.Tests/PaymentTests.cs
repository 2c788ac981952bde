/*
 * Drives the running program's own screens through TestProgram, as a user would: it clicks
 * buttons, fills text boxes and answers the dialogs that open. Each test then checks the rows
 * written to the MySQL database: invoices, order pay status, card, gift-card and VIP rows, and the
 * files written for the printer and the cash drawer. Every helper that changes shared state
 * (settings rows, printer ports, static flags, the order form) pushes an action onto undo that
 * puts it back, and Dispose runs those actions in reverse order after the test. Records of its own
 * (dishes, gift cards, employees, VIP cards) get ids from DateTime.Now.Ticks, so that the queries
 * find this test's rows among those left by earlier runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// The "Program" collection keeps these tests from running in parallel with the other tests of
    /// that collection, because they all share the one program and its static state.
    /// </summary>
    [Collection("Program")]
    public class PaymentTests : IDisposable
    {
        /// <summary>
        /// Actions that put shared state back; they are popped last-in first-out, so when two
        /// helpers change the same thing the older value is restored last and wins.
        /// </summary>
        readonly Stack<Action> undo = new Stack<Action>();

        public PaymentTests()
        {
            // Master is read and its value thrown away, so that whatever its getter sets up is in
            // place before any test touches a form.
            _ = TestProgram.Master;
        }

        public void Dispose()
        {
            while (undo.Count > 0) undo.Pop()();
        }

        [Fact]
        public void PayByCash_WritesTheInvoiceAndGivesChange()
        {
            // NewOrder opens a new pick-up order holding one dish of 12.50; CNN.OrderForm is that
            // order's page.
            string dish = NewOrder(12.5);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdCash");
            TestProgram.Find<TextBox>(order, "txtinput").Text = "20";
            string message = null;
            // The handler reads the change from the message dialog before it closes it; with 20
            // tendered on 12.50, the change is 7.50.
            TestProgram.Answer(f => { message = TestProgram.Find<Label>(f, "lbMessage").Text; f.Close(); });
            TestProgram.Click(order, "bnconfirm");
            Assert.Contains("7.50", message);
            // The dish id is unique to this test, so its orderdetails row leads to the order that
            // was just paid.
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            Assert.Equal("12.5", Scalar("select sum(amount) from invoice where paymenttype=5 and OrderID=@id", orderId));
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", orderId));
        }

        [Fact]
        public void PayByCash_TheCashierWhoLogsInToPay_IsOnTheInvoice()
        {
            Config("AppEdition", "1");
            Config("RequiredPasswordForCashier", "1");
            Config("MainMenuWaiterLogin", "1");
            bool cashierIn = GlobalConstants.blnCashierLogin, waiterIn = GlobalConstants.blnWaiterLogin;
            int cashierID = GlobalConstants.CurrentCashierID, waiterID = CNN.WaiterID;
            // The login flags and the current ids are static, so they are restored after the test
            // even when an assert fails.
            undo.Push(() => { GlobalConstants.blnCashierLogin = cashierIn; GlobalConstants.blnWaiterLogin = waiterIn; GlobalConstants.CurrentCashierID = cashierID; CNN.WaiterID = waiterID; });
            // Nobody is logged in from the home menu.
            GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin = false;
            // -1 leaves no waiter signed in, so the payment has to ask for a login.
            CNN.WaiterID = -1;
            // A fresh phone number makes the password unique, so the login screen matches only the
            // employee created on the next line.
            string pass = "c" + DeliveryTests.NewPhone();
            int cashier = DeliveryTests.NewEmployee(3, pass);
            string dish = NewOrder(7.5);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdCash");
            // Answers the password prompt that the confirm click raises with this cashier's
            // password.
            TestProgram.Answer(Login(pass));
            TestProgram.Click(order, "bnconfirm");
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            Assert.Equal(cashier.ToString(), Scalar("select CashierWaiterId from invoice where paymenttype=5 and OrderID=@id", orderId));
        }

        [Fact]
        public void PayByCardOnTheTerminal_ApprovalWritesTheInvoiceAndCreditRows()
        {
            Config("creditcardpayment", "1");
            // The page is dropped so that the program builds it again and its Load reads
            // creditcardpayment as "1".
            ReloadOrderPage();
            string receipt = Printer();
            string dish = NewOrder(19.99);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdvisa");
            // Pressing btOK on the terminal dialog lets the sale go through.
            TestProgram.Answer(f => TestProgram.Click(f, "btOK"));
            TestProgram.Click(order, "bnconfirm");
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            // Scalar gives "" when no row matches, so a missing invoice fails the NotEqual below.
            string invoice = Scalar("select InvoiceID from invoice where OpTag=1 and amount=19.99 and OrderID=@id", orderId);
            Assert.NotEqual("", invoice);
            Assert.Equal("19.99", Scalar("select AmountAuthorize from credittransinfomps where InvoiceID=@id", invoice));
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", orderId));
            // Printer has pointed every printer at this file, so the receipt's text can be read
            // back.
            Assert.Contains("19.99", File.ReadAllText(receipt));
        }

        /// <summary>The card of an approved sale (the test terminal's, isFakeIPN) is kept with its expiry.</summary>
        [Fact]
        public void PayByCardOnTheTerminal_ApprovalKeepsTheCard()
        {
            Config("creditcardpayment", "1");
            Config("isFakeIPN", "1");
            ReloadOrderPage();
            Printer();
            // Clears any card row kept by an earlier run, so the expiry asserted below can only
            // come from this sale.
            Scalar("delete from creditinfo where CC_Number=@id", "8568");
            NewOrder(4.75);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdvisa");
            TestProgram.Answer(f => TestProgram.Click(f, "btOK"));
            TestProgram.Click(order, "bnconfirm");
            Assert.Equal("0419", Scalar("select CC_Exp from creditinfo where CC_Number=@id", "8568"));
        }

        [Fact]
        public void PayByCardOnTheTerminal_DeclineLeavesTheOrderUnpaid()
        {
            Config("creditcardpayment", "1");
            Config("PayForZero", "1");
            ReloadOrderPage();
            string dish = NewOrder(8.25);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdvisa");
            // The test expects a decline when 0 is typed here.
            TestProgram.Find<TextBox>(order, "txtinput").Text = "0";
            string message = null;
            // Two dialogs open in turn: the terminal dialog is confirmed with btOK, and then the
            // text of the message dialog is kept.
            TestProgram.Answer(f => TestProgram.Click(f, "btOK"), f => { message = TestProgram.Find<Label>(f, "lbMessage").Text; f.Close(); });
            TestProgram.Click(order, "bnconfirm");
            // Button22 is clicked after the declined payment, before the database is checked.
            TestProgram.Click(order, "Button22");
            Assert.Contains("DECLINE", message);
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            Assert.Equal("0", Scalar("select paystatus from orders where OrderID=@id", orderId));
            Assert.Equal("0", Scalar("select count(*) from invoice where OpTag=1 and OrderID=@id", orderId));
        }

        [Fact]
        public void TerminalPay_RecordsTheCardTakenOnTheStandAloneTerminal()
        {
            Config("TerminalPay", "1");
            Config("TerminalPayWithAcctNo", "1");
            ReloadOrderPage();
            string dish = NewOrder(6.4);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdMaster");
            // The card number is typed into the dialog that asks for the account number, and
            // accepted with btDeliFeeOk.
            TestProgram.Answer(f => { TestProgram.Find<TextBox>(f, "txtValue").Text = "5454545454545454"; TestProgram.Click(f, "btDeliFeeOk"); });
            TestProgram.Click(order, "bnconfirm");
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            string invoice = Scalar("select InvoiceID from invoice where OpTag=1 and paymenttype=2 and amount=6.4 and OrderID=@id", orderId);
            // The number is stored encrypted with TripleDES; decrypted, it shows only its last
            // four digits.
            Assert.Equal("XXXXXXXXXXXX5454", new TripleDES().Decrypt(Scalar("select CC_Number from credittransinfo where InvoiceID=@id", invoice)));
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", orderId));
        }

        [Fact]
        public void PayByGiftCard_TakesTheBillOffTheCardBalance()
        {
            string card = GiftCard();
            string orderId = PayByGift(card, 12.3);
            string invoice = Scalar("select InvoiceID from invoice where OpTag=1 and paymenttype=6 and amount=12.3 and OrderID=@id", orderId);
            // 50 on the card minus the 12.30 bill leaves 37.7.
            Assert.Equal("37.7", Scalar("select Balance from giftcard where CardID=@id", card));
            // The spend is logged with OperateType 'S' against the same invoice that the payment
            // wrote.
            Assert.Equal(invoice, Scalar("select InvoiceID from giftcardlog where OperateType='S' and CardAmount=12.3 and CardID=@id", card));
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", orderId));
        }

        [Fact]
        public void PayByGiftCard_SpentElsewhereMeanwhile_LeavesNoInvoice()
        {
            string card = GiftCard();
            string dish = NewOrder(12.3);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdGift");
            string message = null;
            // The card passes the check on the card screen, and is spent down on another till
            // before this payment is written.
            TestProgram.Answer(f =>
                {
                    TestProgram.Find<TextBox>(f, "txtGiftCardno").Text = card;
                    TestProgram.Click(f, "bnconfirm");
                    // The balance drops to 5 after the card screen has accepted the card but
                    // before the payment is written, so the write has to check the balance again.
                    Scalar("update giftcard set Balance=5 where CardID=@id", card);
                },
                f => { message = TestProgram.Find<Label>(f, "lbMessage").Text; f.Close(); });
            TestProgram.Click(order, "bnconfirm");
            TestProgram.Click(order, "Button22");
            Assert.Contains("not enough", message);
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            // Counts invoices of every kind, so not even a partial payment may be left.
            Assert.Equal("0", Scalar("select count(*) from invoice where OrderID=@id", orderId));
        }

        [Fact]
        public void PayByOtherTender_RecordsItsPaymentType()
        {
            Config("EnableHouseAcctForPaymentType", "1");
            ReloadOrderPage();
            string dish = NewOrder(31);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdHouse");
            TestProgram.Click(order, "bnconfirm");
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            // The whole 31 has to land on the payment type that house accounts use.
            Assert.Equal("31", Scalar("select sum(amount) from invoice where OpTag=1 and paymenttype=12 and OrderID=@id", orderId));
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", orderId));
        }

        [Fact]
        public void VipCardWhenPaying_GivesItsDiscountAndEarnsPoints()
        {
            Config("VIPPointSetting", "2");
            // "88" followed by the lower digits of Ticks makes a card number that no earlier run
            // used.
            string card = "88" + DateTime.Now.Ticks.ToString().Substring(6);
            Scalar("insert into customer (phone1, Name) values (@id, 'VIP guest')", card);
            Scalar("insert into vipcard (CardNo, CustomerID, Percentage, expiretime) select @id, customerid, 10, '1980-01-01' from customer where phone1=@id", card);
            // "insert ignore" leaves an existing row with the same key as it is, so reruns do not
            // fail here.
            Scalar("insert ignore into vipcardpointsetup (PRate, PointCent) values (1, 1)", null);
            // The card starts with 100 points.
            Scalar("insert into vipcardpoint (CardNo, PRate, Point) values (@id, 1, 100)", card);
            VIPCardService vip = new VIPCardService(true);
            bool discount = VIPCardService.IsDiscount, point = VIPCardService.IsPoint;
            VIPCardService.IsDiscount = VIPCardService.IsPoint = true;
            vip.SaveAllPaySetting();
            // The static flags are put back, and saved again, after the test.
            undo.Push(() => { VIPCardService.IsDiscount = discount; VIPCardService.IsPoint = point; vip.SaveAllPaySetting(); });
            vip.LoadVIPPoint();
            // The program reloads its VIP points and cards, so the rows inserted above are known
            // to it.
            vip.SaveAllVIPCard();
            ReloadOrderPage();
            string dish = NewOrder(20);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            string message = null;
            object[] listed = null;
            // VIP Dish lists the dish of the order on the page, not yet saved; then the discount is typed.
            TestProgram.Answer(f => { TestProgram.Find<TextBox>(f, "txtCardNo").Text = card; Later(f, "btOK"); },
                f => f.BeginInvoke((Action)(() => { TestProgram.Click(f, "button2"); TestProgram.Find<TextBox>(f, "TB_DisNum").Text = "0"; TestProgram.Find<TextBox>(f, "txtInput").Text = "2"; TestProgram.Click(f, "bnOK"); })),
                f => { listed = new object[TestProgram.Find<ListBox>(f, "listDish").Items.Count]; TestProgram.Find<ListBox>(f, "listDish").Items.CopyTo(listed, 0); TestProgram.Click(f, "btCancel"); });
            TestProgram.Click(order, "bnUseVIPCard");
            // Only the one unsaved dish of the order page is listed.
            Assert.Contains(dish, Assert.Single(listed).ToString());
            // The 10 percent card takes 20.00 down to 18.00.
            Assert.Equal("18.00", TestProgram.Find<TextBox>(order, "txtUnPaid").Text);
            Choose(order, "rdCash");
            TestProgram.Answer(f => { message = TestProgram.Find<Label>(f, "lbMessage").Text; f.Close(); });
            TestProgram.Click(order, "bnconfirm");
            // Paying 18 earns 18 points at rate 1, one point per unit, so 100 becomes 118.
            Assert.Contains("118", message);
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            Assert.Equal("18", Scalar("select sum(amount) from invoice where OpTag=1 and OrderID=@id", orderId));
            Assert.Equal("118", Scalar("select Point from vipcardpoint where CardNo=@id", card));

            // The next customer pays cash without a card: the page has let the card go.
            Scalar("update vipcardpoint set Point=5 where CardNo=@id", card);
            NewOrder(7);
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdCash");
            TestProgram.Find<TextBox>(order, "txtinput").Text = "10";
            TestProgram.Answer(f => { message = TestProgram.Find<Label>(f, "lbMessage").Text; f.Close(); });
            TestProgram.Click(order, "bnconfirm");
            Assert.DoesNotContain("Points", message);
            // An order paid without the card leaves the card's points alone.
            Assert.Equal("5", Scalar("select Point from vipcardpoint where CardNo=@id", card));
        }

        [Fact]
        public void UnionPay_PaysTwoOrdersTogether()
        {
            // Both orders are saved unpaid, so they can be picked in the union-pay list.
            string first = SavedOrder(4.5), second = SavedOrder(5.25);
            CNN.HomeForm.Show();
            TestProgram.Click(CNN.HomeForm, "btManageOrder");
            Form open = Open("frmOpenOrder");
            TestProgram.Click(open, "btUnionPay");
            Form union = Open("frmUnionPay");
            PickOrder(union, first);
            PickOrder(union, second);
            TestProgram.Click(union, "btUnionPay");
            Choose(union, "rdCash");
            TestProgram.Click(union, "bnconfirm");
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", first));
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", second));
            // Only @id is a parameter, so the second OrderID is pasted into the SQL text; 4.50 +
            // 5.25 = 9.75.
            Assert.Equal("9.75", Scalar("select sum(amount) from invoice where OpTag=1 and paymenttype=5 and OrderID in (@id, " + second + ")", first));
            union.Close();
            open.Close();
        }

        [Fact]
        public void CardTipAfterPayment_AddsTheTipToTheInvoiceAndTheOrder()
        {
            string[] ids = TipACardPayment((f, orderId, invoice) => { TestProgram.Find<TextBox>(f, "txtInput").Text = "2.5"; TestProgram.Click(f, "bnOK"); });
            // The tip is confirmed on the invoice.
            Assert.Equal("2.5", Scalar("select tip from invoice where tipconfirm=1 and InvoiceID=@id", ids[1]));
            // paidamount goes from 15 to 17.5 once the 2.50 tip is added.
            Assert.Equal("17.5", Scalar("select paidamount from orders where OrderID=@id", ids[0]));
        }

        /// <summary>
        /// Pays a new 15.00 order by Visa, then picks its invoice on the card tip screen, where
        /// enterTip answers with the order and invoice ids; returns those ids.
        /// </summary>
        string[] TipACardPayment(Action<Form, string, string> enterTip)
        {
            // TerminalPay on, so the Visa payment on the next lines is written without a terminal
            // dialog.
            Config("TerminalPay", "1");
            ReloadOrderPage();
            string dish = NewOrder(15);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdvisa");
            TestProgram.Click(order, "bnconfirm");
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            string invoice = Scalar("select InvoiceID from invoice where paymenttype=1 and OrderID=@id", orderId);
            CNN.HomeForm.Show();
            TestProgram.Click(CNN.HomeForm, "btManageOrder");
            Form open = Open("frmOpenOrder");
            TestProgram.Click(open, "btCreditForce");
            Form tips = Open("frmTremCreditTip");
            // The answer has to be queued before PickListed clicks the invoice, because that click
            // opens the tip dialog.
            TestProgram.Answer(f => enterTip(f, orderId, invoice));
            // On this screen the invoice buttons are named by InvoiceID.
            PickListed(tips, "PalOrder", b => b.Name == invoice);
            tips.Close();
            open.Close();
            return new[] { orderId, invoice };
        }

        [Fact]
        public void CardTipAfterPayment_MovesTheOrderOnlyByTheEnteredTip()
        {
            string[] ids = TipACardPayment((f, orderId, invoice) =>
            {
                // Another terminal adds a 1.00 tip to the invoice and to the order while this one is open.
                Scalar("update invoice set tip = tip + 1 where InvoiceID=@id", invoice);
                // The rows are changed from outside while the tip dialog is open.
                Scalar("update orders set paidamount = paidamount + 1 where OrderID=@id", orderId);
                TestProgram.Find<TextBox>(f, "txtInput").Text = "2.5";
                TestProgram.Click(f, "bnOK");
            });
            // 1 + 2.5 = 3.5: the entered tip is added to the current value rather than written
            // over it.
            Assert.Equal("3.5", Scalar("select tip from invoice where InvoiceID=@id", ids[1]));
            // 15 + 1 + 2.5 = 18.5.
            Assert.Equal("18.5", Scalar("select paidamount from orders where OrderID=@id", ids[0]));
        }

        [Fact]
        public void GiftCardTip_IsTakenFromTheCardAfterPayment()
        {
            Config("EnableSetGiftTipAfterPaid", "1");
            string card = GiftCard();
            string orderId = PayByGift(card, 10);
            // The trailing space keeps "#1 " from matching an entry that starts with "#12".
            string label = "#" + Scalar("select TodaysID from orders where OrderID=@id", orderId) + " ";
            CNN.HomeForm.Show();
            TestProgram.Click(CNN.HomeForm, "btManageOrder");
            Form open = Open("frmOpenOrder");
            TestProgram.Click(open, "btGiftTip");
            Form tip = Open("frmGiftCardTip");
            ListBox list = TestProgram.Find<ListBox>(tip, "listInvoices");
            for (int i = 0; i < list.Items.Count; i++)
                if (list.Items[i].ToString().StartsWith(label)) list.SelectedIndex = i;
            TestProgram.Find<TextBox>(tip, "txtTip").Text = "1.5";
            TestProgram.Click(tip, "btSave");
            Assert.Equal("1.5", Scalar("select Tip from invoice where paymenttype=6 and OrderID=@id", orderId));
            // 50 - 10 for the bill - 1.5 for the tip = 38.5.
            Assert.Equal("38.5", Scalar("select Balance from giftcard where CardID=@id", card));
            tip.Close();
            open.Close();
        }

        [Fact]
        public void OpenCashDrawer_KicksTheDrawerAndLogsWhoOpenedIt()
        {
            string password = Manager();
            // A drawer on the parallel port, which ComHandler writes here as a file of that name.
            string drawer = "LPT1";
            // The file called LPT1 is deleted after the test.
            undo.Push(() => File.Delete(drawer));
            Config("CashdrawerCommandString", "27,112,0,25,250");
            // What the start makes of these two settings (CNN.getsettinginfo).
            System.Reflection.FieldInfo codes = typeof(CNN).GetField("cashdrawercodes", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object oldCodes = codes.GetValue(null);
            string oldPort = CNN.cashdrawerport;
            // cashdrawercodes is private, so it is set by reflection to the array that
            // GetIntFromString makes of the command string.
            codes.SetValue(null, CNN.GetIntFromString("27,112,0,25,250", ","));
            CNN.cashdrawerport = drawer;
            undo.Push(() => { codes.SetValue(null, oldCodes); CNN.cashdrawerport = oldPort; });
            TestProgram.Answer(Login(password));
            Operate(OrderPage(), "btCashdrawer");
            // The drawer's file must hold exactly the five bytes of the command string.
            Assert.Equal(new byte[] { 27, 112, 0, 25, 250 }, File.ReadAllBytes(drawer));
            // The employee is found by the password that Manager made, which ties the opening to
            // this test's login.
            Assert.Equal("1", Scalar("select count(*) from cashieropeninfo c join employee e on e.staffid=c.WaiterID where c.OrderID=0 and e.password=@id", password));
        }

        [Fact]
        public void CashPayOut_IsKeptForTheReports()
        {
            string password = Manager();
            // The result lies between 10.00 and 9009.99: with a tick remainder of 123456 it is 10
            // + 1234.56 = "1244.56", which makes the row likely to be unique.
            string amount = (10 + DateTime.Now.Ticks % 900000 / 100.0).ToString("0.00");
            TestProgram.Answer(Login(password));
            Operate(OrderPage(), "btCashPayOut");
            Form payout = Open("frmCashPayout");
            TestProgram.Find<TextBox>(payout, "txtAmount").Text = amount;
            TestProgram.Click(payout, "btSave");
            payout.Close();
            // The row is found by the amount alone, which is why the amount is made unique above.
            Assert.Equal("1", Scalar("select count(*) from cashpayout where void=0 and amount=@id", amount));
        }

        [Fact]
        public void PrintGuestCheck_PrintsTheBillAndMarksTheOrder()
        {
            string check = Printer();
            string dish = NewOrder(7.77);
            Operate(CNN.OrderForm, "bnPrtCheck");
            string printed = File.ReadAllText(check);
            Assert.Contains(dish, printed);
            Assert.Contains("7.77", printed);
            // The order is found through the dish, and must be flagged as printed.
            Assert.Equal("1", Scalar("select IsPrintChecked from orders o join orderdetails d on d.OrderID=o.OrderID where d.DishID=@id", dish));
        }

        /// <summary>A setting as the settings screen leaves it in CNN.DTconfig, put back after the test.</summary>
        void Config(string key, string value)
        {
            // When the key is missing, a new row is added; after the test that row gets back the
            // value a new row started with, and the row itself stays.
            CNN.config(key);  // loads the settings, which another test may have left cleared to be read again
            // The key is pasted into the filter text, so a key containing a quote would break it.
            System.Data.DataRow[] rows = CNN.DTconfig.Select("configkey = '" + key + "'");
            System.Data.DataRow row = rows.Length > 0 ? rows[0] : CNN.DTconfig.Rows.Add();
            object old = row["configvalue"];
            row["configkey"] = key;
            row["configvalue"] = value;
            undo.Push(() => row["configvalue"] = old);
        }

        /// <summary>
        /// The order page built again, as the program does when it is gone (frmMainMenu, frmMaster), so that
        /// its Load reads the settings of the test; after the test it is built again with the old settings.
        /// </summary>
        void ReloadOrderPage()
        {
            // Only disposed here; the program builds the page again when it needs it.
            CNN.OrderForm.Dispose();
            undo.Push(() =>
            {
                // Disposes whatever page the test left, and builds a fresh one under Master.
                CNN.OrderForm.Dispose();
                CNN.OrderForm = new frmSetOrder();
                CNN.OrderForm.MdiParent = TestProgram.Master;
            });
        }

        /// <summary>Clicks a radio button of a screen, as a user can: only a shown and enabled one.</summary>
        static void Choose(Control form, string name)
        {
            RadioButton rd = TestProgram.Find<RadioButton>(form, name);
            // Setting Checked directly would also work on a hidden or disabled button, so this
            // assert keeps the test to what a user could do.
            Assert.True(rd.Visible && rd.Enabled, name + " cannot be clicked");
            rd.Checked = true;
            // Pump lets the CheckedChanged handlers run before the test goes on.
            TestProgram.Pump();
        }

        /// <summary>Clicks after the answer is given, so that the dialog the click opens can be answered too.</summary>
        static void Later(Form f, string button)
        {
            // BeginInvoke posts the click to the message queue, so it runs after the current
            // answer handler has returned.
            f.BeginInvoke((Action)(() => TestProgram.Click(f, button)));
        }

        /// <summary>ESC/POS printing into a file on every printer; gives the file.</summary>
        string Printer()
        {
            Config("ESCModePrinter", "1");
            // A Guid in the name gives each test its own file.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "print-" + Guid.NewGuid().ToString("N") + ".prn");
            undo.Push(() => File.Delete(file));
            // Each printer row gets its own undo action, which restores that row's port.
            foreach (System.Data.DataRow row in CNN.printertb.Rows)
            {
                object old = row["PrinterPort"];
                row["PrinterPort"] = file;
                undo.Push(() => row["PrinterPort"] = old);
            }
            return file;
        }

        /// <summary>A pick-up order of one new dish, started from the home screen; gives the dish.</summary>
        static string NewOrder(double price)
        {
            frmSetOrder order = OrderPage();
            // btQinput opens the dish-code entry; btnQuick adds the dish whose code is typed.
            TestProgram.Click(order, "btQinput");
            string dish = NewDish(price);
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = dish;
            TestProgram.Click(order, "btnQuick");
            return dish;
        }

        /// <summary>The order page of a new pick-up order, opened from the home screen.</summary>
        static frmSetOrder OrderPage()
        {
            CNN.HomeForm.Show();
            TestProgram.Pump();
            // btodtype3 starts the new order, the pick-up order that the summaries name.
            TestProgram.Click(CNN.HomeForm, "btodtype3");
            return CNN.OrderForm;
        }

        /// <summary>A manager of its own, known to the login screen; gives the password.</summary>
        static string Manager()
        {
            // The digits of Ticks from the ninth on make a password that changes with each run.
            string password = DateTime.Now.Ticks.ToString().Substring(8);
            // The staffid is the largest existing one plus 1, or 1 on an empty table; role is 0.
            Scalar("insert into employee (staffid, fname, lname, role, password) select coalesce(max(staffid), 0) + 1, 'Pay', 'Manager', 0, @id from employee", password);
            // Clearing the cached staff makes the login screen read them again, so it sees the new
            // password.
            CNN.emdatatable.Clear();  // the login screen reads the staff again
            return password;
        }

        static Action<Form> Login(string password)
        {
            return f => { TestProgram.Find<TextBox>(f, "txtpw").Text = password; TestProgram.Click(f, "btnEn"); };
        }

        /// <summary>A gift card of its own with 50 on it, and gift cards switched on.</summary>
        string GiftCard()
        {
            Config("GiftCardVersion", "1");
            ReloadOrderPage();
            // "77" followed by the lower digits of Ticks gives a card id of its own.
            string card = "77" + DateTime.Now.Ticks.ToString().Substring(6);
            Scalar("insert into giftcard (CardID, Balance, AmountTotal) values (@id, 50, 50)", card);
            return card;
        }

        /// <summary>A new order paid in full by the gift card on the order page; gives its OrderID.</summary>
        static string PayByGift(string card, double price)
        {
            string dish = NewOrder(price);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            Choose(order, "rdGift");
            // The card number is typed into the card screen, which is confirmed before the page's
            // own confirm.
            TestProgram.Answer(f => { TestProgram.Find<TextBox>(f, "txtGiftCardno").Text = card; TestProgram.Click(f, "bnconfirm"); });
            TestProgram.Click(order, "bnconfirm");
            return Scalar("select OrderID from orderdetails where DishID=@id", dish);
        }

        /// <summary>A pick-up order of one new dish, saved unpaid from the order page; gives its OrderID.</summary>
        static string SavedOrder(double price)
        {
            string dish = NewOrder(price);
            Operate(CNN.OrderForm, "btSaveOrder");
            return Scalar("select OrderID from orderdetails where DishID=@id", dish);
        }

        /// <summary>An operation button of the order page, from the extended menu when it is not on the page.</summary>
        static void Operate(frmSetOrder order, string name)
        {
            // CanSelect is false for a hidden or disabled button; btExtMenu is clicked to bring it
            // up.
            if (!TestProgram.Find<Button>(order, name).CanSelect) TestProgram.Click(order, "btExtMenu");
            Assert.True(TestProgram.Find<Button>(order, name).CanSelect, name + " cannot be clicked");
            TestProgram.Click(order, name);
        }

        static Form Open(string name)
        {
            TestProgram.Pump();
            // The first visible form with this name is returned; throwing otherwise stops the test
            // at the step that failed.
            foreach (Form f in Application.OpenForms)
                if (f.Name == name && f.Visible) return f;
            throw new InvalidOperationException(name + " is not open");
        }

        /// <summary>Pages through a list screen to the button and clicks it.</summary>
        static void PickListed(Form list, string panel, Func<Control, bool> isIt)
        {
            while (true)
            {
                foreach (Control c in TestProgram.Find<Control>(list, panel).Controls)
                    if (c is Button && isIt(c)) { ((Button)c).PerformClick(); TestProgram.Pump(); return; }
                // Fails instead of looping forever once the last page has been searched.
                Assert.True(TestProgram.Find<Button>(list, "bnNextPage").Enabled, "not listed on " + list.Name);
                TestProgram.Click(list, "bnNextPage");
            }
        }

        /// <summary>The order's button in the union-pay list.</summary>
        static void PickOrder(Form union, string orderId)
        {
            // The trailing space keeps "#1 " from matching "#12".
            string label = "#" + Scalar("select TodaysID from orders where OrderID=@id", orderId) + " ";
            PickListed(union, "PalOrderList", b => b.Text.StartsWith(label));
        }

        /// <summary>A dish of its own, in the menu on the server and in the terminal's copy.</summary>
        static string NewDish(double price)
        {
            // The program reads its menu from both databases, so the same row, with the same SQL
            // and parameters, goes into MySQL and into the SQLite copy.
            string id = "PT" + DateTime.Now.Ticks.ToString().Substring(8);
            // The price fills all three price columns with taxable 0, and the tests expect totals
            // equal to the price.
            const string sql = "insert into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2, Price3, taxable) values (@id, 1, @id, @id, @p, @p, @p, 0)";
            MyDBC db = new MyDBC();
            MySqlCommand my = new MySqlCommand(sql, db.Mysqlconn);
            my.Parameters.AddWithValue("@id", id);
            my.Parameters.AddWithValue("@p", price);
            // The connection is opened only if it is not open already, and closed again after the
            // insert.
            if (db.Mysqlconn.State != System.Data.ConnectionState.Open) db.Mysqlconn.Open();
            my.ExecuteNonQuery();
            db.Mysqlconn.Close();
            MyDBLite lite = new MyDBLite();
            SQLiteCommand sl = new SQLiteCommand(sql, lite.Sqliteconn);
            sl.Parameters.AddWithValue("@id", id);
            sl.Parameters.AddWithValue("@p", price);
            if (lite.Sqliteconn.State != System.Data.ConnectionState.Open) lite.Sqliteconn.Open();
            sl.ExecuteNonQuery();
            lite.Sqliteconn.Close();
            return id;
        }

        static string Scalar(string sql, object id)
        {
            MyDBC db = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn);
            cmd.Parameters.AddWithValue("@id", id);
            if (db.Mysqlconn.State != System.Data.ConnectionState.Open) db.Mysqlconn.Open();
            object o = cmd.ExecuteScalar();
            db.Mysqlconn.Close();
            // Convert.ToString gives "" for null or DBNull, so a query with no row, or an insert,
            // update or delete, returns "".
            return Convert.ToString(o);
        }
    }
}
