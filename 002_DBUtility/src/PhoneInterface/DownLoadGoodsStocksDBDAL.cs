/*
 * Builds a name string stamped with the current local time; the class keeps no state.
 */
using Model;
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
namespace DBUtility.PhoneInterface
{
    public class DownLoadGoodsStocksDBDAL
    {
        public DownLoadGoodsStocksDBDAL()
        {
        }
        public string FnameRandom()
        {
            System.DateTime now = System.DateTime.Now;
            // The name is "fname_" plus the two-digit year through milliseconds, all digits, with
            // no separators.
            return("fname_" + now.ToString("yyMMddHHmmssfff") );
        }
    }
}
