using System;

namespace BLL.Interface
{
    public partial class TestZT
    {
        /// <summary>The server key (ConnectionKey) the account set is registered under; empty when it is not registered.</summary>
        public string GetConnectionKey(string ztCode)
        {
            System.Data.DataTable dt = Query("select ConnectionKey from Belrator_ZT where ZTCode=@zt", ztCode, null);
            return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : "";
        }
    }
}
