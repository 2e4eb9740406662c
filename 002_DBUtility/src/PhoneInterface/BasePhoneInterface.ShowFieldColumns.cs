/*
 * Reads per-database configuration for a phone interface and turns it into SQL fragments or plain
 * values. Several methods query the ASFORM table by bill type or table id and join each row's
 * ShowExpression to the table alias passed in as astable. Others read a dispatch flag from an
 * nsconfig2 table, call the P_GetLimitTable procedure, and look up SYS_DATAVALUES entries. Each
 * method opens its own connection from DbName, so no state is shared between calls. The shorter
 * GetBillType and IsGetSysDataValues overloads fill in default arguments and pass them on.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 配置文件接口类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 根据单据显示字段ShowField动态取字段和标题
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="astable">表名</param>
        /// <returns>返回拼接好的字段和标题,没有数据返回空字符串</returns>
        public string GetTableColum(string DbName, string astable, string billtype)
        {
            string SQL = @"select * from asform where BillType = @BillType";
            var dt = DBHelperSQL.ExecuteDataTable(DBHelperSQL.GetDbcalvitiaConnString(DbName), SQL, new SqlParameter[] { new SqlParameter("@BillType", billtype) });
            // When no ASFORM row exists for the bill type, the method returns an empty string
            // instead of a partial list.
            if (dt.GetMaxRows() > 0)
            {
                string str = "";
                string aResult = "";
                string strColNames = "";
                // Each row adds one "=expression@title" segment, so the result starts with "=".
                // For example, astable "t" with ShowField "0", ShowExpression "Name" and
                // ShowFieldName "名称" adds "=t.Name@名称".
                for (int i = 0; i < dt.GetMaxRows(); i++)
                {
                    aResult = dt.GetRows(i, "ShowField");
                    strColNames = dt.GetRows(i, "ShowExpression");
                    // Rows with ShowField "1" wrap the column in a CASE expression that turns NULL
                    // or '' into ''. The segment becomes "=case when isnull(t.Name,'') = '' then
                    // '' else t.Name end@名称".
                    if (aResult == "1")
                    {
                        try
                        {
                            string[] IN = new string[] { "case when isnull(", astable, ".", strColNames, ",'') = '' then '' else ", astable, ".", strColNames, " end" };
                            strColNames = string.Concat(IN);
                        }
                        catch (Exception)
                        {
                            // If building the expression throws, the constant 1 is used in place
                            // of the column, so the title is still emitted.
                            strColNames = "1";
                        }
                        string[] strMenuList = new string[] { str, "=", strColNames, "@", dt.GetRows(i, "ShowFieldName") };
                        str = string.Concat(strMenuList);
                    }
                    else
                    {
                        string[] strList = new string[] { str, "=", astable, ".", strColNames, "@", dt.GetRows(i, "ShowFieldName") };
                        str = string.Concat(strList);
                    }
                }
                return str;
            }
            return "";
        }
        /// <summary>
        /// 配置取经度的表
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <param name="astable">表名</param>
        /// <returns></returns>
        public string GetZENMEFENLatitudeTableColum(string DbName, string astable)
        {
            string strLatitudeColum = "";
            // Only the first matching row is read, and print-template bill types are excluded. The
            // result is "table.column", or "" when there is no row or IsHaveData rejects the
            // expression.
            string SQL = @"select SHOWEXPRESSION from ASFORM where TABLEID=@TABLEID and SHOWFIELDNAME ='经度' and BILLTYPE <> '打印模板'";
            var dt = DBHelperSQL.ExecuteDataTable(DBHelperSQL.GetDbcalvitiaConnString(DbName), SQL, new SqlParameter[] { new SqlParameter("@TABLEID", astable) });

            if (dt.GetMaxRows() > 0)
            {
                string checkLatitudeColum=dt.GetRows(0, "SHOWEXPRESSION");
                if (checkLatitudeColum.IsHaveData())
                {
                    strLatitudeColum = astable + "." + checkLatitudeColum;
                }
            }

            return strLatitudeColum;
        }
        /// <summary>
        /// 配置取得地址表
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <param name="astable">表名</param>
        /// <returns></returns>
        public string GetZENMEFENAddressTableColum(string DbName, string astable)
        {
            string strLatitudeColum = "";
            // This has the same shape as the latitude lookup but matches the '地址' title.
            string SQL = "select SHOWEXPRESSION from ASFORM where TABLEID=@TABLEID and SHOWFIELDNAME ='地址' and BILLTYPE <> '打印模板'";
            var dt = DBHelperSQL.ExecuteDataTable(DBHelperSQL.GetDbcalvitiaConnString(DbName), SQL, new SqlParameter[] { new SqlParameter("@TABLEID", astable) });

            if (dt.GetMaxRows() > 0)
            {
                string checkLatitudeColum = dt.GetRows(0, "SHOWEXPRESSION");
                if (checkLatitudeColum.IsHaveData())
                {
                    strLatitudeColum = astable + "." + checkLatitudeColum;
                }
            }

            return strLatitudeColum;
        }
        /// <summary>
        /// 根据单据显示字段ShowField动态取字段和标题 添加where条件
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="astable">表名</param>
        /// <param name="BillType"></param>
        /// <returns></returns>
        public string GetTableColumWhere(string DbName, string astable, string BillType,string UserField, string UserFieldName)
        {
            string strWhere = string.Empty;

            StringBuilder aswhere = new StringBuilder();

            // @SHOWFIELDNAME is one parameter inside IN(), so it is compared as a single whole
            // string. A comma-separated UserFieldName is not split into several titles.
            aswhere.Append(@"select * from asform where BillType = @BillType and SHOWFIELDNAME in(@SHOWFIELDNAME)");


            System.Data.SqlClient.SqlParameter[] parameters ={
                  new SqlParameter("@SHOWFIELDNAME",UserFieldName),
                  new SqlParameter("@BillType",BillType)
            };
            var dt = DBHelperSQL.ExecuteDataTable(DBHelperSQL.GetDbcalvitiaConnString(DbName), aswhere.ToString(), parameters);

            if (dt.GetMaxRows() > 0)
            {

                // Only the first matching row is used. The fragment starts with " and " so it can
                // be appended to an existing WHERE clause. UserField is quoted with each '
                // doubled, and null becomes '', so "O'Brien" yields " and t.Expr = 'O''Brien'".
                string[] strWhereList = new string[] { strWhere, " and ", astable, ".", dt.GetRows(0, "ShowExpression"), " = '", (UserField ?? string.Empty).Replace("'", "''"), "'" };

                strWhere = string.Concat(strWhereList);
            }
            return strWhere;
        }
        /// <summary>
        /// 获取派车单自动分配的配置
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool GetDispatchBillAutoAllocate(Model.JsonClass.GetDispatchBillListModel model)
        {
            // zbname is placed into the SQL text as a table prefix, not passed as a parameter. An
            // empty zbname reads from plain "nsconfig2".
            string strSQL = "select DISPATCHAUTOCAR from {0}nsconfig2";
            // Any character other than a letter, digit, '_', '.', '[' or ']' ends the call with
            // false before the query runs.
            if (!string.IsNullOrEmpty(model.zbname) && !model.zbname.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '[' || c == ']'))
            {
                return false;
            }
            var dt = DBHelperSQL.ExecuteDataTable(DBHelperSQL.GetDbcalvitiaConnString(model.DbName), string.Format(strSQL, model.zbname));
            if (dt.GetMaxRows() > 0)
            { 
              // Only the first column of the first row is read. The result is true only when
              // ToBool returns true.
              return dt.GetRows(0)[0].ToBool("选择派车单，是否自动载入表头到车辆调度单") == true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取返回配置的SQL
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <param name="limitNum">配置的SQL</param>
        /// <param name="idObj">配置的key</param>
        /// <returns></returns>
        public string GetLimitTable(string DbName, string limitNum, string idObj,string loginId)
        {
            string strValues = string.Empty;
            try
            {
                var db = DapperHelper.Connection(DbName);
                try
                {
                    // The procedure takes its three arguments positionally, and it returns the
                    // configured value as one string.
                    strValues = db.ExecuteSingle<string>(string.Empty, "exec P_GetLimitTable @limitNum, @idObj, @loginId", new { limitNum, idObj, loginId }, null, null, CommandType.Text);
                }
                finally
                {
                    // The connection is disposed even when the procedure call throws, before the
                    // outer catch runs.
                    if (db != null) db.Dispose();
                }
            }
            catch(Exception ex)
            {
                // A failure is logged, and the caller receives an empty string rather than an
                // exception.
                Log4NetHelper.Error("获取GetLimitTable函数执行SQL语句配置时"+ex.ToString());
            }
            return strValues;
        }
        /// <summary>
        /// 获取配置项参数值
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="TypeName">配置的参数</param>
        /// <returns></returns>
        public string IsGetSysDataValues(string DbName, string TypeName)
        {
            // An empty TypeValues is passed, which can turn on the ENABLE/NOTENABLE filter in the
            // overload below.
            return IsGetSysDataValues(DbName, TypeName, string.Empty);
        }
        /// <summary>
        /// 获取配置项参数值
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="TypeName">配置的参数</param>
        /// <param name="TypeValues">值类型</param>
        /// <returns></returns>
        public string IsGetSysDataValues(string DbName, string TypeName, string TypeValues)
        {
            string strValues = string.Empty;
            string strWhere = string.Empty;
            // When NoHaveData reports TypeValues as empty, rows are further limited to ASVALUETYPE
            // 'ENABLE' or 'NOTENABLE'. ASTYPEVALUES is still compared with the empty value.
            if (TypeValues.NoHaveData() == true)
            {
                strWhere = " and ASVALUETYPE in ('ENABLE','NOTENABLE') ";
            }
            // The format only inserts one of two fixed literals, so no caller text reaches the SQL
            // string. The lookup values go in as parameters.
            string strSQL = string.Format("select ASVALUE from SYS_DATAVALUES where ASTYPENAME=@TypeName and ASTYPEVALUES = @TypeValues {0}", strWhere);
            //执行sql
            var db = DapperHelper.Connection(DbName);
            try
            {
                // Unlike GetLimitTable, this method does not catch exceptions, so they reach the
                // caller after the connection is disposed.
                strValues = db.ExecuteSingle<string>(string.Empty, strSQL, new { TypeName, TypeValues }, null, null, CommandType.Text);
            }
            finally
            {
                if (db != null) db.Dispose();
            }
            return strValues;
        }
        /// <summary>
        /// 获取单据类型
        /// </summary>
        /// <param name="Version"></param>
        /// <returns></returns>
        public string GetBillType(string Version, string ColName)
        {
            // An empty bill type is passed on to the three-argument overload.
            return GetBillType(Version, ColName, "");
        }
        /// <summary>
        /// 获取不同版本单据类型
        /// </summary>
        /// <param name="Version"></param>
        /// <param name="BillType"></param>
        /// <returns></returns>
        public string GetBillType(string Version, string ColName, string BillType)
        {
            // This overload adds an empty string array and hands the call to the four-argument
            // overload.
            return GetBillType(Version, ColName, BillType, new string[0]);
        }
    }
}
