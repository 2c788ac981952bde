/*
 * Drives PaymentGateway and ResponseMess directly, with no forms or database: a keyed Visa sale is
 * authorised, and the approval, the decline and the message that was sent are checked. Each sale
 * is built by KeyedSale, which sets every field a keyed Visa sale sets and then calls AuthOnly, so
 * the test reads only the results.
 */
using WelroRel;
using Xunit;

namespace NorraRo.Tests
{
    public class PaymentGatewayTests
    {
        static PaymentGateway KeyedSale(string pan, double amount)
        {
            // Keyed, not swiped: the card number and expiry are typed rather than read from a
            // track, and the amount is set both as the purchase and as the amount to authorise.
            PaymentGateway g = new PaymentGateway();
            g.IsSwiped = false;
            g.IsKeyin = true;
            g.ACcountNum = pan;
            g.ExpDate = "1230";
            g.CardType = "VISA";
            g.MID = "123456789012";
            g.TerminalId = "001";
            g.InvoiceID = 17;
            g.AmountPurchase = amount;
            g.AmountAuthorize = amount;
            g.AuthOnly();
            return g;
        }

        [Fact]
        public void AuthOnly_ReadsApprovalAndDeclineFromTheAnswer()
        {
            PaymentGateway ok = KeyedSale("4111111111111111", 12.5);
            // The two card numbers differ only in the last digit; this one is expected to be
            // approved with a six-character AuthCode.
            Assert.True(ok.Result);
            Assert.Equal("Approved OK", ok.StatusMessage);
            Assert.Equal(6, ok.AuthCode.Length);
            // ipnMessage holds the request as sent, and 12.5 appears in it as "1250", with no
            // separator.
            Assert.Contains("1250", ok.ipnMessage);

            PaymentGateway bad = KeyedSale("4111111111111112", 12.5);
            Assert.False(bad.Result);
            Assert.Equal("", bad.AuthCode);
        }

        [Fact]
        public void AuthOnly_SendsTheAmountWithAPointUnderACommaLocale()
        {
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, formatting with the current culture would write 12.5 as "12,50"; the
            // asserts require "1250" whatever the thread culture is.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                PaymentGateway g = KeyedSale("4111111111111111", 12.5);
                Assert.Contains("1250", g.ipnMessage);
                Assert.DoesNotContain("12,50", g.ipnMessage);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = before; }
        }

        [Fact]
        public void PreAuth_RefusesKeyedVisaWithoutZipBeforeSending()
        {
            PaymentGateway g = new PaymentGateway();
            g.IsKeyin = true;
            g.CardType = "VISA";
            // No zip, card number or amount is set, so a refusal here can only come from the check
            // made before anything is sent.
            g.PreAuth();
            Assert.False(g.Result);
            Assert.Contains("AVS is required", g.ipnMessage);
        }

        [Fact]
        public void Reversals_OfAKeyedCardWithAZipSendNoAvsFieldTheBitmapDoesNotFlag()
        {
            PaymentGateway g = new PaymentGateway();
            g.IsSwiped = false;
            g.IsKeyin = true;
            g.ACcountNum = "4111111111111111";
            g.ExpDate = "1230";
            g.CardType = "VISA";
            g.MID = "123456789012";
            g.TerminalId = "001";
            g.InvoiceID2 = 18;
            g.AmountPurchase = 12.5;
            g.AmountAuthorize = 12.5;
            g.AvsZip = "12345";
            g.Reversals();
            Assert.True(g.Result);
            // The zip padded with four zeros must not appear in the reversal message.
            Assert.DoesNotContain("123450000", g.ipnMessage);
        }

        [Fact]
        public void ResponseMess_PartialApprovalCarriesTheApprovedAmount()
        {
            string fs = "1C";
            // The answer is built as hex text, with fs between the fields; AuthResponse must split
            // the second field into the status and the code, and read the last field as the
            // approved amount.
            string hex = IPNSetting.strHex("V") + fs + IPNSetting.strHex("AL123456PARTIAL") + fs
                + "41303533" + IPNSetting.strHex("000000000800");
            ResponseMess r = new ResponseMess();
            r.AuthResponse(hex);
            Assert.Equal("AL", r.ResponseStatus);
            Assert.Equal("123456", r.ResponseCode);
            Assert.Equal("000000000800", r.ApprovedAmount);
        }
    }
}
