/*
 * Serves the controller's dispatch car configuration and dispatch start-address endpoints, each
 * returning a JSON string. Car configuration reads and upserts go through CarBLL on the OMSDB
 * connection for the current API user. Enabling, disabling and deleting a car configuration run
 * CommonSQLStatement SQL against the DiapatchCarDB connection, after first checking that the
 * record exists. The start-address endpoints build SQL text in place and run it through
 * o_clsSqlOperate on a DbHelperSQL. Six of the seven methods catch exceptions, log them through
 * logAndReturn and report an error code; GetDispatchStartAddress lets them propagate.
 */
using System;
using System.Linq;
using System.Data;
using Model;
using static EVTAVIA.Common;
using DBUtility;
using DBUtility.WEBEditionName;
using BLL;

using static EVTAVIA.Common;
namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// Returns one page of dispatch car configurations matching the filters, wrapped in
        /// WebResResult, with Data holding the rows and Cnt the total match count.
        /// </summary>
        public string GetDispatchCarInfo(string carID, string driverUserID, string dischargerUserIDs, string isStop, string deviceImei, int page, int pageSize)
        {
            // Filled by the BLL's out parameter with the total number of matching rows, not the
            // page size, so callers can work out the page count.
            int cnt = 0;
            WebResResult returnResult = new WebResResult();
            try 
            {
                CarBLL bll = new CarBLL(OMSDB(getApiUserID()));
                // page and pageSize are passed through unchanged, so the BLL decides whether
                // paging starts at 0 or 1.
                DataTable dt = bll.GetDispatchCarInfo(carID, driverUserID, dischargerUserIDs, isStop, deviceImei, out cnt, page, pageSize, getApiUserID());

                returnResult.Data = dt;
                returnResult.Cnt = cnt;
                returnResult.Ret = (int)EnumWebResut.success;
                return returnResult.loadJson();
            }

            catch (Exception ex)
            {
                // Any failure in the BLL or the connection lookup becomes an error response with
                // the logged message, so the caller always receives JSON.
                returnResult.Msg = logAndReturn(ex);
                returnResult.Ret = (int)EnumWebResut.error;
                return returnResult.loadJson();
            }
        }

        /// <summary>
        /// 插入或修改派车配置信息
        /// </summary>
        /// <param name="carID"></param>
        /// <param name="carCode"></param>
        /// <param name="carName"></param>
        /// <param name="deviceImei"></param>
        /// <param name="volume"></param>
        /// <param name="weight"></param>
        /// <param name="driverUserID">司机登录账号</param>
        /// <param name="dischargerUserIDs">驳运员登录账号（多个以“|”隔开） </param>
        /// <param name="dischargerUserNames">驳运员用户姓名（多个以“|”隔开） </param>
        /// <returns></returns>
        public string InsertORAlterDispatchCarInfo(string carID, string carCode, string carName, string deviceImei, string volume,
            string weight, string driverUserID, string dischargerUserIDs, string dischargerUserNames)
        {
            string bllReturn = "";
            int cnt = 0;
            WebResResult returnResult = new WebResResult();
            try
            {
                CarBLL bll = new CarBLL(OMSDB(getApiUserID()));
                // The discharger IDs and names are passed as single "|"-joined strings; splitting
                // and pairing them is left to the BLL.
                bllReturn = bll.InsertORAlterDispatchCarInfo(carID, carCode, carName, deviceImei, volume,
                                                     weight, driverUserID, dischargerUserIDs, dischargerUserNames, out cnt, getApiUserID());
                // Ret here is the count from the BLL's out parameter, not an EnumWebResut value,
                // so callers read the result from this number and the BLL's message.
                returnResult.Ret = cnt;
                returnResult.Msg = bllReturn;
                return returnResult.loadJson();
            }

            catch (Exception ex)
            {
                returnResult.Cnt = 0;
                returnResult.Msg = logAndReturn(ex);
                returnResult.Ret = (int)EnumWebResut.error;
                return returnResult.loadJson();
            }
        }

        /// <summary>
        /// （停用或启用）派车配置信息
        /// </summary>
        /// <param name="carID"></param>
        /// <returns></returns>
        public string IsStopDispatchCarInfo(string carID, string isStop)
        {
            string bllReturn = "";
            WebResResult returnResult = new WebResResult();
            try
            {
                // Unlike the read and upsert paths, this uses the DiapatchCarDB connection
                // directly instead of CarBLL.
                DbContext db = new DbContext(DiapatchCarDB);
                // Only null is rejected here; an empty carID still reaches the lookup and ends in
                // the not-configured branch when no row matches.
                if (carID != null)
                {
                    // The update runs only if this select finds a row, so a missing record gives
                    // its own code rather than a failed update.
                    DataSet val_carLicence = db.SetCommand(Common.CommonSQLStatement.SQL_CARDISPATCH_SELECTStr(carID), null).ExecDataSet();
                    if (val_carLicence.Tables[0].Rows.Count > 0)
                    {
                        // The new stop flag is written with the current server time, which the
                        // statement builder receives as DateTime.Now.
                        string str = Common.CommonSQLStatement.SQL_CARDISPATCH_UPDATEIsStopStr(isStop, carID, DateTime.Now);
                        // More than zero affected rows counts as success; zero means the row
                        // existed at the check but no update was applied.
                        if (db.SetCommand(
                            str,
                            null).ExecuteNonQuery() > 0)
                        {
                            returnResult.Ret = (int)EnumWebResut.success;
                            bllReturn = "操作成功";
                        }
                        else
                        {
                            returnResult.Ret = (int)EnumWebResut.error;
                            bllReturn = "操作失败";
                        }
                    }
                    else
                    {
                        // The Ret codes in this branch and the null branch reuse the
                        // SetPasswordByIDCard enum members, so clients see those numeric values
                        // for these cases.
                        returnResult.Ret = (int)EnumWebResut.SetPasswordByIDCardErrorNoDriver;
                        bllReturn = "该司机未配置派车配置";
                    }
                }
                else
                {
                    returnResult.Ret = (int)EnumWebResut.SetPasswordByIDCardErrorCardIDNull;
                    bllReturn = "该司机身份证信息为空";
                }
                returnResult.Msg = bllReturn;
                // Disposal sits at the end of the try block, after Msg has been set.
                db.Dispose();
            }

            catch (Exception ex)
            {
                returnResult.Msg = logAndReturn(ex);
                returnResult.Ret = (int)EnumWebResut.error;
            }
            return returnResult.loadJson();
        }


        /// <summary>
        /// 删除派车配置信息
        /// </summary>
        /// <param name="carID"></param>
        /// <returns></returns>
        public string DeleteDispatchCarInfo(string carID)
        {
            string bllReturn = "";
            WebResResult returnResult = new WebResResult();
            try
            {
                DbContext db = new DbContext(DiapatchCarDB);
                if (carID != null)
                {
                    // The statement text is built before the existence check, but it runs only
                    // when the select returns a row.
                    string str = Common.CommonSQLStatement.SQL_CARDISPATCH_UPDATEDeleteStr(carID, DateTime.Now);
                    DataSet val_carLicence = db.SetCommand(Common.CommonSQLStatement.SQL_CARDISPATCH_SELECTStr(carID), null).ExecDataSet();
                    if (val_carLicence.Tables[0].Rows.Count > 0)
                    {
                        // Like the stop/start path, any positive affected-row count is treated as
                        // success.
                        if (db.SetCommand(str, null).ExecuteNonQuery() > 0)
                        {
                            returnResult.Ret = (int)EnumWebResut.success;
                            bllReturn = "操作成功";
                        }
                        else
                        {
                            returnResult.Ret = (int)EnumWebResut.error;
                            bllReturn = "操作失败";
                        }
                    }
                    else
                    {
                        returnResult.Ret = (int)EnumWebResut.SetPasswordByIDCardErrorNoDriver;
                        bllReturn = "该司机未配置派车配置";
                    }
                }
                else
                {
                    returnResult.Ret = (int)EnumWebResut.SetPasswordByIDCardErrorCardIDNull;
                    bllReturn = "该司机身份证信息为空";
                }
                returnResult.Msg = bllReturn;
                db.Dispose();
            }
            catch (Exception ex)
            {
                returnResult.Msg = logAndReturn(ex);
                returnResult.Ret = (int)EnumWebResut.error;
            }
            return returnResult.loadJson();
        }


        /// <summary>
        /// 获取派发的起始地信息；
        /// </summary>
        /// <returns></returns>
        public string GetDispatchStartAddress()
        {

            // Rows are sorted by CommonName, so clients receive the start addresses in name order.
            string sql = "SELECT *  FROM " + Common.CommonDBTableName.WLTCarDispatch + ".dbo.DispatchStartAddress order by CommonName asc; ";
            DataTable dt = new DbContext(OMSDB(getApiUserID())).SetCommand(sql).ExecDataTable();
            // The table is serialized straight to JSON with no WebResResult wrapper, so this
            // response has no Ret or Msg fields.
            return JsonHandler.CreateJsonString(dt);
        }

        /// <summary>
        /// 插入或修改派发的起始地信息；
        /// </summary>
        /// <returns></returns>
        public string InsertOrAlterDispatchStartAddress(string sysID,string addressName, string address, string longitude, string latitude)
        {
            ResponseData returnResult = new ResponseData();
            try
            {
                DbHelperSQL dbhelp = new DbHelperSQL(OMSDB(getApiUserID()));
                // Checks that the name is unique across start addresses before any write.
                string sql = "select ID from DispatchStartAddress where CommonName=" + StringHandler.Quot(addressName);
                string alterSql = "";
                // When updating, the record's own ID is excluded. For example, saving ID 5 under
                // its current name finds no other row and passes, but renaming it to a name held
                // by ID 7 counts 1 and is rejected.
                if (!string.IsNullOrEmpty(sysID))
                {
                    alterSql = "  and ID!=" + StringHandler.Quot(sysID);
                }
                string selectStringStr = sql + alterSql;
                int scount = o_clsSqlOperate.returnDtCount(dbhelp, selectStringStr);
                if (scount > 0)
                {
                    returnResult.Ret = (int)EnumWebResut.Validate_AddedError;
                    returnResult.Msg = "已存在名为“" + addressName + "”的派发起始地";
                    return returnResult.loadJson();
                }
                // A non-empty sysID selects the update path and an empty or null one the insert
                // path, matching the exclusion added to the uniqueness check.
                if (!string.IsNullOrEmpty(sysID))
                {
                    // Each value goes through StringHandler.Quot before being placed in the
                    // statement, and the update is limited to the row whose ID equals sysID.
                    string updateString = CommonSQLStatement.UpdateTableStatement(CommonDBTableName.WltCarDispatchStartAddressDBTableName,
                        new object[] { 
                    "CommonName",StringHandler.Quot(addressName),
                    "Address",StringHandler.Quot(address),
                    "Longitude",StringHandler.Quot(longitude),
                    "Latitude",StringHandler.Quot(latitude)
                        }, "ID=" + StringHandler.Quot(sysID));
                    // Zero affected rows, for example when no row has that ID, gives the fail
                    // message, but Ret is still set to success below.
                    if (o_clsSqlOperate.returnAfectedRowsCount(dbhelp, updateString) > 0)
                    {
                        returnResult.Msg = alterSuccessMsg ;
                    }
                    else
                    {
                        returnResult.Msg = alterFailMsg;
                    }
                }

                else
                {
                    // Inserts provide no ID column, so the new row's ID is left to the table.
                    string insertString = CommonSQLStatement.InsertIntoTableStatement(CommonDBTableName.WltCarDispatchStartAddressDBTableName,
                        new object[] { 
                    "CommonName",StringHandler.Quot(addressName),
                    "Address",StringHandler.Quot(address),
                    "Longitude",StringHandler.Quot(longitude),
                    "Latitude",StringHandler.Quot(latitude)});
                    if (o_clsSqlOperate.returnAfectedRowsCount(dbhelp, insertString) > 0)
                    {
                        returnResult.Msg = addSuccessMsg;
                    }
                    else
                    {
                        returnResult.Msg = addFailMsg;
                    }
                }
                // Ret is success whenever no exception and no duplicate occurred; a write that
                // changed no rows is visible only through Msg.
                returnResult.Ret = (int)EnumWebResut.success;
                return returnResult.loadJson();
            }
            catch (Exception ex)
            {
                returnResult.Msg = logAndReturn(ex);
                returnResult.Ret = (int)EnumWebResut.error;
            }
            return returnResult.loadJson();
        }


        /// <summary>
        /// 删除派发的起始地信息；
        /// </summary>
        /// <returns></returns>
        public string DeleteDispatchStartAddress(string sysID)
        {
            ResponseData returnResult = new ResponseData();
            try
            {
                if (!string.IsNullOrEmpty(sysID))
                {
                    // The delete is limited to the row whose ID equals the quoted sysID.
                    string deleteString = CommonSQLStatement.DeleteTableStatement(CommonDBTableName.WltCarDispatchStartAddressDBTableName, " ID=" + StringHandler.Quot(sysID));
                    // When no row matches, Msg stays unset while Ret is still success below.
                    if (o_clsSqlOperate.returnAfectedRowsCount(new DbHelperSQL(OMSDB(getApiUserID())), deleteString) > 0)
                    {
                        returnResult.Msg = deleteSuccessMsg ;
                    }
                }
                else
                {
                    // An empty or null sysID produces the parameter-missing message but, like the
                    // other paths, still returns Ret success.
                    returnResult.Msg = paraNullMsg ;
                }
                returnResult.Ret = (int)EnumWebResut.success;
                return returnResult.loadJson();
            }
            catch (Exception ex)
            {
                returnResult.Msg = logAndReturn(ex);
                returnResult.Ret = (int)EnumWebResut.error;
            }
            return returnResult.loadJson();
        }

    }
}
