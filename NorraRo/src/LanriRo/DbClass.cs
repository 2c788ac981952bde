/*
 * Wraps MySQL and SQLite access in one class: the constructor used picks the backend, stores the
 * connection settings and opens a connection into the public Mysqlconn or Sqliteconn field through
 * connect. Almost every data method exists twice, once taking a MySqlConnection and once a
 * SQLiteConnection, and the caller passes the connection in each time. Outcomes are reported
 * through shared fields rather than return values: status goes true or false, ErrMess is cleared
 * or set to the provider message followed by the SQL in brackets, and table-producing methods also
 * store their table in resultDT. Most methods catch only their provider's exception type, so
 * callers check status after each call.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using NorraRo;

namespace LanriRo
{
    public class DbClass
    {
        #region 成员变量

        // Mysql 全局连接
        public MySqlConnection Mysqlconn = null;

        // SQLite 全局连接
        public SQLiteConnection Sqliteconn = null;

        # region Mysql

        // 主机
        private string host = "localhost";

        // 用户名
        private string user = null;

        // 密码
        private string pass = null;

        // 数据库名
        private string database = null;

        // 编码集
        private string code = "utf8";

        # endregion Mysql

        # region SQlite

        // 连接及操作状态
        public Boolean status = false;

# endregion SQlite

        // 结果数据集
        public DataTable resultDT = null;

        // 错误信息
        public string ErrMess = "";

        // 数据库切换标识符 : 1=Mysql / 2 =Sqlite
        private int dbclassid = 1;

        #endregion 成员变量

        #region 构造函数

        /**
         *@function   构造函数
         *@date       2012-3-26
         *@param      host -> 地址 , user -> 用户名 , pass -> 密码 , database -> 数据库名 , code -> 数据库字符集
         *@return     void
         */
        public DbClass(string host, string user, string pass, string database, string code)
        {
            // Settings are only stored here; nothing is opened until connect runs at the end of
            // the constructor, which reads every field assigned in between.
            this.host = host;

            // Only an empty string falls back to "localhost"; a null host is kept and produces
            // "server=;" in the connection string.
            if (host == "")
                this.host = "localhost";

            this.user = user;
            this.pass = pass;
            this.database = database;
            this.code = code;
            this.dbclassid = 1;
            // connect never throws on a failed open, so a constructed instance may hold an
            // unopened connection; check status or ErrMess right after construction.
            this.connect();
        }

        /**
         * @function   构造函数
         * @date       2012-3-26
         * @param       pass -> 密码 , database -> Sqlite的数据库文件位置(相对路径)
         * @return     void
         */
        public DbClass(string pass, string database)
        {
            // SQLite constructor with a password; dbclassid 2 sends connect down the SQLite
            // branch.
            this.pass = pass;
            this.database = database;
            this.dbclassid = 2;
            this.connect();
        }

        /**
         * @function    构造函数
         * @date        2012-3-26
         * @param       database -> Sqlite的数据库文件位置(相对路径)
         * @return      void
         */
        public DbClass(string database)
        {
            // pass is set to "" so that connect leaves the builder's Password unset and the file
            // is opened without a password.
            this.pass = "";
            this.database = database;
            this.dbclassid = 2;
            this.connect();
        }
        #endregion 构造函数

        #region 访问器

        /// <summary>
        /// Returns whatever table the last successful fill or update stored, or null if none has
        /// succeeded yet.
        /// </summary>
        public DataTable getDT()
        {
            return this.resultDT;
        }

        /// <summary>
        /// Overwrites resultDT directly; later fills replace it again.
        /// </summary>
        public void setDT(DataTable value)
        {
            this.resultDT = value;
        }

        public MySqlConnection getMysqlconn()
        {
            return this.Mysqlconn;
        }

        public SQLiteConnection getSqliteconn()
        {
            return this.Sqliteconn;
        }

        #endregion 访问器

        #region 连接方法

        // 连接
        private void connect()
        {
            // dbclassid is only ever 1 (MySQL) or 2 (SQLite), set by the constructors before this
            // call.
            switch (dbclassid)
            {
                case 1:
                    this.Mysqlconn = new MySqlConnection();
                    // Values are joined in as given; for example host "db1", user "u", pass "p",
                    // database "d", code "utf8" gives "server=db1;user id=u; password=p;
                    // database=d;charset=utf8; pooling=false". With pooling off, each instance
                    // opens its own physical connection instead of reusing one from the provider's
                    // pool.
                    this.Mysqlconn.ConnectionString = "server=" + host
                                                      + ";user id=" + user
                                                      + "; password=" + pass
                                                      + "; database=" + database
                                                      + ";charset=" + code
                                                      + "; pooling=false";
                    // The bare catch swallows every exception type from Open, so a bad host, bad
                    // credentials or a missing database all end in the same fixed message.
                    try
                    {
                        this.Mysqlconn.Open();
                        this.status = true;
                        this.ErrMess = "";
                    }
                    catch
                    {
                        this.status = false;
                        this.ErrMess = "无法连 Mysql 接服务器";
                        GlobalFunctions.TestLog(this.ErrMess);
                    }
                    break;

                case 2:
                    this.Sqliteconn = new SQLiteConnection();
                    // The builder formats the data source path and password into valid SQLite
                    // connection-string syntax.
                    SQLiteConnectionStringBuilder connectionBuilder = new SQLiteConnectionStringBuilder();

                    connectionBuilder.DataSource = database;

                    // An empty password means no Password key at all, which the one-argument
                    // constructor relies on.
                    if (pass != "")
                    {
                        connectionBuilder.Password = pass;
                    }

                    this.Sqliteconn.ConnectionString = connectionBuilder.ToString();
                    try
                    {
                        this.Sqliteconn.Open();
                        this.status = true;
                        this.ErrMess = "";
                    }
                    catch
                    {
                        this.status = false;
                        this.ErrMess = "无法连接 Sqlite 数据库";
                        GlobalFunctions.TestLog(this.ErrMess);
                    }
                    break;
            }
        }

        #endregion 连接方法

        # region SQLiteTransaction

        /**
         * @function    数据库查询
         * @date        2016-11-25
         * @param       conn -> 数据库连接 , strSql -> sql 语句 , trans -> 自己开启事务
         * @return      void
         */
        public void TableFill(MySqlConnection conn, string strSql, ref DataTable mydatatable, IDbTransaction trans)
        {
            // The caller's variable is replaced by a fresh table before the query runs, so after a
            // failed query the caller holds an empty table while resultDT keeps its previous
            // value.
            mydatatable = new DataTable();
            MySqlDataAdapter myadapter = new MySqlDataAdapter();
            // Casting a null IDbTransaction yields null without error; a transaction from another
            // provider throws InvalidCastException here, outside the try.
            MySqlTransaction mytrans = (MySqlTransaction)trans;
            try
            {
                myadapter.SelectCommand = new MySqlCommand(strSql, conn);
                if (trans != null)
                {
                    // Attaching the transaction lets the select run inside the caller's open
                    // transaction and see its uncommitted changes.
                    myadapter.SelectCommand.Transaction = mytrans;
                }
                // Fill leaves an already open connection open, so conn stays usable for the next
                // call.
                myadapter.Fill(mydatatable);
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (MySqlException ex)
            {
                status = false;
                // Only MySqlException is caught; any other exception propagates and leaves status
                // and ErrMess unchanged.
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }

        public void TableFill(SQLiteConnection conn, string strSql, ref DataTable mydatatable, IDbTransaction trans)
        {
            // Same flow as the MySQL overload; here the command and cast sit outside the try, so
            // their exceptions propagate.
            mydatatable = new DataTable();
            SQLiteCommand m_Command = new SQLiteCommand(strSql, conn);
            SQLiteTransaction mytrans = (SQLiteTransaction)trans;
            if (trans != null)
            {
                m_Command.Transaction = mytrans;
            }
            try
            {
                SQLiteDataAdapter m_Adapter = new SQLiteDataAdapter(m_Command);
                m_Adapter.Fill(mydatatable);
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (SQLiteException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }
         # endregion SQLiteTransaction

        #region 查询操作方法

        /**
         * @function    数据库查询
         * @date        2012-3-26
         * @param       conn -> 数据库连接 , strSql -> sql 语句
         * @return      void
         */
        public void TableFill(MySqlConnection conn, string strSql, ref DataTable mydatatable)
        {
            // Untransacted query: the caller's table is replaced first, filled on success, and
            // left empty on failure.
            mydatatable = new DataTable();
            MySqlDataAdapter myadapter = new MySqlDataAdapter();

            try
            {
                myadapter.SelectCommand = new MySqlCommand(strSql, conn);
                myadapter.Fill(mydatatable);
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (MySqlException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }

        public void TableFill(SQLiteConnection conn, string strSql, ref DataTable mydatatable)
        {
            // Same as the MySQL overload; the SQLite command is created outside the try.
            mydatatable = new DataTable();
            SQLiteCommand m_Command = new SQLiteCommand(strSql, conn);
            try
            {
                SQLiteDataAdapter m_Adapter = new SQLiteDataAdapter(m_Command);
                m_Adapter.Fill(mydatatable);
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (SQLiteException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }
        //update a datatable
        public void updatedbfill(MySqlConnection conn, string strSql, DataTable mydatatable)
        {
            // The command builder attached to the adapter generates the write statements from
            // SelectCommand's schema, so strSql must select from a single table and include its
            // primary key or a unique column.
            MySqlDataAdapter myadapter = new MySqlDataAdapter();
            MySqlCommandBuilder cmd = new MySqlCommandBuilder(myadapter);
            try
            {
                myadapter.SelectCommand = new MySqlCommand(strSql, conn);
                MySqlCommandBuilder cmdBuilder = new MySqlCommandBuilder(myadapter);
                myadapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
                // Update sends only rows whose RowState is Added, Modified or Deleted; unchanged
                // rows produce no statement.
                myadapter.Update(mydatatable);
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (MySqlException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }
        //update a datatable
        public void dbfill(MySqlConnection conn, string strSql, DataTable mydatatable)
        {
            // Pushes pending row changes in mydatatable to the table selected by strSql, using
            // builder-generated INSERT, UPDATE and DELETE commands.
            MySqlDataAdapter myadapter = new MySqlDataAdapter();
            MySqlCommandBuilder cmd = new MySqlCommandBuilder(myadapter);
            try
            {
                myadapter.SelectCommand = new MySqlCommand(strSql, conn);
                myadapter.Update(mydatatable);

                // Marks every row Unchanged after a successful update so a repeated call does not
                // send the same changes again.
                mydatatable.AcceptChanges();
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (MySqlException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }
        /// <summary>
        /// Every row of mydatatable is inserted, whatever its RowState: the current rows are loaded
        /// into curDS and each source row is copied in as a new Added row.
        /// </summary>
        public void dbfill2(MySqlConnection conn, string strSql, DataTable mydatatable, string tbName)
        {
            MySqlDataAdapter myadapter = new MySqlDataAdapter();
            MySqlCommandBuilder cmd = new MySqlCommandBuilder(myadapter);
            try
            {
                myadapter.SelectCommand = new MySqlCommand(strSql, conn);

                DataSet curDS = new DataSet();
                // Fill loads every row strSql returns, giving the builder its schema; these loaded
                // rows are Unchanged and are not written back.
                myadapter.Fill(curDS, tbName);
                //insert,replace like more than one db done at one time,especially in the case of one table contains another.

                //use row assignment to repair dataset
                for (int i = 0; i < mydatatable.Rows.Count; i++)
                {
                    DataRow curDr = curDS.Tables[0].NewRow();
                    // ItemArray copies values by position, so mydatatable's columns must match
                    // strSql's columns in count and order; a longer ItemArray throws outside the
                    // MySqlException catch. For example, 3 rows in mydatatable produce 3 INSERT
                    // statements.
                    curDr.ItemArray = mydatatable.Rows[i].ItemArray;
                    curDS.Tables[0].Rows.Add(curDr);
                }
                myadapter.Update(curDS, tbName);
                // Only the caller's table is marked Unchanged; curDS is discarded.
                mydatatable.AcceptChanges();
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (MySqlException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }
        /// <summary>
        /// Writes mydatatable's pending changes directly; unlike most methods, success leaves the
        /// affected-row count in ErrMess rather than "".
        /// </summary>
        public void dbfillb(SQLiteConnection conn, string strSql, DataTable mydatatable)
        {
            SQLiteDataAdapter myadapter = new SQLiteDataAdapter();
            SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(myadapter);
            DataTable datatable = mydatatable;
            try
            {
                myadapter.SelectCommand = new SQLiteCommand(strSql, conn);
                int i = myadapter.Update(datatable);
                datatable.AcceptChanges();
                resultDT = datatable;
                status = true;
                // For example, 2 modified rows give ErrMess "2", so callers must judge success by
                // status, not by an empty ErrMess.
                this.ErrMess = i.ToString();
            }
            catch (SQLiteException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }
        // Log Info Update
        public void dbfill(SQLiteConnection conn, string strSql, DataTable mydatatable)
        {
            // The transaction opens before any work; it is committed only when Update succeeds
            // inside the try.
            SQLiteTransaction myTrans;
            myTrans = conn.BeginTransaction();

            // Select DataTable
            SQLiteCommand m_Command = new SQLiteCommand(strSql, conn);
            // set Adapter
            SQLiteDataAdapter m_Adapter = new SQLiteDataAdapter(m_Command);

            SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(m_Adapter);

            DataSet m_ds = new DataSet();
            // Fill preDataTable
            m_Adapter.Fill(m_ds);
            DataTable cloneTable = m_ds.Tables[0];

            DataColumnCollection columns = mydatatable.Columns;

            for (int i = 0; i < mydatatable.Rows.Count; i++)
            {
                DataRow tempRow = cloneTable.NewRow();
                for (int j = 0; j < columns.Count; j++)
                {
                    // Values are copied by column name, so the order of columns may differ; a
                    // column of mydatatable missing from the selected table throws
                    // ArgumentException, and selected columns missing from mydatatable keep their
                    // defaults.
                    tempRow[columns[j].ColumnName] = mydatatable.Rows[i][columns[j].ColumnName];
                }
                // Each copied row is Added, so Update issues one INSERT per row of mydatatable.
                cloneTable.Rows.Add(tempRow);
            }

            try
            {
                m_Adapter.SelectCommand = new SQLiteCommand(strSql, conn);
                // i is the number of rows written; as in dbfillb it ends up in ErrMess on success,
                // for example "3".
                int i = m_Adapter.Update(m_ds);
                myTrans.Commit();
                m_ds.AcceptChanges();
                // resultDT receives the combined table: the rows loaded by the select plus the
                // newly inserted ones.
                resultDT = cloneTable;
                status = true;
                this.ErrMess = i.ToString();
            }
            catch (SQLiteException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }

        /// <summary>
        /// SQLite twin of the MySQL dbfill2: loads strSql's rows, appends every row of mydatatable
        /// by position, and inserts them.
        /// </summary>
        public void dbfill2(SQLiteConnection conn, string strSql, DataTable mydatatable, string tbName)
        {
            SQLiteDataAdapter myadapter = new SQLiteDataAdapter();
            SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(myadapter);
            try
            {
                myadapter.SelectCommand = new SQLiteCommand(strSql, conn);

                DataSet curDS = new DataSet();
                myadapter.Fill(curDS, tbName);
                //insert,replace like more than one db done at one time,especially in the case of one table contains another.
                
                //use row assignment to repair dataset
                for (int i = 0; i < mydatatable.Rows.Count; i++)
                {
                   DataRow curDr = curDS.Tables[0].NewRow();
                    curDr.ItemArray = mydatatable.Rows[i].ItemArray;
                    curDS.Tables[0].Rows.Add(curDr);
                }
                myadapter.Update(curDS, tbName);
                mydatatable.AcceptChanges();
                resultDT = mydatatable;
                status = true;
                this.ErrMess = "";
            }
            catch (SQLiteException ex)
            {
                status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }
        /**
         * @function    数据库查询
         * @date        2012-3-26
         * @param       conn -> 数据库连接 , strsql -> sql 语句
         * @return      void
         */
        public void readfill(MySqlConnection conn, ref double myReader, string strSql)
        {
            MySqlCommand cmd = new MySqlCommand(strSql, conn);
            if (cmd.ExecuteScalar() == DBNull.Value) { myReader = 0; }
            else { myReader = Convert.ToDouble(cmd.ExecuteScalar()); }
        }

        /// <summary>
        /// Same double execution and 0 fallback as the MySQL overload.
        /// </summary>
        public void readfill(SQLiteConnection conn, ref double myReader, string strSql)
        {
            SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
            if (cmd.ExecuteScalar() == DBNull.Value) { myReader = 0; }
            else { myReader = Convert.ToDouble(cmd.ExecuteScalar()); }
        }

        /// <summary>
        /// Integer variant; Convert.ToInt32 rounds a fractional result, for example 2.5 to 2 and
        /// 3.5 to 4, and throws OverflowException beyond the int range.
        /// </summary>
        public void readfill(MySqlConnection conn, ref int myReader, string strSql)
        {
            MySqlCommand cmd = new MySqlCommand(strSql, conn);
            if (cmd.ExecuteScalar() == DBNull.Value) { myReader = 0; }
            else { myReader = Convert.ToInt32(cmd.ExecuteScalar()); }
        }

        public void readfill(SQLiteConnection conn, ref int myReader, string strSql)
        {
            SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
            if (cmd.ExecuteScalar() == DBNull.Value) { myReader = 0; }
            else { myReader = Convert.ToInt32(cmd.ExecuteScalar()); }
        }

        /// <summary>
        /// A SQL NULL or an empty result both give string.Empty, because Convert.ToString of null
        /// returns an empty string.
        /// </summary>
        public void readfill(MySqlConnection conn, ref string myReader, string strSql)
        {
            MySqlCommand cmd = new MySqlCommand(strSql, conn);
            if (cmd.ExecuteScalar() == DBNull.Value) { myReader = string.Empty; }
            else { myReader = Convert.ToString(cmd.ExecuteScalar()); }
        }

        public void readfill(SQLiteConnection conn, ref string myReader, string strSql)
        {
            SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
            if (cmd.ExecuteScalar() == DBNull.Value) { myReader = string.Empty; }
            else { myReader = Convert.ToString(cmd.ExecuteScalar()); }
        }

        #endregion 查询操作方法

        #region 增删改的方法

        // 更新

        public int UpdateDB(MySqlConnection conn, string strSql, IDbTransaction trans = null)
        {
            // status and ErrMess are set before executing and overwritten only in the catch; 0 is
            // returned both on error and when no rows matched, so status tells the two apart.
            MySqlCommand cmd = new MySqlCommand(strSql, conn);
            MySqlTransaction mytrans = (MySqlTransaction)trans;
            if (trans != null)
            {
                cmd.Transaction = mytrans;
            }
            try
            {
                this.status = true;
                this.ErrMess = "";
                return cmd.ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
                return 0;
            }
        }

        public int UpdateDB(SQLiteConnection conn, string strSql, IDbTransaction trans = null)
        {
            // SQLite version; unlike the MySQL overload, its catch does not call
            // GlobalFunctions.TestLog.
            SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
            SQLiteTransaction mytrans = (SQLiteTransaction)trans;
            if (trans != null)
            {
                cmd.Transaction = mytrans;
            }
            if (trans != null)
            {
                cmd.Transaction = (SQLiteTransaction)trans;
            }
            try
            {
                this.status = true;
                this.ErrMess = "";
                return cmd.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                return 0;
            }
        }

        // 增加

        public int InsertDB(MySqlConnection conn, string strSql, IDbTransaction trans = null)
        {
            // The appended select returns the auto-increment id of the row just inserted in the
            // same session, so the method returns that id (for example 42) or -1 on a
            // MySqlException.
            strSql = strSql + "; select LAST_INSERT_ID()";
            MySqlCommand cmd = new MySqlCommand(strSql, conn);
            MySqlTransaction mytrans = (MySqlTransaction)trans;
            if (trans != null)
            {
                cmd.Transaction = mytrans;
            }
            try
            {
                this.status = true;
                this.ErrMess = "";
                // An id above int.MaxValue makes Convert.ToInt32 throw OverflowException, which
                // the catch does not handle.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (MySqlException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
                return -1;
            }
        }

        public int InsertDB(SQLiteConnection conn, string strSql, IDbTransaction trans = null)
        {
            // last_insert_rowid gives the rowid assigned by the insert on this connection; -1
            // signals a SQLiteException.
            strSql = strSql + "; select last_insert_rowid()";
            SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
            SQLiteTransaction mytrans = (SQLiteTransaction)trans;
            if (trans != null)
            {
                cmd.Transaction = mytrans;
            }
            try
            {
                this.status = true;
                this.ErrMess = "";
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (SQLiteException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
                return -1;
            }
        }

        // 修改

        public int UpdateDBNew(MySqlConnection conn, string strSql)
        {
            // Same as UpdateDB without a transaction: affected-row count, or 0 with status false
            // on failure.
            MySqlCommand cmd = new MySqlCommand(strSql, conn);
            try
            {
                this.status = true;
                this.ErrMess = "";
                return cmd.ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
                return 0;
            }
        }

        public int UpdateDBNew(SQLiteConnection conn, string strSql)
        {
            // The SQLite catch records ErrMess but does not call GlobalFunctions.TestLog.
            SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
            try
            {
                this.status = true;
                this.ErrMess = "";
                return cmd.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                return 0;
            }
        }

        #endregion 增删改方法

        #region 数据库结构信息

        public void GetStructionInfo(MySqlConnection conn, string strSql, ArrayList mylist)
        {
            // The list is cleared first, so on failure it is empty or holds only the rows read
            // before the error.
            mylist.Clear();
            MySqlCommand cmd = new MySqlCommand(strSql, conn);
            MySqlDataReader myReader = null;
            try
            {
                myReader = cmd.ExecuteReader();
                while (myReader.Read())
                {
                    // Only the first column of each row is collected, as a string.
                    mylist.Add(myReader.GetString(0));
                }

                if (myReader != null)
                {
                    // If Read throws, the reader is closed in the finally block instead.
                    myReader.Close();
                }

                this.status = true;
                this.ErrMess = "";
            }
            catch (MySqlException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
            finally
            {
                // The reader must be closed before conn can run another command; closing an
                // already closed reader has no effect.
                if (myReader != null)
                {
                    myReader.Close();
                }
            }
        }

        public void GetStructionInfo(SQLiteConnection conn, string strSql, ArrayList mylist)
        {
            // SQLite twin; its catch does not call GlobalFunctions.TestLog.
            mylist.Clear();
            SQLiteCommand m_Command = new SQLiteCommand(strSql, conn);
            SQLiteDataReader myReader = null;
            try
            {
                myReader = m_Command.ExecuteReader();
                while (myReader.Read())
                {
                    mylist.Add(myReader.GetString(0));
                }

                if (myReader != null)
                {
                    myReader.Close();
                }

                this.status = true;
                this.ErrMess = "";
            }
            catch (SQLiteException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                }
            }
        }

        #endregion 数据库结构信息

        #region 其他方法

        /**
         * @function    获取当前服务器时间
         * @date        2012-3-30
         * @param       conn -> 数据库连接
         * @return      DateTime
         */
        public DateTime GetServerDateTime(MySqlConnection conn)
        {
            // now() returns the database server's clock, not the local machine's.
            MySqlCommand cmd = new MySqlCommand("select now();", conn);
            try
            {
                string strdatetime = cmd.ExecuteScalar().ToString();
                // The value goes through ToString and DateTime.Parse with the current culture; a
                // FormatException here is not caught.
                DateTime datetimetemp = DateTime.Parse(strdatetime);
                this.status = true;
                this.ErrMess = "";
                return datetimetemp;
            }
            catch (MySqlException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message;
                GlobalFunctions.TestLog(this.ErrMess);
                // On a MySqlException the local clock is returned instead, so check status to know
                // which time you got.
                return DateTime.Now;
            }
        }

        /**
         * @function    获取当前服务器时间
         * @date        2012-3-30
         * @param       conn -> 数据库连接
         * @return      DateTime
         */
        public DateTime GetServerDateTime(SQLiteConnection conn)
        {
            // No query is run; the SQLite overload always returns the local machine time and
            // reports success.
            this.status = true;
            this.ErrMess = "";
            return DateTime.Now;
        }

        /**
         * @function    设置结果集
         * @date        2012-3-30
         * @param       conn -> 数据库连接  , strSql -> sql 语句 , mydataset -> 输出的结果集
         * @return      void
         */
        public void SetFill(MySqlConnection conn, string strSql, ref DataSet mydataset)
        {
            // Fill adds one table per result set, so "select a; select b" gives Tables[0] and
            // Tables[1]; resultDT is not touched.
            mydataset = new DataSet();
            MySqlDataAdapter myadapter = new MySqlDataAdapter();
            try
            {
                myadapter.SelectCommand = new MySqlCommand(strSql, conn);
                myadapter.Fill(mydataset);
                this.status = true;
                this.ErrMess = "";
            }
            catch (MySqlException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }

        // SQLite

        public void SetFill(SQLiteConnection conn, string strSql, ref DataSet mydataset)
        {
            // Same as the MySQL overload; on failure the caller holds an empty DataSet.
            mydataset = new DataSet();
            SQLiteDataAdapter m_adapter = new SQLiteDataAdapter();
            try
            {
                m_adapter.SelectCommand = new SQLiteCommand(strSql, conn);
                m_adapter.Fill(mydataset);
                this.status = true;
                this.ErrMess = "";
            }
            catch (SQLiteException ex)
            {
                this.status = false;
                this.ErrMess = ex.Message + "[" + strSql + "]";
                GlobalFunctions.TestLog(this.ErrMess);
            }
        }

        /**
         * @function    数据库查询，转换为DataTable
         * @date        2012-5-2
         * @param       conn -> 数据库连接  , strSql -> sql 语句 
         * @return      DataTable
         */
        public DataTable getDataTable(MySqlConnection conn, string strSql)
        {
            // The initial table is discarded because TableFill assigns a new one; the result is
            // never null, and on failure it is an empty table.
            DataTable dt = new DataTable();
            this.TableFill(conn, strSql, ref dt);
            return dt;
        }

        /**
         * @function    数据库查询，转换为DataTable
         * @date        2012-5-2
         * @param       conn -> 数据库连接  , strSql -> sql 语句 
         * @return      DataTable
         */
        public DataTable getDataTable(SQLiteConnection conn, string strSql)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            this.TableFill(conn, strSql, ref dt);
            return dt;
        }

        /*
         * @function    查询数据表中max(Field)
         * @date        2012-5-31
         * @param       conn -> 数据库连接  , sKeyField -> Field , sTableName -> Table
         * @return      int
         */
        public int GetMaxID(MySqlConnection conn, string sKeyField, string sTableName)
        {
            // Identifiers are wrapped in backticks with embedded backticks doubled, and null
            // becomes "". For example field "id" and table "user" give "select ifnull(max(`id`),0)
            // as MaxID from `user`"; an empty table or a failed query returns 0.
            DataTable readerList = getDataTable(conn, "select ifnull(max(`" + (sKeyField ?? "").Replace("`", "``") + "`),0) as MaxID from `" + (sTableName ?? "").Replace("`", "``") + "`");
            if (readerList != null && readerList.Rows.Count > 0)
            {
                return Convert.ToInt32(readerList.Rows[0][0].ToString());
            }
            return 0;
        }

        /*
         * @function    查询数据表中max(Field)
         * @date        2012-5-31
         * @param       conn -> 数据库连接  , sKeyField -> Field , sTableName -> Table
         * @return      int
         */
        public int GetMaxID(SQLiteConnection conn, string sKeyField, string sTableName)
        {
            // SQLite quoting uses brackets with embedded "]" doubled; ifnull turns an empty
            // table's NULL max into 0.
            DataTable readerList = getDataTable(conn, "select ifnull(max([" + (sKeyField ?? "").Replace("]", "]]") + "]),0) as MaxID from [" + (sTableName ?? "").Replace("]", "]]") + "]");
            if (readerList != null && readerList.Rows.Count > 0)
            {
                return Convert.ToInt32(readerList.Rows[0][0].ToString());
            }
            return 0;
        }

        /*
         * @function    查询数据表中Get Single
         * @date        2016-9-29
         * @param       sSQL
         * @return      Object
         */
        public object GetSingle(MySqlConnection conn, string sSQL)
        {
            // Returns the first cell of the first row, null when there are no rows or the query
            // failed, and DBNull.Value when that cell is SQL NULL.
            DataTable readerList = getDataTable(conn, sSQL);
            if (readerList != null && readerList.Rows.Count > 0)
            {
                return readerList.Rows[0][0];
            }
            return null;
        }

        /*
         * @function    查询数据表中Get Single
         * @date        2016-9-29
         * @param       sSQL
         * @return      Object
         */
        public object GetSingle(SQLiteConnection conn, string sSQL)
        {
            // Same as the MySQL overload: null means no row, DBNull.Value means a NULL cell.
            DataTable readerList = getDataTable(conn, sSQL);
            if (readerList != null && readerList.Rows.Count > 0)
            {
                return readerList.Rows[0][0];
            }
            return null;
        }
        #endregion 其他方法
    }
}
