/*
 * Lets an operator redeem card points against an order. The caller passes in the card number,
 * point balance, order total, order id and any earlier discount. After the dialog closes, the
 * caller reads getamount, getdelpoint and exitstatus. On load the labels are filled and the
 * quick-button values are read from the DISCOUNT_BTN rows of buffetconfig. The keypad builds a
 * discount amount in txtInput, while the quick buttons and TB_DisNum set the points to deduct. OK
 * checks both values before recording them and closing; Cancel only clears status and hides the
 * form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using NorraRo;

namespace NorraRo
{
    public partial class frmSetPoint3 : Form
    {
        private string cardno = "";
        /// <summary>
        /// Point balance. Load writes it into label2, and every later point check parses label2
        /// instead of reading this field.
        /// </summary>
        private double total = 0;
        protected int OrderID = 0;
        public double totalAmountwithTax=0;
        public double inputAmount = 0;
        public bool status = false;
        /// <summary>
        /// Starts with the constructor value and is replaced by the frmVIPDish result or by a valid
        /// OK. getamount returns it.
        /// </summary>
        private double disamount;
        /// <summary>
        /// Upper limit for the discount amount in setDisamount.
        /// </summary>
        double totalamount;
        /// <summary>
        /// Points to deduct, set by quickinput or on OK from TB_DisNum and kept as a whole number.
        /// </summary>
        int delPoint = 0;
        /// <summary>
        /// Passed unchanged to frmVIPDish; nothing else here reads it.
        /// </summary>
        DataTable dishes;

        #region Property
        /// <summary>
        /// 获取折扣金额
        /// </summary>
        public double getamount
        {
            get { return disamount; }
        }

        public int getdelpoint
        {
            // Holds the last value parsed on OK, even when the amount check then kept the form
            // open.
            get { return delPoint; }
        }
        /// <summary>
        /// 退出状态
        /// </summary>
        public Boolean exitstatus
        {
            // True only after setDisamount accepts an amount; Cancel sets it back to false.
            get { return status; }
        }
        #endregion

        public frmSetPoint3(string cardno, double total, double tamount, int order_id, double dis_amount, DataTable dishes = null)
        {
            this.dishes = dishes;
            InitializeComponent();
            this.cardno = cardno;
            this.total = total;
            totalamount = tamount;
            OrderID = order_id;//单号Id
            // Prefills txtInput on load, so a reopened dialog shows the earlier discount.
            disamount = dis_amount;
        }

        // <summary>
        // 按钮添加键值操作
        // </summary>
        // <param name="num"></param>
        private void addinput(string num)
        {
            // Appends as text, so a leading zero stays: "0" then 5 gives "05", which double.Parse
            // in OK reads as 5.
            txtInput.Text = txtInput.Text + num;
        }

        private void addinput(int num)
        {
            txtInput.Text = txtInput.Text + num.ToString();
        }

        private void bnCancel_Click(object sender, EventArgs e)
        {
            status = false;//退出
            // Hides instead of closing. status stays false, so the caller applies nothing.
            this.Hide();
        }

        private void quickinput(double amount)
        {
            // Drops the fraction toward zero: 2.9 becomes 2 and -2.9 becomes -2.
            delPoint = (int)(Math.Truncate(amount));
            TB_DisNum.Text = delPoint.ToString();
        }

        private double subStrToDouble(string priceStr)
        {
            // Skips the first character, the "-" on every quick caption: "-25" gives 25.
            return Convert.ToDouble(priceStr.Substring(1, priceStr.Length - 1));
        }

        #region 数字按键
        private void bn5_Click(object sender, EventArgs e) { addinput(5); }

        private void bn6_Click(object sender, EventArgs e) { addinput(6); }

        private void bn7_Click(object sender, EventArgs e) { addinput(7); }

        private void bn8_Click(object sender, EventArgs e) { addinput(8); }

        private void bn9_Click(object sender, EventArgs e) { addinput(9); }

        private void bn0_Click(object sender, EventArgs e) { addinput(0); }

        private void bn1_Click(object sender, EventArgs e) { addinput(1); }

        private void bn2_Click(object sender, EventArgs e) { addinput(2); }

        private void bn3_Click(object sender, EventArgs e) { addinput(3); }

        private void bn4_Click(object sender, EventArgs e) { addinput(4); }

        // <summary>
        // 退格按键操作
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void bnback_Click(object sender, EventArgs e)
        {
            int n = txtInput.Text.Length;
            if (n > 0)
            {
                // Removes the last character, so "120" becomes "12".
                txtInput.Text = txtInput.Text.Remove(n - 1, 1);
            }

            // <summary>
            // 避免输入为空
            // </summary>
            if (txtInput.Text.Trim().Length == 0)
            {
                // Puts back "0" so the box never stays empty after backspacing.
                txtInput.Text = "0";
            }
        }

        // <summary>
        // 清除按键操作
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void bnC_Click(object sender, EventArgs e)
        {
            txtInput.Clear();
            // Resets to "0" instead of leaving the box empty.
            txtInput.Text = "0";
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            // An empty points box counts as zero points.
            if (TB_DisNum.Text.Trim() == "") TB_DisNum.Text ="0";
            try
            {
                // A parse failure here, in label2 or in txtInput lands in the catch below.
                delPoint = (int)(Math.Truncate(double.Parse(TB_DisNum.Text.Trim())));
                // <summary>
                // 输入的数据不能为空
                // </summary>
                if (txtInput.Text == string.Empty)
                {
                    // Returns with the form still open; delPoint has already been updated.
                    return;
                }
                else
                {
                     // Compares with the balance Load wrote into label2: with a balance of 20,
                     // deducting 25 is refused.
                     if (delPoint <= double.Parse(label2.Text))
                    {
                        // The amount comes from txtInput, not TB_DisNum, so points and amount are
                        // checked separately.
                        setDisamount(double.Parse(txtInput.Text));
                    }
                    else
                    {
                        
                        MessageBox.Show("Total Point less then your input");
                       
                        // Clears the amount box even though the value that was refused is the
                        // points.
                        txtInput.Clear();
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                // <summary>
                // 输入的数据不是数字
                // </summary>
                MessageBox.Show("Not a valid Input");
                
                
                txtInput.Clear();
            }
        }

        private void setDisamount(double amount)
        {
            // <summary>
            // 折扣超过总额
            // </summary>
            if (amount > totalamount)
            {
                MessageBox.Show("Discount value cannot exceed total amount");
            }
            else
            {
                disamount = amount;
                status = true;//确定
                // status is set before Close so the caller sees true through exitstatus.
                Close();
            }
        }
        #endregion

        #region 快速设置按钮操作
        private void bn1off_Click(object sender, EventArgs e)
        {
            // All eight quick buttons follow this pattern. The caption without its sign is
            // compared with the balance in label2. If it fits, it becomes the points to deduct;
            // otherwise the amount box, not the points box, is cleared.
            if (subStrToDouble(bn1off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn1off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        private void bn2off_Click(object sender, EventArgs e)
        {
            if (subStrToDouble(bn2off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn2off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        private void bn5off_Click(object sender, EventArgs e)
        {
            if (subStrToDouble(bn5off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn5off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        private void bn10off_Click(object sender, EventArgs e)
        {
            if (subStrToDouble(bn10off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn10off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        private void bn15off_Click(object sender, EventArgs e)
        {
            if (subStrToDouble(bn15off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn15off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        private void bn20off_Click(object sender, EventArgs e)
        {
            if (subStrToDouble(bn20off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn20off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        private void bn25off_Click(object sender, EventArgs e)
        {
            if (subStrToDouble(bn25off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn25off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        private void bn30off_Click(object sender, EventArgs e)
        {
            if (subStrToDouble(bn30off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn30off.Text));
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
            }
        }

        #endregion

        private void bnEnpty_Click(object sender, EventArgs e)
        {
            // Resets only the points; the amount in txtInput is untouched.
            TB_DisNum.Text="0";
        }

        // <summary>
        // 初始化页面初始化默认值
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void frmSetPoint_Load(object sender, EventArgs e)
        {
            // Captions are replaced with strings from CNN.funcLang.
            bnOK.Text = NorraRo.CNN.funcLang("OK");
            bnCancel.Text = NorraRo.CNN.funcLang("Cancel");

            this.Text = "Total Point Amount is: " + total.ToString();
            label1.Text = cardno;
            label2.Text = total.ToString();
            // label3 is hidden in the designer; it holds the value CNN.getTodaysID returns for
            // OrderID.
            label3.Text = CNN.getTodaysID(OrderID).ToString();

            txtInput.Text = disamount.ToString();
            this.Visible = true;


            // <summary>
            // 快速扣分按钮的数值
            // </summary>
            MyDBC m1 = new MyDBC();
            // Selects every DISCOUNT_BTN row; their configvalue columns become the quick-button
            // amounts.
            string sqlcmdv = "SELECT * FROM buffetconfig  where name = 'DISCOUNT_BTN';";
            DataTable dt4 = new DataTable();
            m1.TableFill(m1.Mysqlconn, sqlcmdv, ref dt4);    //获取快速按钮配置
            // The connection is closed and disposed right after the fill; only dt4 is read
            // afterwards.
            m1.Mysqlconn.Close();
            m1.Mysqlconn.Dispose();
            m1 = null;
            // With no rows, the designer captions -1 to -30 stay in use.
            if (dt4.Rows.Count > 0)
            {
                // Rows are read by position, so the first eight DISCOUNT_BTN rows fill the buttons
                // in query order; with fewer than eight rows the remaining buttons keep their
                // existing captions, and any row past the eighth is ignored.
                bn1off.Text = "-" + dt4.Rows[0]["configvalue"].ToString();
                if (dt4.Rows.Count > 1) bn2off.Text = "-" + dt4.Rows[1]["configvalue"].ToString();
                if (dt4.Rows.Count > 2) bn5off.Text = "-" + dt4.Rows[2]["configvalue"].ToString();
                if (dt4.Rows.Count > 3) bn10off.Text = "-" + dt4.Rows[3]["configvalue"].ToString();
                if (dt4.Rows.Count > 4) bn15off.Text = "-" + dt4.Rows[4]["configvalue"].ToString();
                if (dt4.Rows.Count > 5) bn20off.Text = "-" + dt4.Rows[5]["configvalue"].ToString();
                if (dt4.Rows.Count > 6) bn25off.Text = "-" + dt4.Rows[6]["configvalue"].ToString();
                if (dt4.Rows.Count > 7) bn30off.Text = "-" + dt4.Rows[7]["configvalue"].ToString();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Opens a modal dish dialog for the same card, points, total, order and dishes.
            frmVIPDish f1 = new frmVIPDish(cardno, total, totalamount, OrderID, dishes);
            f1.Parent = this.Parent;
            f1.ShowDialog();
            // Takes f1's amount without checking f1's own exit state. The limit in setDisamount
            // applies only when OK is pressed later.
            disamount = f1.getamount;
            f1.Dispose();

            // Shows the returned amount so OK submits it.
            txtInput.Text = disamount.ToString();
        }

        /// <summary>
        /// Strips leading zeros and then appends a point: "0" becomes "." and "012" becomes "12.",
        /// which double.Parse reads as 12.
        /// </summary>
        private void btDot_Click(object sender, EventArgs e)
        {
            //去掉开头的0
            txtInput.Text = (txtInput.Text.Trim().TrimStart('0') + ".");
        }
    }
}
