/*
 * Prompts for staff credentials through frmLogin and turns the result into a staff ID and role,
 * returning -1 when the login is refused. AdminGetlogin matches the typed password against
 * CommonBase.CNN.emdatatable. When no password matches and TimeCardForPassword is on, it retries
 * the input as a card number. On success it records isLogin, adminRole and adminID on CNN. The
 * other login methods read WaiterID and role straight from the form and apply fixed role rules for
 * admin or cashier access. The ref overload of CashierGetloginID also stores CurrentCashierID and
 * can require the staff member's ischeckedin flag.
 */
using System;
using System.Windows.Forms;
using CommonBase;
using System.Data;
using System.Data.OleDb;


namespace NorraRo
{
	/// <summary>
	/// Holds no fields and every method is static, so all login state lives in CommonBase.CNN,
	/// GlobalConstants and Global.
	/// </summary>
	internal class AdminLogin
	{
		public AdminLogin()
		{
		}

        /// <summary>
        /// Returns the staff ID of the first successful login, or -1 as soon as the user submits an
        /// empty password; every other failure shows a message and reopens the same form.
        /// </summary>
        public static int AdminGetlogin()
        {
            // One form object serves every pass of the loop, so its password always reflects the
            // most recent showing.
            frmLogin fAdminlogin = new frmLogin();
            while (true)
            {
                fAdminlogin.showLoginForm();
                string strPassword = fAdminlogin.password;
                if (strPassword == string.Empty)
                {
                    return -1;
                }
                else
                {
                    // Single quotes are doubled so the DataTable.Select filter stays one string
                    // literal: typing ab'c gives the filter Password='ab''c'.
                    DataRow[] foundrows = CommonBase.CNN.emdatatable.Select("Password='" + (strPassword ?? string.Empty).Replace("'", "''") + "'");
                    if (foundrows.Length == 0)
                    {
                        // The input is retried as a card ID only when no password matched and
                        // TimeCardForPassword is on; otherwise "ID not found!" is shown and the
                        // loop asks again.
                        if (CommonBase.CNN.TimeCardForPassword)
                        {
                            // Employee data and the employee list are reloaded before the card
                            // lookup so it runs on fresh data; if the database is not valid, a
                            // message is shown but the lookup below still runs on whatever is
                            // already loaded.
                            if (Global.isDataBaseValid())
                            {
                                IDbConnection con = null;
                                con = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                                Global.LoadEmployeesData();
                                EmployeeLib.LoadEmployeeList("", false, Global.employeeList);
                                con.Close();
                                Global.curEmployee = new EmployeeCard();
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Loading database failed. Please check the installation or reinstall the application.", "Loading failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            }
                            // Copied so ProcessCardId can rewrite the card text without altering
                            // strPassword.
                            string strID = strPassword;
                            ProcessCardId(ref strID);
                            DataRow cardInfo = Global.CheckCardId(strID);
                            
                            if (cardInfo != null)
                            {
                                int staffId = Convert.ToInt32(cardInfo["staffID"]);
                                // Rows.Find searches by the table's primary key, so emdatatable
                                // needs one set; here it maps the card's staffID to that
                                // employee's row to read the role.
                                DataRow info = CommonBase.CNN.emdatatable.Rows.Find(staffId);
                                // Reset first so a card whose staff ID has no employee row logs in
                                // with role -1 rather than a role left from an earlier login.
                                CommonBase.CNN.adminRole = -1;
                                if (info != null)
                                {
                                    CommonBase.CNN.adminRole = Convert.ToInt32(info["role"]);
                                }
                                CommonBase.CNN.isLogin = true;
                                CommonBase.CNN.adminID = staffId;
                                return staffId;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("ID not found!");
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("ID not found!");
                        }
                    }
                    else
                    {
                        // If several employees share this password, the first matching row is the
                        // one logged in.
                        int sID = Convert.ToInt32(foundrows[0]["staffID"]);                        
                        CommonBase.CNN.isLogin = true;
                        CommonBase.CNN.adminRole = Convert.ToInt32(foundrows[0]["role"]);
                        CommonBase.CNN.adminID = sID;
                        return sID;
                    }
                }               
            }
        }
        /// <summary>
        /// Shows the form once with no retry; only a role 0 user is logged in, with isLogin,
        /// adminRole 0 and adminID set, and any other role returns -1 leaving CNN as it was.
        /// </summary>
        public static int AdminGetloginrole()
        {
            frmLogin fAdminlogin = new frmLogin();
            fAdminlogin.showLoginForm();
            int WaiterID = -1;
            int role = -1;
            WaiterID = fAdminlogin.WaiterID; role = fAdminlogin.role;
            if (role == 0)
            {
                CommonBase.CNN.isLogin = true;
                CommonBase.CNN.adminRole = 0;                
                CommonBase.CNN.adminID = WaiterID;
                return WaiterID;
            }
            return -1;
        }

        /// <summary>
        /// Shows the form once and hands back whatever role it reports, without changing any shared
        /// login state.
        /// </summary>
        public static int Getloginrole()
        {
            frmLogin fAdminlogin = new frmLogin();
            fAdminlogin.showLoginForm();
            int WaiterID = -1; int role = -1;
            WaiterID = fAdminlogin.WaiterID; role = fAdminlogin.role;
            return role;

        }
        /// <summary>
        /// Returns the staff ID for an accepted cashier login, or -1. Accepted are role 3 or 7,
        /// role 0 with staff ID 0, role 0 with a positive ID when blnManagerCanLoginAsCashier is
        /// on, or any positive ID when IsWaiterTempCashier is on; role 1 with ID 12 passes only
        /// under the last rule.
        /// </summary>
        public static int CashierGetloginID()
        {
            frmLogin fAdminlogin = new frmLogin();
            fAdminlogin.showLoginForm();
            int WaiterID = -1; int role = -1;
            WaiterID = fAdminlogin.WaiterID; role = fAdminlogin.role;
            // The non-short-circuit | evaluates every term, which here only reads values, so the
            // result is the same as with ||.
            if (
                (role == 3) | (role == 7) |
                ((role == 0) && (WaiterID == 0)) |
                ((role == 0) && (WaiterID > 0) && GlobalConstants.blnManagerCanLoginAsCashier) |
                ((WaiterID > 0) && CommonBase.CNN.IsWaiterTempCashier)
                )
            {
                return WaiterID;
            }
            else
            {
                return -1;
            }
        }
       
        /// <summary>
        /// Returns whether this person may take the payment and hands the form's role and staff ID
        /// back through the refs whatever the outcome; CurrentCashierID is set on every true
        /// result.
        /// </summary>
        public static bool CashierGetloginID(ref int vRole,ref int vStaffid, bool vCashChecked)
        {
            frmLogin fAdminlogin = new frmLogin();
            fAdminlogin.showLoginForm();
            vStaffid = fAdminlogin.WaiterID;
            vRole = fAdminlogin.role;
            // With BossPasswordForCashPay on and a cash payment, only role 0 with staff ID 0 or
            // role 3 get past here; role 7, for example, is refused although the rule below would
            // accept it.
            if (CommonBase.CNN.BossPasswordForCashPay)
            {
                if (vCashChecked)
                {
                    if (!((vRole == 0) && (vStaffid == 0)) && vRole != 3)
                    {
                        return false;
                    }

                }
            }
            // Same rule as the int-returning overload without the temporary-cashier term, which
            // the role 1 branches below handle instead.
            if ((vRole == 3) | (vRole == 7) | ((vRole == 0) && (vStaffid == 0)) | ((vRole == 0) && (vStaffid > 0) && (GlobalConstants.blnManagerCanLoginAsCashier)))
            {
                CommonBase.GlobalConstants.CurrentCashierID = vStaffid;
                return true;

            }
            else if (vRole == 1 && !vCashChecked)
            {
                // Role 1 may take any non-cash payment with no further check.
                CommonBase.GlobalConstants.CurrentCashierID = vStaffid;
                return true;
            }
            else if (CommonBase.CNN.IsWaiterTempCashier && vRole == 1)
            {
                // Role 1 on a cash payment gets here only when IsWaiterTempCashier is on; with
                // MustCheckInToPay the card table row must also mark the person as checked in.
                if (CommonBase.CNN.MustCheckInToPay)
                {
                    IDbConnection con = null;
                    // The connection is opened before the validity check so that both branches
                    // close it.
                    con = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                    if (Global.isDataBaseValid())
                    {
                        Global.LoadEmployeesData();
                        con.Close();
                        // staffID is an int, so it goes into the filter without quotes.
                        DataRow[] empLoginInfo = Global.cardTable.Select("staffID = " + vStaffid);
                        if (empLoginInfo != null && empLoginInfo.Length != 0)
                        {
                            CommonBase.GlobalConstants.CurrentCashierID = vStaffid;
                            // CurrentCashierID is set before ischeckedin is read, so it changes
                            // even when this returns false.
                            return Convert.ToBoolean(empLoginInfo[0]["ischeckedin"]);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        con.Close();
                        System.Windows.Forms.MessageBox.Show("Loading database failed. Please check the installation or reinstall the application.", "Loading failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
                else
                {
                    CommonBase.GlobalConstants.CurrentCashierID = vStaffid;
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same rule as the parameterless CashierGetloginID plus role 1 and without the
        /// temporary-cashier term: role 1 with ID 12 returns 12 here.
        /// </summary>
        public static int CashierGetloginIDCredit()
        {
            frmLogin fAdminlogin = new frmLogin();
            fAdminlogin.showLoginForm();
            int WaiterID = -1; int role = -1;
            WaiterID = fAdminlogin.WaiterID; role = fAdminlogin.role;
            if (
                (role == 3) | (role == 1) | (role == 7) |
                ((role == 0) && (WaiterID == 0)) |
            ((role == 0) && (WaiterID > 0) && GlobalConstants.blnManagerCanLoginAsCashier)
                )
            {
                return WaiterID;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Same rule as CashierGetloginIDCredit without role 1; the form's role is written to the
        /// caller's variable even when -1 is returned.
        /// </summary>
        public static int CashierGetloginID(ref int role)
        {
            frmLogin fAdminlogin = new frmLogin();
            fAdminlogin.showLoginForm();
            int WaiterID = -1;
            WaiterID = fAdminlogin.WaiterID; role = fAdminlogin.role;
            if (
                (role == 3) | (role == 7) |
                ((role == 0) && (WaiterID == 0)) |
                ((role == 0) && (WaiterID > 0) && GlobalConstants.blnManagerCanLoginAsCashier)
                )
            {
                return WaiterID;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Takes the card number out of raw reader input by splitting on '%', '?' and ';' and
        /// keeping the leading piece: "%123?" splits into "", "123", "" and yields "123", and "123"
        /// stays "123".
        /// </summary>
        public static void ProcessCardId(ref string strID)
        {
            string strTemp = "%?;";
            //processing RawInput
            string[] strList = strID.Split(strTemp.ToCharArray());
            //split
            
            if (strList[0] == "")
            {
                // A leading delimiter leaves an empty first piece, so the second is used; "%"
                // alone yields an empty string. AdminGetlogin never passes an empty string here
                // because it returns earlier on that.
                strID = strList[1];
            }
            else 
            {
                strID = strList[0];
            }
            strID = strID.Replace("%", "");
            strID = strID.Replace("?","");
        }
	}
}
