using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Applies a VIP card to an order through VIPCardService: the card's percentage discount
    /// when discounts are on, points redeemed in frmSetPoint3 when points are on. The new
    /// discount is getamount; CardNo, DelPoint, AddPoint, TotalValue (balance after this order)
    /// and PointValue (the card rate's pointcent) go back for the point update after payment.
    /// Points earned are the whole amount paid after the discount.
    /// </summary>
    public partial class frmUseVIPCardX : Form
    {
        public string CardNo = "";
        public int DelPoint = 0;
        public int AddPoint = 0;
        public int TotalValue = 0;
        public int PointValue = 0;
        private bool status = false;
        private double disamount;
        private double total;
        private int OrderID;
        private DataTable dishes;

        /// <summary>dishes: the order page's dishes, saved or not, handed on to the VIP dish picker.</summary>
        public frmUseVIPCardX(double total, int OrderID, double discount, DataTable dishes = null)
        {
            InitializeComponent();
            this.total = total;
            this.OrderID = OrderID;
            this.disamount = discount;
            this.dishes = dishes;
        }

        public bool exitstatus
        {
            get { return status; }
        }

        public double getamount
        {
            get { return disamount; }
        }

        private void frmUseVIPCardX_Load(object sender, EventArgs e)
        {
            numKey1.InputControl = txtCardNo;
            numKey1.IsShowDot = false;
            lbCardNo.Text = CNN.funcLang("VIP Card #");
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            string card = txtCardNo.Text.Trim();
            VIPCardService vipCardSvc = new VIPCardService(true);
            bool isCardLoad = false;
            vipCardSvc.LoadVipCard(card, ref isCardLoad);
            if (!isCardLoad)
            {
                lbMessage.Text = CNN.funcLang("Card not found");
                return;
            }
            int balance = vipCardSvc.GetCardPoint(card);
            double discount = disamount;
            int delPoint = 0;
            if (VIPCardService.IsDiscount)
                discount = Math.Round(total * vipCardSvc.GetVipCardDisc(card) / 100.0 + 0.0001, 2);
            if (VIPCardService.IsPoint)
            {
                frmSetPoint3 frm = new frmSetPoint3(card, balance, total, OrderID, discount, dishes);
                frm.ShowDialog();
                bool confirmed = frm.exitstatus;
                discount = frm.getamount;
                delPoint = frm.getdelpoint;
                frm.Dispose();
                if (!confirmed)
                    return;
            }
            CardNo = card;
            disamount = discount;
            DelPoint = delPoint;
            AddPoint = (int)Math.Truncate(total - discount);
            TotalValue = balance - DelPoint + AddPoint;
            PointValue = vipCardSvc.GetCardPointCent(card);
            status = true;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            status = false;
            Close();
        }
    }
}
