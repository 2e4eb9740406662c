/*
 * Checks and maintains the SQL Server database during install or upgrade, using
 * DBUtility.MSSQLHelper for queries and BaseData.Instance.SerializeRsaAesDeString to decode stored
 * values. Most query text is passed through DESEncrypt.UsrEncrypto before it is executed. The
 * static VersionOld is shared by every instance, and OldVerion writes it. The methods do not call
 * each other, so callers decide their order.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using ClassLibraryMD;

namespace WELRENIX
{
    public partial class Install
    {
        private DBUtility.DESEncrypt des = new DBUtility.DESEncrypt();
        public Install()
        { }

        # region 21.02 获取SQL server 数据库版本
        public static string VersionValidation = string.Empty; // 验证版本号
        /// <summary>
        /// Static, so the value OldVerion stores is visible to every Install instance until the
        /// next OldVerion call clears it.
        /// </summary>
        public static string VersionOld = string.Empty; // 验证通过后赋值最低版本号
        /// <summary>
        /// 获取SQL server 数据库版本
        /// </summary>
        /// <returns>返回SQL server 数据库版本</returns>
        public string GetSQLServerProductVersion()
        {
            #region
            StringBuilder _sSQL = new StringBuilder();
            _sSQL.Append("select SERVERPROPERTY ('productversion') PRODUCT_VERISON");
            string _result = string.Empty;
            string _version = CustomClass.GetSQLServerVersion;
            StringBuilder _resultSql = _sSQL.Append(_result);
            // The query text is passed through UsrEncrypto before MSSQLHelper runs it; the first
            // row's PRODUCT_VERISON column holds the server version string.
            DataTable _dtSQlResult = new DBUtility.MSSQLHelper().GetDataTable(new DBUtility.DESEncrypt().UsrEncrypto(_sSQL.ToString()), ClassLibraryMD.vComm.GetSysCommEty(0));
            if (ClassLibraryMD.vComm.GetRowCount(_dtSQlResult) > 0)
            {
                _result = _dtSQlResult.Rows[0]["PRODUCT_VERISON"].ToString();
                // If the version string contains "10590", GetSQLServerVersion is kept; any other
                // string yields SQLServerVersionRelease. If no row comes back, the initial
                // GetSQLServerVersion is returned.
                if (_result.Contains("10590"))
                {
                    _version = CustomClass.GetSQLServerVersion;
                }
                else
                {
                    _version = CustomClass.SQLServerVersionRelease;
                }

            }

            return _version;
            #endregion
        }
        # endregion
        # region 22.02 修改数据库日志文件数据
        /// <summary>
        /// 修改数据库日志文件数据
        /// </summary>
        public void EditDataBaseLogModel()
        {
            // Switches RALMEVEL1 to the simple recovery model, then shrinks file id 2 with
            // TRUNCATEONLY, which frees unused space at the end of the file without moving pages.
            int _iLog=new DBUtility.MSSQLHelper().ExecuteNonQuery("use master \r\nALTER Database RALMEVEL1 set Recovery Simple\r\ndbcc shrinkfile(2,1, TRUNCATEONLY)",vComm.GetSysCommEty());
           
        }
        # endregion
        # region 06.00 获取Sql 系列化存储过程
        /// <summary>
        /// 获取Sql 系列化存储过程
        /// </summary>
        /// <returns>返回表</returns>
        public DataTable GetSqlProcedure_SerEdition()
        {
            DataTable _dtProcedureSer = new DataTable();
            // The prepared column layout is handed to GetDataTable together with the concatenated
            // script.
            vComm.FnAddDataTableColumns(_dtProcedureSer);
            string _sqlSer = CustomClass.SqlSerEditionProcedure;
            _sqlSer = _sqlSer + CustomClass.SqlSerEditionProcedureC
                + CustomClass.SqlSerEditionProcedureD + CustomClass.SqlSerEditionProcedureE;
            return new DBUtility.MSSQLHelper().GetDataTable(_sqlSer, _dtProcedureSer);
        }
        #endregion
        #region 09.00 获取卡死状态至Boolean值
        /// <summary>
        /// 获取卡死状态至Boolean值
        /// </summary>
        /// <returns>返回Boolean值</returns>
        public bool IsOpen()
        {
            string _isOpen = CustomClass.GeneralRalmevelDatum;
            string _is_OpenValue = BaseData.Instance.SerializeRsaAesDeString(_isOpen, "1");
            // Only the exact lowercase string "true" counts; "True" or any other decoded text
            // gives false.
            return (_is_OpenValue == "true");
        }
        /// <summary>
        /// 检查SQL Server Server版本号是否能被识别
        /// </summary>
        public bool SQLServerVersionVerification()
        { 
            bool _result = false;
            // Returns false when the query yields no rows.
            DataTable _dtVV = new DBUtility.MSSQLHelper().GetDataTable(new DBUtility.DESEncrypt().UsrEncrypto("SERVERPROPERTY ('productversion') PRODUCT_VERISON"), vComm.GetSysCommEty(0));
                 if (_dtVV.Rows.Count > 0) 
                 {
                     // Keeps the first five characters and drops the dots: "10.50.1600.1" gives
                     // "10.50", then 1050, which passes. "9.00.5000.00" gives "9.00.", then 900,
                     // which fails. A string shorter than five characters, or non-digits, makes
                     // this line throw.
                     int _VVResult = Convert.ToInt32(_dtVV.Rows[0]["PRODUCT_VERISON"].ToString().Substring(0, 5).Replace(".", ""));       
                     if (_VVResult >= 1000)
                     {
                                _result = true;
                     }
                 }
            return _result;
        }
        /// <summary>
        /// 是否是新建用户
        /// </summary>
        public bool IsNew()
        {
            string _isOpen = CustomClass.SerEditionProcedureValInsertB;
            string _is_OpenValue = BaseData.Instance.SerializeRsaAesDeString(_isOpen, "1");
            // Same decoding rule as IsOpen, applied to a different stored constant.
            return (_is_OpenValue == "true");
        }
        /// <summary>
        /// 获取老版本号
        /// </summary>
        public string OldVerion()
        {
            string _vOld = CustomClass.SerEditionProcedureValInsertA;
            VersionOld = "";
            string _vSql =CustomClass.SerEditionProcedureValSelectA;
            DataTable _dtVersionOld = new DBUtility.MSSQLHelper().GetDataTable(_vSql, ClassLibraryMD.vComm.GetSysCommEty());
                       
            // The second query runs only when the first returns no rows. If the first query finds
            // rows, the default from SerEditionProcedureValInsertA is returned and VersionOld
            // stays empty.
            if (ClassLibraryMD.vComm.GetRowCount(_dtVersionOld) <= 0)
            {
                _vSql = CustomClass.SerEditionProcedureValSelectD;
             _dtVersionOld = new DBUtility.MSSQLHelper().GetDataTable(_vSql, ClassLibraryMD.vComm.GetSysCommEty());
              if (ClassLibraryMD.vComm.GetRowCount(_dtVersionOld) > 0)
                 {
                    // The decoded V_VALUE must parse as an integer, or Convert.ToInt32 throws. It
                    // is accepted only when it equals SerEditionProcedureValSelectC.
                    if (Convert.ToInt32((BaseData.Instance.SerializeRsaAesDeString(_dtVersionOld.Rows[0]["V_VALUE"].ToString(),
                        CustomClass.SerEditionProcedureValSelectB))) == CustomClass.SerEditionProcedureValSelectC)
                    {
                        _vOld = BaseData.Instance.SerializeRsaAesDeString(_dtVersionOld.Rows[0]["V_VALUE"].ToString(), CustomClass.SerEditionProcedureValSelectB);
                        VersionOld = _vOld;
                    }
                 }
                 }    
            return _vOld;
        }
        /// <summary>
        /// 修改版本号
        /// </summary>
        public bool UpdateSysdata()
        {
            string _update = CustomClass.SerEditionProcedureVUpdate;
            string _sqlupdate;
            DateTime _dtUpdate = CustomClass.DateTimeNow;
            // The statement is built from the update prefix, the current time formatted with
            // SerEditionProcedureValSelectE, and the suffix SerEditionProcedureValUpdateC.
            _sqlupdate = CustomClass.StringConcat(_update, CustomClass.DateTimeToString(ref _dtUpdate, CustomClass.SerEditionProcedureValSelectE), CustomClass.SerEditionProcedureValUpdateC);
            int v =new DBUtility.MSSQLHelper().ExecuteNonQuery(new DBUtility.DESEncrypt().UsrEncrypto(_sqlupdate), vComm.GetSysCommEty());
            // The result compares two CustomClass constants and does not depend on the row count
            // the statement returned.
            return CustomClass.NumberNotZero > CustomClass.NumberZero;
        } 
        /// <summary>
        /// 删除
        /// </summary>
        public bool CleanDeletedUpgradeData()
        {
            string _delete = CustomClass.SerEditionProcedureValDelete; 
            int _resultd = new DBUtility.MSSQLHelper().ExecuteNonQuery(new DBUtility.DESEncrypt().UsrEncrypto(_delete), vComm.GetSysCommEty());
            // As in UpdateSysdata, the returned value comes from the constants, not from _resultd.
            return CustomClass.NumberNotZero > CustomClass.NumberZero;
        }
        #endregion
    }
}
