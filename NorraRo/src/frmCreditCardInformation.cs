/*
 * Lists stored card transactions in a grid and, on request, shows the selected row's card number
 * in readable form. Loading the form runs LoadData, which fills CardTable from one of two joined
 * queries chosen by CNN.IsMPS, and then ShowList, which binds the table's default view to CardMenu
 * and sets its columns. The Get Card Number handler reads the current grid row back out of that
 * same CardTable, decrypts its CC_Number with TripleDES and shows it beside CC_Exp in a message
 * box. CardTable is the state shared by all three steps, so LoadData must run before ShowList and
 * the button.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using CommonBase;

namespace NorraRo
{
    public partial class frmCreditCardInformation : System.Windows.Forms.Form
    {
        private void bnGetInformation_Click(object sender, System.EventArgs e)
        {
            // CurrentRowIndex is -1 when the grid has no current row, for example when the query
            // returned nothing, so the handler returns without doing anything.
            int i = CardMenu.CurrentRowIndex;
            if (i < 0)
            {
                return;
            }

            // The grid row index is used directly as a CardTable row index, which matches only
            // while the bound view shows every row in table order; ShowList's empty RowFilter
            // keeps that.
            DataRow rCard = CardTable.Rows[i];
            string strcardnumber = Convert.ToString(rCard["CC_Number"]);
            string strcardexp = Convert.ToString(rCard["CC_Exp"]);

            TripleDES mc = new TripleDES();
            // Only the card number is decrypted; the expiry date is shown as stored.
            strcardnumber = mc.Decrypt(strcardnumber);

            MessageBox.Show("This CardNo: " + strcardnumber + "   ExpDate: " + strcardexp);
        }

        private void bnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmCreditCardInformation_Load(object sender, System.EventArgs e)
        {
            // ShowList needs the CardTable that LoadData just filled, so the order of these two
            // calls matters.
            LoadData();
            ShowList();
        }

        private void LoadData()
        {
            IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
            string strSQL = "";

            //load sql according to MPS
            if (CNN.IsMPS)
            {
                // Joins each processor transaction to its creditinfo row by account number, then
                // to its invoice and order to add TodaysID, sorted by InvoiceID. Its column names
                // (AmountPurchase, IsCaptured, AmountAuthorize) differ from the other branch's.
                strSQL = "select orders.todaysid,subtable2.* from orders,(select invoice.OrderID,SubTable.* from invoice,(select credittransinfomps.InvoiceID,credittransinfomps.AmountPurchase, credittransinfomps.timstamp,credittransinfomps.TranCode,credittransinfomps.IsCaptured ,credittransinfomps.isvoid,credittransinfomps.AmountAuthorize ,credittransinfomps.acctno as ccc_number, creditinfo.* from credittransinfomps,creditinfo where credittransinfomps.acctno = creditinfo.cc_number order by credittransinfomps.invoiceid) as subtable where subtable.invoiceid = invoice.InvoiceID) as SubTable2 where SubTable2.OrderID = orders.OrderID order by SubTable2.invoiceID";
            }
            else
            {
                // Same join shape on credittransinfo; its Amount, IsPostAuth and postamount are
                // the names that the grid columns in ShowList map to.
                strSQL = "select orders.TodaysID,subtable2.* from orders,(select invoice.OrderID,SubTable.* from invoice,(select credittransinfo.InvoiceID,credittransinfo.Amount, credittransinfo.timstamp,credittransinfo.TranCode,credittransinfo.IsPostAuth ,credittransinfo.isvoid,credittransinfo.postamount ,credittransinfo.cc_number as ccc_number, creditinfo.* from credittransinfo,creditinfo where credittransinfo.cc_number = creditinfo.cc_number order by credittransinfo.InvoiceID) as subtable where subtable.InvoiceID = invoice.InvoiceID) as SubTable2 where SubTable2.OrderID = orders.OrderID order by SubTable2.InvoiceID";
            }

            CardTable = GlobalLib.TableFill(conn, strSQL, null);
            // The connection is needed only for the fill and is closed right after it.
            conn.Close();

        }

        private void ShowList()
        {
            // Leaves the grid unbound if there is no table to show.
            if ((CardTable == null) || (CardTable.Equals(DBNull.Value)))
            {
                return;
            }

            DataView view = CardTable.DefaultView;
            view.RowFilter = "";
            // With both switched off, the grid cannot add or remove rows, so row positions stay
            // aligned with CardTable.
            view.AllowNew = false;
            view.AllowDelete = false;

            CardMenu.DataSource = view;

            DataGridTableStyle TableStyle = new DataGridTableStyle();
            // DataGrid applies a table style only when its MappingName matches the bound list's
            // name, which for a DataTable's view is its TableName.
            TableStyle.MappingName = CardTable.TableName;

            //Establish column styles

            DataGridTextBoxColumn col1 = new DataGridTextBoxColumn();
            col1.HeaderText = "InvoiceID";
            col1.MappingName = "InvoiceID";
            col1.ReadOnly = true;
            col1.Width = 60;
            col1.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col0 = new DataGridTextBoxColumn();
            col0.HeaderText = "CC_Number";
            col0.MappingName = "CC_Number";
            col0.Width = 155;
            col0.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col2 = new DataGridTextBoxColumn();
            col2.HeaderText = "TodaysID";
            col2.MappingName = "TodaysID";
            col2.Width = 60;
            col2.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col25 = new DataGridTextBoxColumn();
            col25.HeaderText = "CC_Exp";
            col25.MappingName = "CC_Exp";
            col25.Width = 60;
            col25.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col3 = new DataGridTextBoxColumn();
            col3.HeaderText = "Amount";
            col3.MappingName = "Amount";
            col3.Width = 60;
            col3.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col4 = new DataGridTextBoxColumn();
            col4.HeaderText = "Time";
            col4.MappingName = "TimStamp";
            col4.Width = 120;
            col4.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col5 = new DataGridTextBoxColumn();
            col5.HeaderText = "TranCode";
            col5.MappingName = "TranCode";
            col5.Width = 60;
            col5.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col6 = new DataGridTextBoxColumn();
            col6.HeaderText = "IsPostAuth";
            col6.MappingName = "IsPostAuth";
            col6.Width = 60;
            col6.Alignment = HorizontalAlignment.Left;

            // A bool column draws IsVoid as a check box instead of text.
            DataGridBoolColumn col7 = new DataGridBoolColumn();
            col7.HeaderText = "IsVoid";
            col7.MappingName = "IsVoid";
            col7.Width = 60;
            col7.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col8 = new DataGridTextBoxColumn();
            col8.HeaderText = "PostAmount";
            col8.MappingName = "PostAmount";
            col8.Width = 60;
            col8.Alignment = HorizontalAlignment.Left;

            DataGridTextBoxColumn col26 = new DataGridTextBoxColumn();
            col26.HeaderText = "CCLastFor";
            col26.MappingName = "CCLastFor";
            col26.Width = 60;
            col26.Alignment = HorizontalAlignment.Left;

           // The columns appear in this array's order, not the order they were built, so TodaysID
           // comes before CC_Number.
           TableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] { col1, col2, col0, col25, col26, col3, col4, col5, col6, col7, col8});
            // Clearing first keeps a repeated call from adding a second style with the same
            // mapping name, which the collection rejects.
            CardMenu.TableStyles.Clear();
            CardMenu.TableStyles.Add(TableStyle);

        }

    }
}
