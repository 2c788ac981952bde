namespace NorraRo
{
    /// <summary>
    /// Password gates over frmLogin: the typed password or swiped card is checked against the
    /// employee table, and the role decides: manager (role 0), owner (role 0 with staff ID 0), or
    /// any employee. The cashier gates (CashierGetloginID, ...) are AdminLogin's.
    /// </summary>
    internal class LoginLib : AdminLogin
    {
        /// <summary>
        /// Manager gate. A manager login still in force (CNN.isLogin) passes without asking; callers
        /// clear CNN.isLogin first to force a new prompt.
        /// </summary>
        public static bool SuperLogin()
        {
            return (CNN.isLogin && CNN.adminRole == 0) || DoLogin();
        }

        /// <summary>
        /// Asks for a manager password every time; a manager's password logs that manager in
        /// (CNN.isLogin, adminRole, adminID).
        /// </summary>
        public static bool DoLogin()
        {
            return AdminGetloginrole() != -1;
        }

        /// <summary>
        /// Owner gate, kept like SuperLogin's manager login.
        /// </summary>
        public static bool BossLogin()
        {
            if (CNN.isLogin && CNN.adminRole == 0 && CNN.adminID == 0) return true;
            if (!BossPass()) return false;
            CNN.isLogin = true;
            CNN.adminRole = 0;
            CNN.adminID = 0;
            return true;
        }

        /// <summary>
        /// Asks for the owner's password every time and logs no one in.
        /// </summary>
        public static bool BossPass()
        {
            int[] login = WaiterLogin();
            return login[0] == 0 && login[1] == 0;
        }

        /// <summary>
        /// Any employee: returns { staff ID, role }; -1 in either place means cancelled or unknown.
        /// </summary>
        public static int[] WaiterLogin()
        {
            frmLogin login = new frmLogin();
            login.showLoginForm();
            int[] result = new int[] { login.WaiterID, login.role };
            login.Dispose();
            return result;
        }
    }
}
