/*
 * A dialog that copies a fixed set of configuration tables between a local database, reached
 * through MyDBConfig.Sqliteconn, and a MySQL database, reached through MyLog.Mysqlconn. Upload
 * first reads the MySQL table list and creates any missing tables, then, once LoginLib.SuperLogin
 * succeeds, empties each MySQL table and refills it from the local rows. Download asks for
 * confirmation, logs in, and copies Config.db beside the executable to a timestamped backup. It
 * then replaces local tables with the MySQL rows, except config, which is merged key by key. Each
 * helper opens and closes its own connections, so tables move one after another in a fixed order,
 * and Printers moves only when the checkbox is ticked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using POSLink;

using ThoughtWorks.QRCode.Codec ;

using LanriRo;



using System.Windows.Forms;
using System.Data;
using MySql.Data;
using NorraRo;
using MySql.Data.MySqlClient;
using MySql.Data.Types;



namespace NorraRo
{
	/// <summary>
	/// Summary description for frmConfigTrans.
	/// </summary>
	public class frmConfigTrans : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Button btnUpload;
		internal System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// When checked, both directions also transfer the Printers table; otherwise it is skipped
		/// entirely.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Progress label rewritten before each table step so the user can see which table is being
		/// transferred.
		/// </summary>
		private System.Windows.Forms.Label lbMess;
		protected System.Windows.Forms.Button bnClose;
		private System.ComponentModel.IContainer components = null;

		public frmConfigTrans()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!= null)
			{
			components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnUpload=new System.Windows.Forms.Button();
			this.btnDownload=new System.Windows.Forms.Button();
			this.groupBox1=new System.Windows.Forms.GroupBox();
			this.checkBox1=new System.Windows.Forms.CheckBox();
			this.label1=new System.Windows.Forms.Label();
			this.bnClose=new System.Windows.Forms.Button();
			this.lbMess=new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnUpload
			// 
			this.btnUpload.BackColor=System.Drawing.Color.BurlyWood;
			this.btnUpload.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.btnUpload.Font=new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnUpload.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.btnUpload.ImeMode=System.Windows.Forms.ImeMode.NoControl;
			this.btnUpload.Location=new System.Drawing.Point(125, 90);
			this.btnUpload.Name="btnUpload";
			this.btnUpload.RightToLeft=System.Windows.Forms.RightToLeft.Yes;
			this.btnUpload.Size=new System.Drawing.Size(240, 95);
			this.btnUpload.TabIndex=133;
			this.btnUpload.Text="Upload to DataBase";
			this.btnUpload.UseVisualStyleBackColor=false;
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// btnDownload
			// 
			this.btnDownload.BackColor=System.Drawing.Color.BurlyWood;
			this.btnDownload.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.btnDownload.Font=new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDownload.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDownload.ImeMode=System.Windows.Forms.ImeMode.NoControl;
			this.btnDownload.Location=new System.Drawing.Point(125, 285);
			this.btnDownload.Name="btnDownload";
			this.btnDownload.RightToLeft=System.Windows.Forms.RightToLeft.Yes;
			this.btnDownload.Size=new System.Drawing.Size(240, 95);
			this.btnDownload.TabIndex=134;
			this.btnDownload.Text="Download from DataBase";
			this.btnDownload.UseVisualStyleBackColor=false;
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Font=new System.Drawing.Font("宋体", 18F);
			this.groupBox1.Location=new System.Drawing.Point(436, 79);
			this.groupBox1.Name="groupBox1";
			this.groupBox1.Size=new System.Drawing.Size(363, 156);
			this.groupBox1.TabIndex=135;
			this.groupBox1.TabStop=false;
			this.groupBox1.Text="Option";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize=true;
			this.checkBox1.Location=new System.Drawing.Point(26, 66);
			this.checkBox1.Name="checkBox1";
			this.checkBox1.Size=new System.Drawing.Size(317, 28);
			this.checkBox1.TabIndex=0;
			this.checkBox1.Text="Include Printers Setting";
			this.checkBox1.UseVisualStyleBackColor=true;
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.Font=new System.Drawing.Font("宋体", 18F);
			this.label1.Location=new System.Drawing.Point(30, 22);
			this.label1.Name="label1";
			this.label1.Size=new System.Drawing.Size(502, 24);
			this.label1.TabIndex=136;
			this.label1.Text="Local Configure and Setting Data Transfer";
			// 
			// bnClose
			// 
			this.bnClose.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.bnClose.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.bnClose.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.bnClose.Font=new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bnClose.ImageAlign=System.Drawing.ContentAlignment.TopLeft;
			this.bnClose.ImeMode=System.Windows.Forms.ImeMode.NoControl;
			this.bnClose.Location=new System.Drawing.Point(497, 285);
			this.bnClose.Name="bnClose";
			this.bnClose.Size=new System.Drawing.Size(240, 95);
			this.bnClose.TabIndex=137;
			this.bnClose.Tag="-1";
			this.bnClose.Text="Close";
			this.bnClose.UseVisualStyleBackColor=false;
			this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
			// 
			// lbMess
			// 
			this.lbMess.AutoSize=true;
			this.lbMess.Font=new System.Drawing.Font("宋体", 18F);
			this.lbMess.Location=new System.Drawing.Point(30, 226);
			this.lbMess.Name="lbMess";
			this.lbMess.Size=new System.Drawing.Size(0, 24);
			this.lbMess.TabIndex=138;
			// 
			// frmConfigTrans
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(832, 457);
			this.Controls.Add(this.lbMess);
			this.Controls.Add(this.bnClose);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnDownload);
			this.Controls.Add(this.btnUpload);
			this.Name="frmConfigTrans";
			this.Text="Local Configure and Setting Data Transfer";
			this.Load += new System.EventHandler(this.frmConfigTrans_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#region Event

		/// <summary>
		/// Ensures the MySQL side has all seven tables, then pushes local data to MySQL table by
		/// table, reporting progress in lbMess.
		/// </summary>
		private void btnUpload_Click(object sender, System.EventArgs e)
		{
			MyLog mylog = new MyLog();
			ArrayList tbs = new ArrayList();
			Boolean isPrinter = false;
			Boolean isSpecialMethod = false;
			Boolean isConfig = false; 
			Boolean isLanguages = false;
			Boolean isPrinterprev = false; 
			Boolean isOrdertype = false; 
			Boolean isSetting = false; 
			// The table names returned by this query are collected into tbs and scanned below to
			// decide which CREATE TABLE statements are needed.
			string sql = "show Tables";
			mylog.GetStructionInfo(mylog.Mysqlconn,sql,tbs);
			// Matching is a case-sensitive substring test, not an exact name match. For example,
			// with tables {"buffetconfig", "Printers"}, isPrinter becomes true and isConfig stays
			// false, because "buffetconfig" is the one config-containing name that is excluded, so
			// config gets created.
			for(int i=0;i<tbs.Count;i++)
			{
				if(tbs[i].ToString().Trim().IndexOf("Printers")!=-1)
					isPrinter = true;
				if(tbs[i].ToString().Trim().IndexOf("SpecialMethod")!=-1)
					isSpecialMethod = true;
				if((tbs[i].ToString().Trim().IndexOf("config")!=-1)&&(tbs[i].ToString().Trim()!="buffetconfig"))
					isConfig = true;
				if(tbs[i].ToString().Trim().IndexOf("languages")!=-1)
					isLanguages = true;
				if(tbs[i].ToString().Trim().IndexOf("printerprev")!=-1)
					isPrinterprev = true;
				if(tbs[i].ToString().Trim().IndexOf("ordertype")!=-1)
					isOrdertype = true;
				if(tbs[i].ToString().Trim().IndexOf("setting")!=-1)
					isSetting = true;

			}

			// Table creation runs before the login check, so missing tables are created even when
			// SuperLogin later fails.
			if(!isPrinter)
			{
				sql = " CREATE TABLE `Printers` (";
                sql += "`Pname` VARCHAR(200)  default NULL,";
                sql += "`Lname` VARCHAR(20)  default NULL,";
                sql += "`Language` INTEGER(1) default 0,";
				sql += "`eatincopies` int(2) NOT NULL default '0',";
                sql += "`carryoutcopies` int(2) NOT NULL default '0',";
                sql += "`kitchencopies` int(2) NOT NULL default '0',";
                sql += "`PrinterPort` varchar(100)  default NULL) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}

			if(!isSpecialMethod)
			{
				sql = " CREATE TABLE `SpecialMethod` (";
                sql += "`MethodID` int(2) default 0,";
                sql += "`EnName` VARCHAR(50)  default NULL,";
                sql += "`CnName` VARCHAR(50)  default NULL,";
				sql += "`seq` int(2) NOT NULL default '0',";
                sql += "  PRIMARY KEY  (`MethodID`)";
                sql += " ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}

			// In config, id is the primary key and configkey must be unique, so uploaded rows need
			// distinct values in both.
			if(!isConfig )
			{
				sql = " CREATE TABLE `config` (";
                sql += "`id` int(4) default 0,";
                sql += "`configkey` VARCHAR(100)  UNIQUE NULL,";
                sql += "`configvalue` VARCHAR(100)  default NULL,";
                sql += "`configtype` int(2) NOT NULL default '0',";
				sql += "`manage` int(2)  default '0',";
                sql += "`chinese` VARCHAR(100)  default NULL,";
                sql += "`english` VARCHAR(100)  default NULL,";
                sql += "`description` VARCHAR(200)  default NULL,";
				sql += "`isbool` int(1)  default '0',";
                sql += "  PRIMARY KEY  (`id`)";
                sql += " ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}

			if(!isLanguages )
			{
				sql = " CREATE TABLE `languages` (";
                sql += "`id` int(4) default 0,";
                sql += "`BaseTxt` VARCHAR(255)  default NULL,";
                sql += "`EnTxt` VARCHAR(255)  default NULL,";
                sql += "`CnTxt` VARCHAR(255)  default NULL";
                sql += " ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}

			if(!isPrinterprev )
			{
				sql = " CREATE TABLE `printerprev` (";
                sql += "`id` int(10) default 0,";
                sql += "`pagename` VARCHAR(45)  default NULL,";
				sql += "`linename` VARCHAR(45)  default NULL,";
                sql += "`content` VARCHAR(100)  default NULL,";
                sql += "`fontname` VARCHAR(45)  default NULL,";
                sql += "`fontstyle` VARCHAR(2)  default NULL,";
				sql += "`fontsize` VARCHAR(3)  default NULL,";
				sql += "`isenable` int(1)  default '0',";
				sql += "`iscenter` int(1)  default '0',";
                sql += "  PRIMARY KEY  (`id`)";
                sql += " ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}

			if(!isOrdertype )
			{
				sql = " CREATE TABLE `ordertype` (";
                sql += "`id` int(2) default 0,";
                sql += "`enname` VARCHAR(20)  default NULL,";
                sql += "`cnname` VARCHAR(20)  default NULL,";
				sql += "`isenable` int(1)  default '0',";
                sql += "`isdefault` int(1)  default '0',";
                sql += "`homeseq` int(2)  default '0',";
                sql += "  PRIMARY KEY  (`id`)";
                sql += " ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}

			// In setting, configkey and configfunction are both unique, and id is the primary key.
			if(!isSetting )
			{
				sql = " CREATE TABLE `setting` (";
                sql += "`id` int(2) default 0,";
                sql += "`name` VARCHAR(100)  default NULL,";
				sql += "`configkey` VARCHAR(100)  UNIQUE NULL,";
                sql += "`configvalue` VARCHAR(100)  default NULL,";
                sql += "`configfunction` VARCHAR(100)  UNIQUE NULL,";
                sql += "`configgroup` VARCHAR(100)  default NULL,";
				sql += "`description` VARCHAR(200)  default NULL,";
				sql += "`custom1` VARCHAR(100)  default NULL,";
				sql += "`custom2` VARCHAR(100)  default NULL,";
				sql += "`custom3` VARCHAR(100)  default NULL,";
                sql += "  PRIMARY KEY  (`id`)";
                sql += " ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}
			
			bool bList;
			// Every row transfer below happens only if this login returns true; otherwise only the
			// table creation above has taken effect.
			bList = LoginLib.SuperLogin();
			if (bList) 
			{
				
				if(checkBox1.Checked ==true)
				{
					this.lbMess.Text  = "Printers:Upload...";
					// Refresh repaints the form so the new label text appears before the
					// synchronous transfer keeps the UI thread busy.
					this.Refresh();
					Local2Db("Printers");
				}
				this.lbMess.Text  = "SpecialMethod:Upload...";
				this.Refresh();
				Local2Db("SpecialMethod");
				this.lbMess.Text  = "setting:Upload...";
				this.Refresh();
				Local2Db("setting");
				this.lbMess.Text  = "ordertype:Upload...";
				this.Refresh();
				Local2Db("ordertype");
				this.lbMess.Text  = "config:Upload...";
				this.Refresh();
				// config, languages and printerprev go through dedicated builders that write
				// explicit column lists instead of the generic Local2Db.
				Local2DbConfig();
				this.lbMess.Text  = "languages:Upload...";
				this.Refresh();
				Local2DbLang();
				this.lbMess.Text  = "printerprev:Upload...";
				this.Refresh();
				Local2DbPp();
				this.lbMess.Text  = "Upload finish.";
			}	
			// Closes only this method's MySQL connection; each transfer helper has already closed
			// its own.
			mylog.Mysqlconn.Close();
			mylog.Mysqlconn.Dispose();
			mylog  = null;

		}

		/// <summary>
		/// Generic upload: reads the whole local table, empties the MySQL table of the same name,
		/// then hands the local rows to dbfill2 together with a select on that table.
		/// </summary>
		private void Local2Db(string tbName)
		{
			DataTable drSet = new DataTable();
			MyDBConfig mydbc = new MyDBConfig ();
			MyLog mylog = new MyLog();
			string sql="";
			sql="select * from "+tbName ;
			mydbc.TableFill(mydbc.Sqliteconn,sql,ref drSet);
			// The truncate runs after the local read, so an empty local table leaves the MySQL
			// table empty as well.
			sql = "truncate table  "+tbName;
			 mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			sql="select * from  "+tbName;
			mylog.dbfill2 (mylog.Mysqlconn,sql,drSet,tbName);

			mylog.Mysqlconn.Close();
			mylog.Mysqlconn.Dispose();
			mylog  = null;

			mydbc.Sqliteconn.Close();
			mydbc.Sqliteconn.Dispose();
			mydbc  = null;
		}

		/// <summary>
		/// Rebuilds the MySQL config table with one INSERT per local row. Text columns are escaped
		/// with MySqlHelper.EscapeString, while id, configtype, manage and isbool are concatenated
		/// unquoted as numbers.
		/// </summary>
		private void Local2DbConfig()
		{
			string tbName = "config";
			DataTable drSet = new DataTable();
			MyDBConfig mydbc = new MyDBConfig ();
			MyLog mylog = new MyLog();
			string sql="";
			// Ordering by id makes the inserts run in ascending id order.
			sql="select * from "+tbName +" order by id";
			mydbc.TableFill(mydbc.Sqliteconn,sql,ref drSet);
			sql = "truncate table  "+tbName;
			 mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			for(int i=0;i<drSet.Rows.Count;i++)
			{
				DataRow dr=drSet.Rows[i] ;
				sql = "insert into " +tbName +"(id,configkey,configvalue,configtype,manage,chinese,english,description,isbool) values(";
				// Example: a row with id 3 and configkey Tax'Rate yields values(3,'Tax\'Rate',...
				// once EscapeString has escaped the quote.
				sql = sql +dr["id"].ToString()+",'"+MySqlHelper.EscapeString(dr["configkey"].ToString())+"','"+MySqlHelper.EscapeString(dr["configvalue"].ToString())+"',"+dr["configtype"].ToString()+",";
				sql = sql +dr["manage"].ToString()+",'"+MySqlHelper.EscapeString(dr["chinese"].ToString())+"','"+MySqlHelper.EscapeString(dr["english"].ToString())+"',";
				sql = sql +"'"+MySqlHelper.EscapeString(dr["description"].ToString())+"',"+dr["isbool"].ToString();
				sql = sql +")";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}
			mylog.Mysqlconn.Close();
			mylog.Mysqlconn.Dispose();
			mylog  = null;

			mydbc.Sqliteconn.Close();
			mydbc.Sqliteconn.Dispose();
			mydbc  = null;
		}

		/// <summary>
		/// Same pattern as Local2DbConfig for languages: truncate, then insert id unquoted and the
		/// three text columns escaped and quoted.
		/// </summary>
		private void Local2DbLang()
		{
			string tbName = "languages";
			DataTable drSet = new DataTable();
			MyDBConfig mydbc = new MyDBConfig ();
			MyLog mylog = new MyLog();
			string sql="";
			sql="select * from "+tbName +" order by id";
			mydbc.TableFill(mydbc.Sqliteconn,sql,ref drSet);
			sql = "truncate table  "+tbName;
			 mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			for(int i=0;i<drSet.Rows.Count;i++)
			{
				DataRow dr=drSet.Rows[i] ;
				sql = "insert into " +tbName +"(id,BaseTxt,EnTxt,CnTxt) values(";
				sql = sql +dr["id"].ToString()+",'"+MySqlHelper.EscapeString(dr["BaseTxt"].ToString())+"','"+MySqlHelper.EscapeString(dr["EnTxt"].ToString())+"','"+MySqlHelper.EscapeString(dr["CnTxt"].ToString())+"'";
				sql = sql +")";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			}
			mylog.Mysqlconn.Close();
			mylog.Mysqlconn.Dispose();
			mylog  = null;

			mydbc.Sqliteconn.Close();
			mydbc.Sqliteconn.Dispose();
			mydbc  = null;

		}

		/// <summary>
		/// Same pattern for printerprev. fontstyle and fontsize are quoted as strings to match
		/// their VARCHAR columns, while isenable and iscenter go in unquoted.
		/// </summary>
		private void Local2DbPp()
		{
			string tbName = "printerprev";
			DataTable drSet = new DataTable();
			MyDBConfig mydbc = new MyDBConfig ();
			MyLog mylog = new MyLog();
			string sql="";
			sql="select * from "+tbName +" order by id";
			mydbc.TableFill(mydbc.Sqliteconn,sql,ref drSet);
			sql = "truncate table  "+tbName;
			 mylog.UpdateDB(mylog.Mysqlconn,sql,null);
			for(int i=0;i<drSet.Rows.Count;i++)
			{
				DataRow dr=drSet.Rows[i] ;
				sql = "insert into " +tbName+"(id,pagename,linename,content,fontname,fontstyle,fontsize,isenable,iscenter) values(";
				sql = sql +dr["id"].ToString()+",'"+MySqlHelper.EscapeString(dr["pagename"].ToString())+"','"+MySqlHelper.EscapeString(dr["linename"].ToString())+"','"+MySqlHelper.EscapeString(dr["content"].ToString())+"',";
				sql = sql +"'"+MySqlHelper.EscapeString(dr["fontname"].ToString())+"','"+MySqlHelper.EscapeString(dr["fontstyle"].ToString())+"','"+MySqlHelper.EscapeString(dr["fontsize"].ToString())+"',"+dr["isenable"].ToString()+",";
				sql = sql +dr["iscenter"].ToString()+")";
				mylog.UpdateDB(mylog.Mysqlconn,sql,null);
		
			}
			mylog.Mysqlconn.Close();
			mylog.Mysqlconn.Dispose();
			mylog  = null;

			mydbc.Sqliteconn.Close();
			mydbc.Sqliteconn.Dispose();
			mydbc  = null;

		}
		/// <summary>
		/// Reverse of Local2Db. It reads all MySQL rows first, then deletes every local row of the
		/// table and lets dbfill write the MySQL rows into it.
		/// </summary>
		private void Db2Local(string tbName)
		{
			DataTable drSet = new DataTable();
			MyLog mylog = new MyLog();
			string sql="";
			sql="select * from "+tbName;
			mylog.TableFill(mylog.Mysqlconn,sql,ref drSet);

			MyDBConfig mydbc = new MyDBConfig ();
			// Runs only after the MySQL read above, so the local table is cleared once the remote
			// rows are already held in drSet.
			sql = "delete from   "+tbName;
			mydbc.UpdateDB(mydbc.Sqliteconn,sql,null);
		
			sql="select * from  "+tbName;
			mydbc.dbfill (mydbc.Sqliteconn,sql,drSet);

			mydbc.Sqliteconn.Close();
			mydbc.Sqliteconn.Dispose();
			mydbc  = null;

			mylog.Mysqlconn.Close();
			mylog.Mysqlconn.Dispose();
			mylog  = null;

		}

		private void bnClose_Click(object sender, System.EventArgs e)
		{
			// The button also carries DialogResult.Cancel.
			Close();
		}

		/// <summary>
		/// Pulls configuration from MySQL into the local database after the user confirms and
		/// SuperLogin succeeds.
		/// </summary>
		private void btnDownload_Click(object sender, System.EventArgs e)
		{
			// Any answer other than Yes, including closing the box, aborts before anything is
			// touched.
			if(MessageBox.Show("This Operate will DELETE Local Configure Data,Are you sure? Yes/No","settlement",
				MessageBoxButtons.YesNo,MessageBoxIcon.Warning) != DialogResult.Yes)
			{return;}			
			
			bool bList;
			bList = LoginLib.SuperLogin();
			if (bList) 
			{
				//备份原数据库
				string dir;		
				// Trimming any trailing separator keeps the "\\Config.db" concatenation from
				// doubling it.
				dir= AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
				string dbBack = dir+"\\Config.db";
				// The backup is named Config, then a 14-digit timestamp in the form
				// yyyyMMddHHmmss, then bak.db. Overwrite is true, so two runs within the same
				// second keep only the later copy.
				string dbName = dir+"\\Config"+ System.DateTime.Now.ToString("yyyyMMddHHmmss")+"bak.db";
				bool overwrite1 = true;
				// The copy happens before any table is changed. If Config.db does not exist,
				// File.Copy throws and no table is downloaded.
				System.IO.File.Copy(dbBack, dbName, overwrite1);
			
				if(checkBox1.Checked ==true)
				{
					this.lbMess.Text  = "Printers:Download...";
					this.Refresh();
					Db2Local("Printers");
				}
				this.lbMess.Text  = "SpecialMethod:Download...";
				this.Refresh();
				Db2Local("SpecialMethod");
				this.lbMess.Text  = "config:Download...";
				this.Refresh();
				// config is merged by downloadConfig instead of being wiped and refilled like the
				// other tables.
				downloadConfig();
				this.lbMess.Text  = "languages:Download...";
				this.Refresh();
				Db2Local("languages");
				this.lbMess.Text  = "ordertype:Download...";
				this.Refresh();
				Db2Local("ordertype");
				this.lbMess.Text  = "printerprev:Download...";
				this.Refresh();
				Db2Local("printerprev");
				this.lbMess.Text  = "setting:Download...";
				this.Refresh();
				Db2Local("setting");
				this.lbMess.Text  = "Download finish.";
			}
		}

		/// <summary>
		/// Merges MySQL config rows into the local config table: existing keys get only their value
		/// updated, and new keys are inserted as full rows.
		/// </summary>
		private void downloadConfig()
		{
			DataTable drSet = new DataTable();
			MyLog mylog = new MyLog();
			string sql="";
			// The six listed keys are excluded from the read, so their local values are never
			// changed by a download.
			sql="select * from config where configkey <>'DBdir' and configkey<>'WinFormWidth' and configkey<>'WinFormHeight' and configkey<>'customerdisplayport' and configkey<>'Cashdrawerport' and configkey<>'ComPort'";
			mylog.TableFill(mylog.Mysqlconn,sql,ref drSet);
		
			MyDBConfig mydbc = new MyDBConfig ();
			for(int i=0;i<drSet.Rows.Count;i++)
			{
				DataRow dr=drSet.Rows[i] ;
				int iFind =0;

				// Counts local rows with the same key, doubling single quotes so a key like a'b
				// becomes 'a''b' in the statement.
				sql = "select count(*) as DrData from config where configkey='"+drSet.Rows[i]["configkey"].ToString().Replace("'","''")+"'";
				mydbc.readfill(mydbc.Sqliteconn,ref iFind,sql);
				// For an existing key, only configvalue is overwritten; the local id, type, texts
				// and flags stay as they were.
				if (iFind >0)
				{
					sql = "update config set configvalue ='"+drSet.Rows[i]["configvalue"].ToString().Replace("'","''");
					sql =sql + "' where configkey='"+drSet.Rows[i]["configkey"].ToString().Replace("'","''") +"'";
				}
				else
				{
					sql = "insert into config(id,configkey,configvalue,configtype,manage,chinese,english,description,isbool) values(";
					sql = sql +dr["id"].ToString()+",'"+dr["configkey"].ToString().Replace("'","''")+"','"+dr["configvalue"].ToString().Replace("'","''")+"',"+dr["configtype"].ToString()+",";
					sql = sql +dr["manage"].ToString()+",'"+dr["chinese"].ToString().Replace("'","''")+"','"+dr["english"].ToString().Replace("'","''")+"',";
					sql = sql +"'"+dr["description"].ToString().Replace("'","''")+"',"+dr["isbool"].ToString();
					sql = sql +")";
				}
				// Local keys that are absent on MySQL are left in place, unlike Db2Local, which
				// clears the whole local table.
				mydbc.UpdateDB(mydbc.Sqliteconn,sql,null);
			}

			mydbc.Sqliteconn.Close();
			mydbc.Sqliteconn.Dispose();
			mydbc  = null;
			
			mylog.Mysqlconn.Close();
			mylog.Mysqlconn.Dispose();
			mylog  = null;


		}
		#endregion

		/// <summary>
		/// Replaces the designer captions with CNN.funcLang lookups, each keyed by the English
		/// caption text.
		/// </summary>
		private void frmConfigTrans_Load(object sender, System.EventArgs e)
		{
			//加载自定义语言
			this.bnClose.Text =CNN.funcLang("Close"); 
			this.btnUpload.Text =CNN.funcLang("Upload to DataBase"); 
			this.btnDownload.Text =CNN.funcLang("Download from DataBase"); 
			this.groupBox1.Text =CNN.funcLang("Option"); 
			this.checkBox1.Text =CNN.funcLang("Include Printers Setting"); 
			this.label1.Text =CNN.funcLang("Local Configure and Setting Data Transfer"); 
			this.Text =CNN.funcLang("Local Configure and Setting Data Transfer"); 
		}
	}
}
