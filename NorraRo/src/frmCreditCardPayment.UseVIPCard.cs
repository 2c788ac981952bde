/*
 * Handlers and helpers for the card-payment form: they set the debit account type from radio
 * buttons, enable the saved-card options when the customer has stored card rows, save a customer
 * note, mark the order printed, wrap address lines for printing and apply a VIP card discount.
 * Database work opens its own connection through GlobalLib and closes it after each statement. For
 * a sub-order, the VIP discount is written to the in-memory order and sub-order rows and to the
 * orders and suborders tables, and the form keeps OrginDiscount so later changes apply only the
 * difference. Both VIP paths end by calling showreciept to redraw the receipt.
 */
namespace NorraRo
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Windows.Forms;
    using CommonBase;

    public partial class frmCreditCardPayment : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null
        /// into an empty literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void UpdateCustomerComments2()
        {
            // Caches the note in cnote2 before saving it, so the field and the stored comments2
            // column hold the same text.
            cnote2 = txtnote2.Text;
            IDbConnection cnn = (IDbConnection)GlobalLib.InitDB(CNN.GetConnectionString());
            string sql = "update customer set comments2 ='" + SqlText(cnote2) + "' where customerid=" + cid;
            GlobalLib.UpdateDB(cnn, sql, null);
            cnn.Close();
        }

     
        private void chkReceipt_CheckedChanged(object sender, System.EventArgs e) {}

        private void rdFunding_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires when a button is cleared, so only the newly checked button
            // sets the account type.
            if (this.rdFunding.Checked) this.DebitAccountType = "FUNDING";
        }

        private void rdChecking_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.rdChecking.Checked) this.DebitAccountType = "CHECKING";
        }

        private void rdSaving_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.rdSaving.Checked) this.DebitAccountType = "SAVING";
        }

        private void SetCreditPrevCardVisible()
        {
            DataTable mytable = new DataTable();
            IDbConnection temcnn;
            string sql = "Select * from CreditInfo where customerid=" + cid;

            // A cid of 0 means no customer is attached, so the saved-card options are turned off
            // without querying the database.
            if (this.cid == 0)
            {
                rdPrev.Enabled = false; 
                rdSPrev.Enabled = false; 
                return;
            }

            temcnn = (IDbConnection)GlobalLib.InitDB(CNN.GetConnectionString());
            mytable = GlobalLib.TableFill(temcnn,sql,null);
            temcnn.Close();

            // Both saved-card radio buttons are enabled only when at least one CreditInfo row
            // exists for this customer.
            if (mytable.Rows.Count > 0)
            {
                rdPrev.Enabled = true; 
                rdSPrev.Enabled = true; 
            }
            else
            {
                rdPrev.Enabled = false; 
                rdSPrev.Enabled = false;
            }
        }

        /// <summary>
        /// update order printed value	
        /// </summary>
        public void UpdatePrinted()
        {
            // Only the first row of orderTable is checked, and only the database is updated; the
            // Printed value in that row stays as it was.
            DataRow temRow = this.orderTable.Rows[0];
            if(!CNN.GetBoolean(temRow["Printed"]))
                //was not printed before
            {
                IDbConnection cnn;
                string strCommand = "update orders set printed=1" + " where OrderID=" + this.OrderID;
                cnn = (IDbConnection)GlobalLib.InitDB(CNN.GetConnectionString());
                GlobalLib.UpdateDB(cnn, strCommand, null);
                cnn.Close();
            }
        }

        public void PrintCustomerAddress(System.Drawing.Graphics e,string Line,Font fnt,float xpos,ref float ypos)
        {
            Line=Line.ToUpper();
            string[] Arrstr = Line.Split(System.Convert.ToChar(" "));
            int i,j,k;
            string StrAdd;
            int maxWidth=260;
            int NewPos=0;
            SizeF strsize;
            int width;
            string StrLine;

            // Lines of one or two words are printed as they are, with no wrapping.
            if(Arrstr.Length <= 2)
            {
                CNN.writeLine2e(e,Line,fnt,1,xpos,ref(ypos),false);
                return;
            }
            StrAdd="";
            // Searches from the longest prefix down for the most words, but at least three, whose
            // measured width fits in 260 units. For example, with "12 MAIN STREET APT 4", if only
            // "12 MAIN STREET " fits, NewPos becomes 2.
            for(j = Arrstr.Length-1 ;j >= 2 ;j--)
            {
                StrAdd="";
                for(i = 0;i <= j;i++)
                {
                    StrAdd=StrAdd+Arrstr[i]+" ";
                }
                strsize = e.MeasureString(StrAdd,fnt);
                width =System.Convert.ToInt32(strsize.Width);
                if(width <= maxWidth)
                {
                    NewPos=j;
                    break;
                }
            }

            CNN.writeLine2e(e,StrAdd,fnt,1,xpos,ref(ypos),false);

            // Words after NewPos go on a second line; in the example above that line is "APT 4 ".
            if(NewPos < Arrstr.Length-1)
            {
                StrLine="";
                for(k = NewPos+1 ;k <= Arrstr.Length-1 ;k++)
                {
                    StrLine=StrLine+Arrstr[k]+" ";
                }
                CNN.writeLine2e(e,StrLine,fnt,1,xpos,ref(ypos),false);
            }
        }


        private void bnUseVIPCard_Click(object sender, System.EventArgs e)
        {
            if(this.IsSubOrder)
            {
                //usevip card for suborder
                frmUseVIPCard CardForm=new frmUseVIPCard(this.subOrdertotal1);
                CardForm.ShowDialog();
                // Nothing changes unless the dialog reports success and returns a discount that
                // differs from the current one.
                if (CardForm.exitstatus && this.Discount != CardForm.getamount) 
                {
                    //use vip card
                    this.Discount = CardForm.getamount;

                    //update order
                    DataRow temRow = this.orderTable.Rows[0];
                    // The order-level discount is a sum over sub-orders, so only the change is
                    // added. If OrginDiscount is 5 and the card gives 8, the order discount goes
                    // up by 3.
                    double dis = this.Discount - this.OrginDiscount;
                    
                    temRow["discount"] = System.Convert.ToDouble(temRow["discount"]) + dis;
                    // AcceptChanges keeps the edited rows from being marked as modified, because
                    // the database is updated directly below.
                    temRow.AcceptChanges();
                    temRow=null;
                   

                    //update suborder
                    DataRow[] rows=this.subOrderTable.Select("subOrderID='" + SqlText(this.SubOrderID) + "'");
                    // The sub-order row holds its own discount, so the new amount replaces the old
                    // one rather than being added to it.
                    rows[0]["discount"]=this.Discount;
                    rows[0].AcceptChanges();


                    IDbConnection cnn = (IDbConnection)GlobalLib.InitDB(CNN.GetConnectionString());

                    string strCommand = "update orders set discount = discount+" + dis + " where OrderID=" + this.OrderID;
                    GlobalLib.UpdateDB(cnn, strCommand, null); 
                    
                    strCommand="update suborders set discount=" + this.Discount + " where OrderID=" + this.OrderID + " and subOrderID='" + SqlText(this.SubOrderID) +"'";
                    GlobalLib.UpdateDB(cnn, strCommand, null); 


                    cnn.Close();

                    //update orginal suborder discount
                    this.OrginDiscount = this.Discount;

                    this.showreciept();

                }

            }
            else
            {
                //use vip card for single order
                frmUseVIPCard CardForm = new frmUseVIPCard(this.ordertotal);
                CardForm.ShowDialog();
                // For a single order only the form's Discount is set before the receipt is
                // redrawn; nothing is written to the database here.
                if (CardForm.exitstatus && this.Discount != CardForm.getamount)
                {
                    this.Discount = CardForm.getamount;
                    showreciept();
                }
            }




        }



        public void button3_Click(object sender, System.EventArgs e)
        {
            cancelok();		
        }

        /// <summary>
        /// Fonts are static, so they are created once and shared by every instance of the form.
        /// </summary>
        private static Font PrintDocument1_PrintPage_1_cufntB = new Font("GulimChe", 12, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_headfont = new Font("Tw Cen MT", 16, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_adfont = new Font("GulimChe", 10, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_titlefont = new Font("GulimChe", 14, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_titleheadfont = new Font("Tw Cen MT", 14, FontStyle.Bold);
        private static Font PrintDocument1_PrintPage_1_head2font = new Font("Tw Cen MT", 12, FontStyle.Bold);

        private static Font PrintDocument1_PrintPage_1_cufnt = new Font("GulimChe", 10, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_cufnt1 = new Font("GulimChe", 9, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_specialFnt = new Font("GulimChe", 10, FontStyle.Regular);
        private static Font PrintDocument1_PrintPage_1_bodyfnt = new Font("GulimChe", 10.5f, FontStyle.Regular);
        /// <summary>
        /// LineLimit lets text drawn with this format show only whole lines inside its layout
        /// rectangle.
        /// </summary>
        private static StringFormat PrintDocument1_PrintPage_1_fmt = new StringFormat(StringFormatFlags.LineLimit);
    }
}
