/*
 * Builds SQL text against the VirtualDirectory table: deletion runs through Execute, and reads go
 * through SqliteHelper with the PublicClass.IISSQLiteData source.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBUtility;
using ZenraRo.Core.Helper;

namespace ZenraRo.Command
{
    /// <summary>
    /// 虚拟目录
    /// </summary>
    public partial class VirtualDirectoryHelper
    {
        public int DeleteVirtualDirectory(string VirtualName)
        {
            StringBuilder sb = new StringBuilder
            {
                              
            };
            // Doubling each single quote keeps the name inside one SQL string literal; a null name
            // is treated as an empty string.
            sb
                .Append("delete from VirtualDirectory where VirtualName='" + (VirtualName ?? "").Replace("'", "''") + "'");

            object result = Execute(sb.ToString());
            // A null result from Execute maps to -400; any other result is converted to int.
            if (result == null)
            {
                return -400;
            }
            else
            {
                return Convert.ToInt32(result);
            }
        }

        public DataSet GetSQLiteVirtualDirectoryData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            Execute("");
            strSql.Append("select * from VirtualDirectory ");
            // A blank or all-space filter leaves off the where clause, so every row is returned.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            return SqliteHelper.GetSQLiteDataSet(strSql.ToString(), PublicClass.IISSQLiteData);
        }

    }
}
