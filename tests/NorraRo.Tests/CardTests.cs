/*
 * Tests the gift-card and VIP-card features by opening the program's real forms and driving them
 * from code. Each test writes its own rows (cards, customers, card types), then clicks through
 * System Management or a pay dialog, with TestProgram.Answer handlers working the dialogs in the
 * order the test expects them to open. Results are read back from form labels, dialog fields and
 * SQL queries. Static flags and settings that a test changes are put back in finally blocks so
 * later tests see the defaults.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>Gift and VIP cards: the card screens of System Management (frmManage2) and the card dialogs of the pay screens.</summary>
    [Collection("Program")]
    public class CardTests
    {
        /// <summary>
        /// Tests in the "Program" collection are run one after another by xUnit, not in parallel,
        /// so the shared program state and database rows aren't raced.
        /// </summary>
        public CardTests()
        {
            // The discard keeps only the side effect of reading TestProgram.Master.
            _ = TestProgram.Master;
            ReportTests.Exec("replace into employee (staffid, fname, lname, role, password) values (@0, 'G5', 'Manager', 0, 'g5m9501')", ReportTests.Manager);
            CNN.emdatatable.Clear();
        }

        [Fact]
        public void GiftCardBalance_ShowsWhenTheCardIsEnteredToPay()
        {
            // 42.5 is expected back as "$42.50", formatted to two decimals.
            string card = GiftCard(42.5), message = null;
            // The GiftCardVersion setting is reset to "" in the finally block below, even if the
            // dialog throws.
            ReportTests.Setting("GiftCardVersion", "5");
            // The order page's Gift Card payment (frmSetOrder.makepayment) with 30.00 to pay.
            frmShowPayWin pay = new frmShowPayWin(30);
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtGiftCardno").Text = card;
                message = TestProgram.Find<Label>(f, "LblMessage").Text;
                TestProgram.Click(f, "btnCancel");
            });
            try { pay.ShowDialog(); }
            finally { ReportTests.Setting("GiftCardVersion", ""); }
            // The message is read after the card number is typed and before Cancel, so no payment
            // is made.
            Assert.Equal("balance of Card:$42.50", message);
        }

        [Fact]
        public void AddValue_RaisesTheGiftCardBalance()
        {
            string card = GiftCard(20);
            string message = null;
            Form manage = ReportTests.Manage();
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtCardNo").Text = card;
                TestProgram.Find<TextBox>(f, "txtAmount").Text = "15";
                TestProgram.Click(f, "btnIssue");
                message = TestProgram.Find<Label>(f, "lblBalance").Text;
                TestProgram.Click(f, "btnCancel");
            });
            ReportTests.Open(manage, "btAddValue");
            manage.Close();
            Assert.Equal("Your card's Add value work is finished ", message);
            // 20 on the card plus the 15 typed is expected to be stored as 35.00.
            Assert.Equal("35.00", ReportTests.Scalar("select format(Balance, 2) from giftcard where CardID = @0", card));
        }

        [Fact]
        public void Deactivate_DeletesTheGiftCardAndLogsItsBalance()
        {
            string card = GiftCard(12.5);
            string message = null;
            Form manage = ReportTests.Manage();
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtCardNo").Text = card;
                // The clicks are queued with BeginInvoke so they run after this handler returns;
                // the second handler answers the confirmation box with Yes.
                f.BeginInvoke((Action)(() =>
                {
                    TestProgram.Click(f, "btnIssue");
                    message = TestProgram.Find<Label>(f, "lblMess").Text;
                    TestProgram.Click(f, "btnCancel");
                }));
            }, box => box.DialogResult = DialogResult.Yes);
            ReportTests.Open(manage, "btDeActivate");
            manage.Close();
            Assert.Contains("(No.:" + card + ")  is deactivated", message);
            Assert.Equal("0", ReportTests.Scalar("select count(*) from giftcard where CardID = @0", card));
            // The log keeps operate type D and the 12.50 the card held when it was deleted.
            Assert.Equal("D 12.50", ReportTests.Scalar("select concat(OperateType, ' ', format(Balance, 2)) from giftcardlog where CardID = @0", card));
        }

        [Fact]
        public void GiftCardList_ShowsTheCardTransactions()
        {
            string card = GiftCard(7.25);
            // A sale row of type S, so the browse grid has a transaction to show for this card.
            ReportTests.Exec("insert into giftcardlog (CardID, OperateTime, OperateType, CardAmount, Balance, WaiterID, InvoiceID, cashierid) values (@0, now(), 'S', 12.75, 7.25, @1, 0, 1)", card, ReportTests.Manager);
            string[] row = null;
            Form manage = ReportTests.Manage();
            TestProgram.Answer(f =>
            {
                // The row is found by CardID; First throws if the grid doesn't list the card.
                DataGridViewRow r = TestProgram.Find<DataGridView>(f, "DataGridView1").Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells["CardID"].Value) == card);
                row = new[] { "OperateType", "CardAmount", "Balance" }.Select(c => Convert.ToString(r.Cells[c].Value)).ToArray();
                TestProgram.Click(f, "btClose");
            });
            TestProgram.Click(manage, "btGiftCardBrowse");
            manage.Close();
            Assert.Equal(new[] { "S", "12.75", "7.25" }, row);
        }

        [Fact]
        public void IssueVipCards_ToTwoCustomersEachKeepsItsOwnAndPaysAtOnce()
        {
            ReportTests.Exec("replace into vipcardsetup (Rate, RateEnName, RateCnName, Percentage) values (9, 'G5 Gold', 'G5 Gold', 10)");
            ReportTests.Exec("replace into vipcardpointsetup (PRate, PointCent) values (9, 1)");
            // With n = 12345678 the cards are "6011000012345678" and "123456781", the phones
            // "112345678" and "912345678", and the stored card "6012000012345678".
            long n = DateTime.Now.Ticks % 100000000;
            // Card numbers are text: a 16-digit card is issued before a short one, and a stored 16-digit card is deleted.
            string[] cards = { "6011" + n.ToString("D12"), (n * 10 + 1).ToString() }, phones = { (100000000 + n).ToString(), (900000000 + n).ToString() };
            string stored = "6012" + n.ToString("D12");
            ReportTests.Exec("insert into vipcard (CardNo, RateEnName, expiretime) values (@0, 'G5 Gold', now() + interval 1 year)", stored);
            // Exec's return value is kept as the new customer id, which the assertions compare
            // with vipcard.CustomerID.
            long[] customers = phones.Select(p => ReportTests.Exec("insert into customer (phone1, Name) values (@0, 'G5 VIP')", p)).ToArray();
            Form manage = ReportTests.Manage();
            // Issue New Card, the customer's phone typed into its row, Save; once for each card.
            TestProgram.Answer(f => f.BeginInvoke((Action)(() =>
            {
                // The loop runs inside the issue dialog; the Answer arguments after it give the
                // login and New Card handlers in the same order as the two passes.
                for (int i = 0; i < 2; i++)
                {
                    TestProgram.Click(f, "IssueNewCard");
                    // The phone typed into the card's CustomerTele cell, and the row left.
                    DataRowView row = ((DataView)TestProgram.Find<DataGrid>(f, "VIPmenu").DataSource).Cast<DataRowView>().Single(r => r["CardNo"].ToString() == cards[i]);
                    row["CustomerID"] = phones[i];
                    row.EndEdit();
                    // Changing the first card's discount during the second pass checks that this
                    // Save also stores edits to rows other than the new one; the 15 is asserted
                    // below.
                    if (i == 1) row.DataView.Cast<DataRowView>().Single(r => r["CardNo"].ToString() == cards[0])["Percentage"] = 15; // and the first card's discount changed
                    TestProgram.Click(f, "SaveVip");
                }
                DataGrid grid = TestProgram.Find<DataGrid>(f, "VIPmenu");
                // FindIndex gives -1 if the stored card isn't in the grid's view.
                grid.CurrentRowIndex = ((DataView)grid.DataSource).Cast<DataRowView>().ToList().FindIndex(r => r["CardNo"].ToString() == stored);
                // The dialog is closed in finally so a failed delete still lets the outer click
                // return.
                try { TestProgram.Click(f, "BnDeleteCard"); }
                finally { f.Close(); }
            })), ReportTests.Login, f => NewCard(f, cards[0]), ReportTests.Login, f => NewCard(f, cards[1]), box => box.DialogResult = DialogResult.Yes);
            TestProgram.Click(manage, "btIssueVIPCard");
            manage.Close();
            // concat_ws joins the type name, the edited percentage 15, the waiter id, void 0 and
            // the first customer's id.
            Assert.Equal("G5 Gold 15 9501 0 " + customers[0], ReportTests.Scalar("select concat_ws(' ', RateEnName, Percentage, WaiterID, void, CustomerID) from vipcard where CardNo = @0", cards[0]));
            Assert.Equal(customers[1].ToString(), ReportTests.Scalar("select CustomerID from vipcard where CardNo = @0", cards[1]));
            Assert.Equal("0", ReportTests.Scalar("select count(*) from vipcard where CardNo = @0", stored));

            // The order page's VIP Card button takes the new card at once.
            bool discount = VIPCardService.IsDiscount, points = VIPCardService.IsPoint;
            // The static flags are saved above and restored in finally, since other tests read
            // them.
            VIPCardService.IsDiscount = true;
            VIPCardService.IsPoint = false;
            // 20 to pay with card type G5 Gold at 10 percent gives the expected 2.0 discount.
            frmUseVIPCardX vip = new frmUseVIPCardX(20, -1, 0);
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtCardNo").Text = cards[1];
                TestProgram.Click(f, "btOK");
                // Closes the dialog if OK left it open, so ShowDialog returns and the assertions
                // run.
                if (f.Visible) f.Close();
            });
            try { vip.ShowDialog(); }
            finally { VIPCardService.IsDiscount = discount; VIPCardService.IsPoint = points; }
            Assert.True(vip.exitstatus, "card not found");
            Assert.Equal(2.0, vip.getamount);
        }

        static void NewCard(Form f, string card)
        {
            TestProgram.Find<TextBox>(f, "BoxCardNumber").Text = card;
            TestProgram.Find<ComboBox>(f, "BoxCardType").Text = "G5 Gold";
            TestProgram.Click(f, "BnOK");
        }

        [Fact]
        public void VipSetup_SavesCardTypesPointTypesAndPaymentRanges()
        {
            int n = new Random().Next(100, 100000);
            Form manage = ReportTests.Manage();
            // The first handler clicks the three create buttons in turn; each following pair works
            // the list dialog that button opens and then the entry dialog its New button opens.
            TestProgram.Answer(Then("bnCreateCardType", "bnCreatePointType", "bnCreatePayRange"),
                Then("NewType", "SaveCardType"), f => Type(f, "txtEnName", "G5 Type " + n, "txtCnName", "G5 " + n, "txtPercentage", "15"),
                Then("NewType", "SaveCardType"), f => Type(f, "txtPointCent", n.ToString()),
                Then("NewType", "SavePayRange"), f => Type(f, "txtMinValue", n.ToString(), "txtMaxValue", (n + 50).ToString(), "txtPoint", "7"));
            TestProgram.Click(manage, "btIssueVIPCard");
            manage.Close();
            Assert.Equal("G5 " + n + " 15", ReportTests.Scalar("select concat_ws(' ', RateCnName, Percentage) from vipcardsetup where RateEnName = @0", "G5 Type " + n));
            Assert.Equal("1", ReportTests.Scalar("select count(*) from vipcardpointsetup where PointCent = @0", n));
            Assert.Equal("7", ReportTests.Scalar("select PointAdd from vippaymentthreshold where `MinValue` = @0 and `MaxValue` = @1", n, n + 50));
        }

        [Fact]
        public void VipCardType_OfAnEnglishNameGivesItsChineseNameRateAndPercentage()
        {
            // Rate 802 and the names are the test's own and are deleted in finally; the Chinese
            // name checks non-ASCII text survives the round trip.
            ReportTests.Exec("replace into vipcardsetup (Rate, RateEnName, RateCnName, Percentage) values (802, @0, @1, 12)", "G2 Owner's", "G2 东家");
            try
            {
                VIPCardService service = new VIPCardService(false);
                service.LoadVIPDiscType();
                // All three lookups take the English name as key.
                Assert.Equal(new object[] { "G2 东家", 802, 12 }, new object[] { service.GetVipCardCnName("G2 Owner's"), service.GetVipCardRate("G2 Owner's"), service.GetVipCardPercentage("G2 Owner's") });
            }
            finally { ReportTests.Exec("delete from vipcardsetup where Rate = 802"); }
        }

        [Fact]
        public void RedeemVipPoints_PaysADishOfTheOrderWithPoints()
        {
            // The card number also serves as the customer's phone.
            string card = (DateTime.Now.Ticks % 1000000000).ToString();
            ReportTests.Exec("replace into vipcardpointsetup (PRate, PointCent) values (9, 1)");
            int customer = (int)ReportTests.Exec("insert into customer (phone1, Name) values (@0, 'G5 VIP')", card);
            ReportTests.Exec("insert into vipcard (CardNo, CustomerID, RateEnName, IssueTime, expiretime) values (@0, @1, 'G5 Gold', now(), now() + interval 1 year)", card, customer);
            ReportTests.Exec("insert into vipcardpoint (CardNo, PRate, Point) values (@0, 9, 50)", card);
            // SaveAllVIPCard and LoadVIPPoint are called so the service sees the card and its 50
            // points written just above.
            VIPCardService service = new VIPCardService(true); // the VIP screens reload the cards and points after a change
            service.SaveAllVIPCard();
            service.LoadVIPPoint();
            bool points = VIPCardService.IsPoint;
            VIPCardService.IsPoint = true; // VIP payment by points switched on
            // An order not yet saved (OrderID -1): its dishes are those the order page holds.
            DataTable dishes = new DataTable();
            // OrderID -1 fetches no stored dishes, so the table only gets the schema the dish row
            // needs.
            CNN.GetOrderDetailInfo(-1, ref dishes);
            DataRow dish = dishes.NewRow();
            dish["indexs"] = 1; dish["OrderID"] = -1; dish["DishID"] = "G5VIPDISH"; dish["quantity"] = 2; dish["dishprice"] = 10; dish["deleted"] = false;
            dishes.Rows.Add(dish);
            // The order page's VIP Card button (frmSetOrder.bnUseVIPCard_Click) with the order's 21.60 to pay.
            frmUseVIPCardX vip = new frmUseVIPCardX(21.6, -1, 0, dishes);
            // Three handlers: the card entry, the points dialog where 10 points are typed, and the
            // dish list where the first dish is picked.
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtCardNo").Text = card;
                f.BeginInvoke((Action)(() => TestProgram.Click(f, "btOK")));
            }, f => f.BeginInvoke((Action)(() =>
            {
                TestProgram.Click(f, "button2");
                TestProgram.Find<TextBox>(f, "TB_DisNum").Text = "10";
                TestProgram.Click(f, "bnOK");
            })), f =>
            {
                TestProgram.Find<ListBox>(f, "listDish").SelectedIndex = 0;
                TestProgram.Click(f, "btOK");
            });
            try { vip.ShowDialog(); }
            finally { VIPCardService.IsPoint = points; }
            Assert.True(vip.exitstatus);
            // The expected TotalValue 51 equals the stored 50 points less the 10 redeemed plus the
            // 11 added.
            Assert.Equal(new object[] { 10.0, 10, 11, 51 }, new object[] { vip.getamount, vip.DelPoint, vip.AddPoint, vip.TotalValue });
        }

        [Fact]
        public void PaySetting_OfATypeWithNoStoredRowYetCanBeSwitchedOnThenOff()
        {
            // A random type between 1000 and 999999 with no row yet, so the first SetPaySetting
            // has to create one.
            int type = new Random().Next(1000, 1000000); // a payment type of the test's own, with no row yet
            VIPCardService service = new VIPCardService(true);
            try
            {
                service.SetPaySetting(type, true);
                service.SetPaySetting(type, false);
                // group_concat yields "0" only when exactly one row exists and it is switched off;
                // a duplicate row would give "1,0" or "0,0".
                Assert.Equal("0", ReportTests.Scalar("select group_concat(PTypeEnabled) from vippaymenttypesetup where PType = @0", type));
            }
            finally { ReportTests.Exec("delete from vippaymenttypesetup where PType = @0", type); }
        }

        /// <summary>Clicks these buttons of the dialog one after another (each may open its own dialog), then closes it.</summary>
        static Action<Form> Then(params string[] buttons)
        {
            // Queued with BeginInvoke so the handler returns first; the buttons are clicked in the
            // given order and the dialog is closed after the last.
            return f => f.BeginInvoke((Action)(() =>
            {
                foreach (string b in buttons) TestProgram.Click(f, b);
                f.Close();
            }));
        }

        /// <summary>Types into the boxes (name, text, name, text ...) and presses OK.</summary>
        static void Type(Form f, params string[] boxesAndTexts)
        {
            // Expects an even count: names at even positions, texts after them.
            for (int i = 0; i < boxesAndTexts.Length; i += 2) TestProgram.Find<TextBox>(f, boxesAndTexts[i]).Text = boxesAndTexts[i + 1];
            TestProgram.Click(f, "btOK");
        }

        /// <summary>A gift card of its own with this balance.</summary>
        static string GiftCard(double balance)
        {
            // "G5" plus the tick count without its first six digits, so cards made at different
            // moments get different numbers.
            string card = "G5" + DateTime.Now.Ticks.ToString().Substring(6);
            // Balance and AmountTotal both start at the given amount.
            ReportTests.Exec("insert into giftcard (CardID, Balance, AmountTotal) values (@0, @1, @1)", card, balance);
            return card;
        }
    }
}
