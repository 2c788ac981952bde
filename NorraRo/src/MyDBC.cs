/*
 * Four DbClass subclasses fill the base constructors from CNN values: MyDBC and MyLog open MySQL
 * connections using CNN.DBname and CNN.LogDBname, while MyDBLite and MyDBConfig open SQLite files,
 * each constructor connecting immediately.
 */
using LanriRo;

namespace NorraRo
{
    /// 数据访问类:DBC
    public class MyDBC:DbClass
    {
        public MyDBC(): 
            base(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.DBname, CNN.ServerCode)
        {

        }
    }

    public class MyLog : DbClass
    {
        public MyLog() :
            base(CNN.ServerName, CNN.UserName, CNN.UserPass, CNN.LogDBname, CNN.ServerCode)
        {
        }
    }

    public class MyDBLite : DbClass
    {
        public MyDBLite() :
            base(CNN.DBLite)
        {

        }
    }

    public class MyDBConfig : DbClass
    {
        public MyDBConfig() :
            base(CNN.DBConfig)
        {

        }
    }
}
