/*
 * Shows a full-screen screen for settling delivery drivers: it lists each driver who has open
 * delivery orders, shows one driver's orders with a total, and pays them all at once. On load,
 * initdatabase fills dlinfotable and showwaiters turns its distinct WaiterID values into radio
 * buttons. Choosing a button stores WaiterID, fills the list through showwaiterdl and shows the
 * payment group. Paying reloads the table, then for each order of that driver locks it, marks it
 * paid, makes sure an invoice covers the balance, moves the delivery charge to its own invoice and
 * unlocks it. Afterwards the cash drawer opens, the selection resets and the buttons are rebuilt
 * from fresh data.
 */
namespace NorraRo
{
	using System;
	using System.Data;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class frmDlrp : Form
	{
		private System.ComponentModel.Container components;
		private Button bnClose;

		/// <summary>
		/// Open delivery orders joined with customer details, refilled by initdatabase and read by
		/// showwaiters, showwaiterdl and bnpay_Click.
		/// </summary>
		private DataTable dlinfotable = new DataTable();
		private DataTable dlinfotable1 = new DataTable();
		/// <summary>
		/// Distinct driver ids in order of first appearance, so that showwaiters makes one button
		/// per driver.
		/// </summary>
		private ArrayList waiterlist = new ArrayList();

		/// <summary>
		/// Currently selected driver; 0 means none, which matches no row because the query keeps
		/// only WaiterID greater than 0.
		/// </summary>
		private int WaiterID;
		private GroupBox gbwaiter;
		private ListBox lblist;
		private GroupBox gbpay;
		private Label lbtotal;
		private Button bnpay;

		public frmDlrp()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
	
                /// <summary>
                /// Most properties come from the form's resource file, but the event handlers are
                /// wired here. The form is maximized with no border or control box, so bnClose is
                /// its own close control.
                /// </summary>
                [System.Diagnostics.DebuggerStepThrough()]
                private void InitializeComponent()
                {
                        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDlrp));
                        this.bnClose = new System.Windows.Forms.Button();
                        this.Load += new System.EventHandler(this.frmDlrp_Load);
                        this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
                        this.gbwaiter = new System.Windows.Forms.GroupBox();
                        this.lblist = new System.Windows.Forms.ListBox();
                        this.gbpay = new System.Windows.Forms.GroupBox();
                        this.lbtotal = new System.Windows.Forms.Label();
                        this.bnpay = new System.Windows.Forms.Button();
                        this.bnpay.Click += new System.EventHandler(this.bnpay_Click);
                        this.gbpay.SuspendLayout();
                        this.SuspendLayout();
// 
// bnClose
// 
                        bnClose.AccessibleDescription = resources.GetString("bnClose.AccessibleDescription");
                        bnClose.AccessibleName = resources.GetString("bnClose.AccessibleName");
                        bnClose.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("bnClose.Anchor"));
                        bnClose.BackColor = System.Drawing.Color.BurlyWood;
                        bnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnClose.BackgroundImage")));
                        bnClose.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("bnClose.Dock"));
                        bnClose.Enabled = ((bool)(resources.GetObject("bnClose.Enabled")));
                        bnClose.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("bnClose.FlatStyle"));
                        bnClose.Font = ((System.Drawing.Font)(resources.GetObject("bnClose.Font")));
                        bnClose.Image = ((System.Drawing.Image)(resources.GetObject("bnClose.Image")));
                        bnClose.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("bnClose.ImageAlign"));
                        bnClose.ImageIndex = ((int)(resources.GetObject("bnClose.ImageIndex")));
                        bnClose.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("bnClose.ImeMode"));
                        bnClose.Location = ((System.Drawing.Point)(resources.GetObject("bnClose.Location")));
                        bnClose.Name = "bnClose";
                        bnClose.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("bnClose.RightToLeft"));
                        bnClose.Size = ((System.Drawing.Size)(resources.GetObject("bnClose.Size")));
                        bnClose.TabIndex = ((int)(resources.GetObject("bnClose.TabIndex")));
                        bnClose.Text = resources.GetString("bnClose.Text");
                        bnClose.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("bnClose.TextAlign"));
                        bnClose.Visible = ((bool)(resources.GetObject("bnClose.Visible")));
// 
// gbwaiter
// 
                        this.gbwaiter.AccessibleDescription = resources.GetString("gbwaiter.AccessibleDescription");
                        this.gbwaiter.AccessibleName = resources.GetString("gbwaiter.AccessibleName");
                        this.gbwaiter.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("gbwaiter.Anchor"));
                        this.gbwaiter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbwaiter.BackgroundImage")));
                        this.gbwaiter.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("gbwaiter.Dock"));
                        this.gbwaiter.Enabled = ((bool)(resources.GetObject("gbwaiter.Enabled")));
                        this.gbwaiter.Font = ((System.Drawing.Font)(resources.GetObject("gbwaiter.Font")));
                        this.gbwaiter.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("gbwaiter.ImeMode"));
                        this.gbwaiter.Location = ((System.Drawing.Point)(resources.GetObject("gbwaiter.Location")));
                        this.gbwaiter.Name = "gbwaiter";
                        this.gbwaiter.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("gbwaiter.RightToLeft"));
                        this.gbwaiter.Size = ((System.Drawing.Size)(resources.GetObject("gbwaiter.Size")));
                        this.gbwaiter.TabIndex = ((int)(resources.GetObject("gbwaiter.TabIndex")));
                        this.gbwaiter.TabStop = false;
                        this.gbwaiter.Text = resources.GetString("gbwaiter.Text");
                        this.gbwaiter.Visible = ((bool)(resources.GetObject("gbwaiter.Visible")));
// 
// lblist
// 
                        this.lblist.AccessibleDescription = resources.GetString("lblist.AccessibleDescription");
                        this.lblist.AccessibleName = resources.GetString("lblist.AccessibleName");
                        this.lblist.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("lblist.Anchor"));
                        this.lblist.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblist.BackgroundImage")));
                        this.lblist.ColumnWidth = ((int)(resources.GetObject("lblist.ColumnWidth")));
                        this.lblist.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("lblist.Dock"));
                        this.lblist.Enabled = ((bool)(resources.GetObject("lblist.Enabled")));
                        this.lblist.Font = ((System.Drawing.Font)(resources.GetObject("lblist.Font")));
                        this.lblist.HorizontalExtent = ((int)(resources.GetObject("lblist.HorizontalExtent")));
                        this.lblist.HorizontalScrollbar = ((bool)(resources.GetObject("lblist.HorizontalScrollbar")));
                        this.lblist.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("lblist.ImeMode"));
                        this.lblist.IntegralHeight = ((bool)(resources.GetObject("lblist.IntegralHeight")));
                        this.lblist.ItemHeight = ((int)(resources.GetObject("lblist.ItemHeight")));
                        this.lblist.Location = ((System.Drawing.Point)(resources.GetObject("lblist.Location")));
                        this.lblist.Name = "lblist";
                        this.lblist.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("lblist.RightToLeft"));
                        this.lblist.ScrollAlwaysVisible = ((bool)(resources.GetObject("lblist.ScrollAlwaysVisible")));
                        this.lblist.SelectionMode = System.Windows.Forms.SelectionMode.None;
                        this.lblist.Size = ((System.Drawing.Size)(resources.GetObject("lblist.Size")));
                        this.lblist.TabIndex = ((int)(resources.GetObject("lblist.TabIndex")));
                        this.lblist.Visible = ((bool)(resources.GetObject("lblist.Visible")));
// 
// gbpay
// 
                        this.gbpay.AccessibleDescription = resources.GetString("gbpay.AccessibleDescription");
                        this.gbpay.AccessibleName = resources.GetString("gbpay.AccessibleName");
                        this.gbpay.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("gbpay.Anchor"));
                        this.gbpay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbpay.BackgroundImage")));
                        this.gbpay.Controls.Add(this.lbtotal);
                        this.gbpay.Controls.Add(this.bnpay);
                        this.gbpay.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("gbpay.Dock"));
                        this.gbpay.Enabled = ((bool)(resources.GetObject("gbpay.Enabled")));
                        this.gbpay.Font = ((System.Drawing.Font)(resources.GetObject("gbpay.Font")));
                        this.gbpay.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("gbpay.ImeMode"));
                        this.gbpay.Location = ((System.Drawing.Point)(resources.GetObject("gbpay.Location")));
                        this.gbpay.Name = "gbpay";
                        this.gbpay.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("gbpay.RightToLeft"));
                        this.gbpay.Size = ((System.Drawing.Size)(resources.GetObject("gbpay.Size")));
                        this.gbpay.TabIndex = ((int)(resources.GetObject("gbpay.TabIndex")));
                        this.gbpay.TabStop = false;
                        this.gbpay.Text = resources.GetString("gbpay.Text");
                        this.gbpay.Visible = ((bool)(resources.GetObject("gbpay.Visible")));
// 
// lbtotal
// 
                        this.lbtotal.AccessibleDescription = resources.GetString("lbtotal.AccessibleDescription");
                        this.lbtotal.AccessibleName = resources.GetString("lbtotal.AccessibleName");
                        this.lbtotal.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("lbtotal.Anchor"));
                        this.lbtotal.AutoSize = ((bool)(resources.GetObject("lbtotal.AutoSize")));
                        this.lbtotal.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("lbtotal.Dock"));
                        this.lbtotal.Enabled = ((bool)(resources.GetObject("lbtotal.Enabled")));
                        this.lbtotal.Font = ((System.Drawing.Font)(resources.GetObject("lbtotal.Font")));
                        this.lbtotal.Image = ((System.Drawing.Image)(resources.GetObject("lbtotal.Image")));
                        this.lbtotal.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lbtotal.ImageAlign"));
                        this.lbtotal.ImageIndex = ((int)(resources.GetObject("lbtotal.ImageIndex")));
                        this.lbtotal.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("lbtotal.ImeMode"));
                        this.lbtotal.Location = ((System.Drawing.Point)(resources.GetObject("lbtotal.Location")));
                        this.lbtotal.Name = "lbtotal";
                        this.lbtotal.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("lbtotal.RightToLeft"));
                        this.lbtotal.Size = ((System.Drawing.Size)(resources.GetObject("lbtotal.Size")));
                        this.lbtotal.TabIndex = ((int)(resources.GetObject("lbtotal.TabIndex")));
                        this.lbtotal.Text = resources.GetString("lbtotal.Text");
                        this.lbtotal.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lbtotal.TextAlign"));
                        this.lbtotal.Visible = ((bool)(resources.GetObject("lbtotal.Visible")));
// 
// bnpay
// 
                        this.bnpay.AccessibleDescription = resources.GetString("bnpay.AccessibleDescription");
                        this.bnpay.AccessibleName = resources.GetString("bnpay.AccessibleName");
                        this.bnpay.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("bnpay.Anchor"));
                        this.bnpay.BackColor = System.Drawing.Color.BurlyWood;
                        this.bnpay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnpay.BackgroundImage")));
                        this.bnpay.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("bnpay.Dock"));
                        this.bnpay.Enabled = ((bool)(resources.GetObject("bnpay.Enabled")));
                        this.bnpay.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("bnpay.FlatStyle"));
                        this.bnpay.Font = ((System.Drawing.Font)(resources.GetObject("bnpay.Font")));
                        this.bnpay.Image = ((System.Drawing.Image)(resources.GetObject("bnpay.Image")));
                        this.bnpay.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("bnpay.ImageAlign"));
                        this.bnpay.ImageIndex = ((int)(resources.GetObject("bnpay.ImageIndex")));
                        this.bnpay.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("bnpay.ImeMode"));
                        this.bnpay.Location = ((System.Drawing.Point)(resources.GetObject("bnpay.Location")));
                        this.bnpay.Name = "bnpay";
                        this.bnpay.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("bnpay.RightToLeft"));
                        this.bnpay.Size = ((System.Drawing.Size)(resources.GetObject("bnpay.Size")));
                        this.bnpay.TabIndex = ((int)(resources.GetObject("bnpay.TabIndex")));
                        this.bnpay.Text = resources.GetString("bnpay.Text");
                        this.bnpay.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("bnpay.TextAlign"));
                        this.bnpay.Visible = ((bool)(resources.GetObject("bnpay.Visible")));
// 
// frmDlrp
// 
                        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
                        this.AccessibleName = resources.GetString("$this.AccessibleName");
                        this.AutoScale = false;
                        this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
                        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
                        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
                        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
                        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
                        this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
                        this.ControlBox = false;
                        this.Controls.Add(this.gbpay);
                        this.Controls.Add(this.lblist);
                        this.Controls.Add(this.gbwaiter);
                        this.Controls.Add(this.bnClose);
                        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
                        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
                        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                        this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
                        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
                        this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
                        this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
                        this.Name = "frmDlrp";
                        this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
                        this.StartPosition = (System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition"));
                        this.Text = resources.GetString("$this.Text");
                        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        this.gbpay.ResumeLayout(false);
                        this.ResumeLayout(false);
	
                }
		#endregion

		/// <summary>
		/// Replaces both tables with fresh query results on a connection that it opens itself and
		/// closes at the end.
		/// </summary>
		private void initdatabase()
		{
			IDbConnection mycon = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

			this.dlinfotable = new DataTable();

			// Delivery orders (OrderType 0) with a driver assigned that are not marked paid and
			// have either no invoice or a balance still due.
			string SqlStr = "SELECT OrderID,WaiterID,TodaysID,subtotal,Discount,PaidAmount " +
				",timstamp,orders.dcharge,name,street,city,zip " + 
				"FROM orders INNER JOIN customer " +
				"ON orders.customerid=customer.customerid " +
				"WHERE OrderType=0 and (not paystatus) and WaiterID>0 and " +
				"((not (orderid in (select orderid from invoice))) or " + 
				"(paidamount < subtotal + tax + gratuity + orders.dcharge - discount) );";
   
			this.dlinfotable= CommonBase.GlobalLib.TableFill(mycon,SqlStr, null);  

			this.dlinfotable1 = new DataTable();

			SqlStr = "SELECT * FROM orders WHERE paidamount = 0 and OrderType != 0;";
 
			this.dlinfotable1 = CommonBase.GlobalLib.TableFill(mycon,SqlStr, null);  

			mycon.Close();
		}

		/// <summary>
		/// Rebuilds the driver buttons from dlinfotable, removing the old ones first so repeated
		/// calls do not stack them.
		/// </summary>
		private void showwaiters()
		{
			this.gbwaiter.Controls.Clear();
			int rindex,tndex;
			int temp=0;

			this.waiterlist.Clear();

			for(rindex=0;rindex<=this.dlinfotable.Rows.Count-1;rindex++)
			{
				DataRow myrow = this.dlinfotable.Rows[rindex]; 

				int waiterid = Convert.ToInt32(myrow["WaiterID"]);

				// Each driver gets one radio button, no matter how many orders they have; buttons
				// are stacked 50 pixels apart starting at 15.
				if(!this.waiterlist.Contains(waiterid))
				{
					this.waiterlist.Add(waiterid); 

					tndex = 15+temp*50; 

					temp++;

					// Rows.Find looks up by primary key, so emdatatable must have one; a driver
					// who is not found is labeled with the id alone, such as "7:".
					DataRow drw = CommonBase.CNN.emdatatable.Rows.Find(waiterid);

					string name =drw == null ? "" : drw["Fname"].ToString() + drw["lname"].ToString();

					RadioButton rdm = new RadioButton();
           
					CommonBase.CNN.SetMyRadioButton(rdm, waiterid.ToString(), waiterid.ToString()+":"+name, 
						5, tndex, 100, 50,
						rindex, FlatStyle.Flat);

					rdm.BackColor = Color.Khaki;

					this.gbwaiter.Controls.Add(rdm);
					rdm.CheckedChanged+=new EventHandler(Myradiobutton_CheckedChanged);
				}

			}

			// Hides payment until a driver is chosen, because no driver is selected after a
			// rebuild.
			gbpay.Visible = false;
		}

		/// <summary>
		/// Fills the list with the selected driver's orders and shows their total; it depends on
		/// WaiterID and dlinfotable being current.
		/// </summary>
		private void showwaiterdl()
		{
			lblist.Items.Clear();

			double sumweitdl=0;

			DataRow[] drweit;

			// WaiterID is an int, so building the filter by concatenation always gives a valid
			// expression.
			drweit=this.dlinfotable.Select("WaiterID="+WaiterID);

			// The header is always item 0, so the list has one more item than there are orders,
			// even when the driver has none.
			lblist.Items.Add(CommonBase.CNN.rdstr("Order #",8)+" "+ 
				CommonBase.CNN.rdstr("Customer Name",12)+" "+
				CommonBase.CNN.rdstr("Delievary Address",50)+" "+
				CommonBase.CNN.rdstr("Amount",8)+ " Order Time");

			for(int rindex=0;rindex<=drweit.Length-1;rindex++)
			{
				int tonidich = Convert.ToInt32(drweit[rindex]["TodaysID"]); 
	
				string customername=drweit[rindex]["name"].ToString();

				string customeradd = drweit[rindex]["street"].ToString() + " " + 
					drweit[rindex]["city"].ToString() + " " + 
					drweit[rindex]["zip"].ToString();

				// The displayed amount uses the configured tax rate on subtotal, not the stored
				// tax column, and ignores gratuity and dcharge, so it can differ from what payment
				// actually charges. Example: subtotal 20.00, TAX 0.08, discount 2.00, paid 0 gives
				// 19.60, or 19.44 when tax applies after discount.
				double amount= double.Parse(CommonBase.GlobalFunctions.StringFormat(Convert.ToDouble(drweit[rindex]["subtotal"]) * 
					(1+CommonBase.CNN.TAX) - Convert.ToDouble(drweit[rindex]["Discount"]) - 
					Convert.ToDouble(drweit[rindex]["paidamount"]),"0.00"));
				if (CommonBase.CNN.IsTaxAfterDiscount)
				{
					amount -= double.Parse(CommonBase.GlobalFunctions.StringFormat(Convert.ToDouble(drweit[rindex]["Discount"]) * CommonBase.CNN.TAX, "0.00"));
				}
				// The total adds the amounts after each one is rounded to two places, so it
				// matches the sum of the shown rows.
				sumweitdl += amount;

				DateTime ordertime = Convert.ToDateTime(drweit[rindex]["timstamp"]);

				lblist.Items.Add(CommonBase.CNN.rdstr(tonidich.ToString(),8)+" "+ 
					CommonBase.CNN.rdstr(customername,12)+" "+
					CommonBase.CNN.rdstr(customeradd,50)+" "+
					CommonBase.CNN.rdstr(string.Format("{0:$0.00}",amount),8)+" "+ordertime.ToString());
            
			}

			lbtotal.Text = "Total: " + CommonBase.GlobalFunctions.StringFormat(sumweitdl,"$0.00");

		}

		/// <summary>
		/// Runs on each change of Checked, both when a button is checked and when one is unchecked,
		/// since it never tests Checked.
		/// </summary>
		private void Myradiobutton_CheckedChanged(object sender, EventArgs e)
		{
			// The button's Name holds the WaiterID set in showwaiters, so renaming it breaks this
			// parse.
			WaiterID = int.Parse(((RadioButton)sender).Name);
			showwaiterdl();
			gbpay.Visible = true;
		}

		/// <summary>
		/// initdatabase must run first, because showwaiters reads the table that it fills.
		/// </summary>
		private void frmDlrp_Load(object sender, EventArgs e)
		{
			this.initdatabase();
			this.showwaiters();
		}

		private void bnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Settles every open delivery order of the selected driver and then resets the screen.
		/// </summary>
		private void bnpay_Click(object sender, EventArgs e)
		{
			// Reloads the rows before paying, so orders settled elsewhere since the list was shown
			// are not paid twice.
			initdatabase();

			IDbConnection mycon = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

			DataRow[] drweit;
			// If the driver's orders were settled elsewhere meanwhile, or WaiterID is 0, no rows
			// match and the loop does nothing.
			drweit = this.dlinfotable.Select("WaiterID=" + this.WaiterID);

			for(int rindex=0;rindex<=drweit.Length-1;rindex++)
			{
				int sumorderid = Convert.ToInt32(drweit[rindex]["OrderID"]); 

				bool locked = false;
				bool notfound = false;
				CommonBase.GlobalFunctions.GetOrderInfoAndLock(sumorderid, this, ref locked, ref notfound);

				// A locked or missing order is skipped and the others continue; it stays unpaid
				// and is listed again after the reload.
				if (locked)
				{
					CommonBase.GlobalFunctions.WriteLog(" The order " + sumorderid.ToString() + " is locked by others. TabsettingTransfer", 
						CommonBase.CNN.CreditLogFile);
					MessageBox.Show("The order " + sumorderid +" is locked by others");
					continue;
				}
				else if (notfound)
				{
					MessageBox.Show("The order " + sumorderid + " is not found");
					continue;
				}
				
				// Balance due before this payment. Example: subtotal 20.00, tax 1.60, discount
				// 2.00, gratuity 0, dcharge 3.00 and paid 0 give 22.60, which becomes the new
				// invoice amount if none exists yet.
				double orderameant = 0;

				CommonBase.GlobalLib.readfill(mycon,ref orderameant,
					"SELECT  (subtotal + tax - discount+gratuity+dcharge -paidamount)   FROM orders where OrderID = " + sumorderid);

				// Records the order as fully paid, so the remaining balance must already be read
				// into orderameant above; reading it after this update would always give zero.
				string SqlStr = "update orders set paidamount = subtotal + tax - discount+gratuity+dcharge, paystatus = true where OrderID = " +
					sumorderid;
 
				CommonBase.GlobalLib.UpdateDB(mycon,SqlStr, null);

				// Only tested against zero, to learn whether the order already has an invoice
				// other than type 6.
				double orderinf = 0;
				CommonBase.GlobalLib.readfill(mycon,ref orderinf,
					"SELECT sum(amount+tip) as invoiceamount FROM invoice where  paymenttype <> 6 and OrderID = " +sumorderid);
				
				int invid = 0;

				int invoiceamount =0;

				// A zero sum means no non-type-6 invoice covers the order yet, so one invoice for
				// the whole remaining balance is created and becomes the target for the
				// delivery-charge split below.
				if(orderinf==0)
				{
					 invid = CommonBase.CNN.createinvoice(ref mycon,orderameant,0,5,sumorderid);
					 invoiceamount=1;
				}
				else
				{ 
					invoiceamount=0;			
					
					// Counts those invoices: exactly one is read directly, and two or more go to
					// the ordered query below.
					CommonBase.GlobalLib.readfill(mycon,ref invoiceamount,
						"SELECT count(*) as count_Invoice FROM invoice  where paymenttype <> 6 and  OrderID = "+sumorderid); 
				
					if (invoiceamount==1)
					{          
						CommonBase.GlobalLib.readfill(mycon, ref invid,
							"SELECT InvoiceID FROM invoice  where paymenttype <> 6 and  OrderID = "+sumorderid);
					}
					else
					{
						// With several invoices, the one with the highest InvoiceID is taken as
						// the one to reduce by the delivery charge.
						CommonBase.GlobalLib.readfill(mycon, ref invid,
							"SELECT InvoiceID FROM invoice  where paymenttype <> 6 and  OrderID = " + sumorderid 
							+ " order by InvoiceID desc limit 0,1");
					}
				}

				// The delivery charge gets its own invoice, credited to the selected driver, and
				// the same amount is taken off the order invoice chosen above. Example: balance
				// 25.00 with dcharge 3.00 gives invoices of 22.00 and 3.00.
				if(Convert.ToDouble(drweit[rindex]["dcharge"])>0)
				{
					int invcharge=0;

					invcharge = CommonBase.CNN.createinvoice(ref mycon,
						Convert.ToDouble(drweit[rindex]["dcharge"]),0,5,sumorderid);

					SqlStr="update invoice set cashierWaiterID = "+this.WaiterID+" where InvoiceID =" + 
						invcharge.ToString();
					CommonBase.GlobalLib.UpdateDB(mycon,SqlStr, null);

					SqlStr = "update invoice set amount = amount - " + drweit[rindex]["dcharge"].ToString() + " where InvoiceID =" +
						invid.ToString();
					CommonBase.GlobalLib.UpdateDB(mycon,SqlStr, null);

				}
				
				// Every order that got past the checks is unlocked here, after all of its updates.
				CommonBase.GlobalFunctions.UnLockOrder(sumorderid, this);
			}

			mycon.Close();

			// Opens once per click, after the loop, however many orders were paid.
			CommonBase.CNN.opencashdrawer();

			// Clears the selection so that a later payment cannot act on the driver who was just
			// settled.
			this.WaiterID=0;

			// Paid orders now have paystatus set and drop out of the query, so a fully settled
			// driver loses their button; showwaiters also hides the payment group again.
			this.initdatabase();
			this.showwaiters();
			lblist.Items.Clear();

		}
	}
}
