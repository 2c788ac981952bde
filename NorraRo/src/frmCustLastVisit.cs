/*
 * Lists each customer name with its latest order time and the whole days since then, sorted by the
 * option picked in the radio group. Load and every radio handler write the shared orderby suffix,
 * then call ShowCustLastVisit, which reruns the full query, closes its connection and rebinds the
 * grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    public partial class frmCustLastVisit : Form
    {
        public frmCustLastVisit()
        {
            InitializeComponent();
        }

        private void frmCustLastVisit_Load(object sender, EventArgs e)
        {
            // rdPastDays is checked before its handler is attached, so no CheckedChanged fires at
            // startup and Load must set the matching ordering itself.
            orderby = " order by pastdays,name ";
            ShowCustLastVisit();
            bnclose.Text =  CNN.funcLang("Close");
        }

        private void ShowCustLastVisit()
        { 
            DataTable tbl = new DataTable();
            MyDBC cnn = new MyDBC();
            // The subquery keeps orders at the latest timestamp among all customers sharing a
            // name, and the outer GROUP BY merges same-named rows. PastDays is whole days since
            // that order; for example, an order three days ago gives 3. Customers without orders
            // drop out of the join. orderby is appended last, so it must begin with a space.
            string SQLCmd = "select custresut.Name,min(custresut.Phone) as Phone,min(custresut.Street) as Street,min(custresut.City) as City,min(custresut.State) as State,min(custresut.Zip) as Zip,max(custresut.LastOrder) as LastOrder,min(custresut.PastDays) as PastDays from (select Customer.Name,Customer.phone1 as Phone,Customer.Street,Customer.City,Customer.State,Customer.Zip,orders.TimStamp as LastOrder,TIMESTAMPDIFF(day,orders.TimStamp,current_timestamp()) as PastDays from Customer,orders where customer.customerid =orders.customerID and orders.TimStamp = (select max(o2.TimStamp) from Customer c2,orders o2 where c2.customerid =o2.customerID and c2.Name =Customer.Name)) as custresut group by custresut.Name " + orderby;
            cnn.TableFill(cnn.Mysqlconn, SQLCmd, ref tbl);
            cnn.Mysqlconn.Close();
            cnn.Mysqlconn.Dispose();
            cnn = null;
            DataView dv = tbl.DefaultView;
            // Hides the grid's blank new-row line, since these rows are query results.
            dv.AllowNew=false;
            CustomerDataView.DataSource = dv;
            CustomerDataView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        private void bnclose_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void rdPastDays_CheckedChanged(object sender, EventArgs e)
        {
            // Switching options raises CheckedChanged on both the old and the new button, so this
            // guard makes only the newly checked one requery.
            if (rdPastDays.Checked)
            {
                orderby = " order by pastdays,name ";
                ShowCustLastVisit();
            }
        }

        private void rdName_CheckedChanged(object sender, EventArgs e)
        {
            if (rdName.Checked)
            {
                orderby = " order by name,pastdays ";
                ShowCustLastVisit();
            }
        }

        private void rdLastOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (rdLastOrder.Checked)
            {
                orderby = " order by lastorder,pastdays ";
                ShowCustLastVisit();
            }
        }

        private void rdPhone_CheckedChanged(object sender, EventArgs e)
        {
            if (rdPhone.Checked)
            {
                orderby = " order by phone,name";
                ShowCustLastVisit();
            }
        }

        private void rdAddress_CheckedChanged(object sender, EventArgs e)
        {
            if (rdAddress.Checked)
            {
                orderby = " order by state,city,zip,street,name ";
                ShowCustLastVisit();
            }
        }
     }
}
