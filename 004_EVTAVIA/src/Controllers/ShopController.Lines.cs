/*
 * Controller actions for store routes (lines), their bound suppliers (Btype) and loading-order
 * templates, each answering with a JSON string. Every action creates a WebResResult preset to
 * 严重错误, calls ShopBLL or runs SQL on the database named by DbName, and sets 处理成功 only on its
 * success path. Exceptions are caught and turned into a JSON reply that carries the exception
 * message. Actions share no state apart from CurrentUser and DbName.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Mvc;
using BLL;
using DBUtility;
using Model;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 门店资料
    /// </summary>
    public partial class ShopController : BaseController
    {
        /// <summary>
        /// 装车顺序导入
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string LodeTemplateImportExcel(Model.Web_Query.LodeTemplateImportExcelModel data)
        {
            WebResResult webResResult = new WebResResult();
            // The result starts in the error state, so any return that does not reach SetMsg(处理成功)
            // reports failure.
            webResResult.SetMsg(EnumStatus.Types.严重错误);
            try
            {
                if (data.LodeTemplateImportExcelList.Count > 0)
                {
                    // A list whose only row has the literal LodeID "LodeID" is just a header row
                    // with no data, so it is rejected as a malformed import.
                    if (data.LodeTemplateImportExcelList[0].LodeID == "LodeID"
                        &&
                        data.LodeTemplateImportExcelList.Count == 1)
                    {
                        webResResult.Data = "传入的装车顺序导入JSON，非指定的JSON格式";
                        return webResResult.ToJson();
                    }

                    // Strips a leading header row before the import, e.g. three rows with the
                    // header first leave two data rows for ShopBLL.
                    if (data.LodeTemplateImportExcelList[0].LodeID == "LodeID")
                    {
                        data.LodeTemplateImportExcelList.RemoveRange(0, 1);
                    }

                    // The business layer's JSON is returned as is, without being wrapped in
                    // webResResult.
                    string resJson = ShopBLL.LodeTemplateImportExcel(CurrentUser.UserCode, data, DbName);

                    return resJson;
                }

                // Reached when the list is empty. A null list throws on Count and falls into the
                // catch instead.
                webResResult.Data = "传入的装车顺序导入JSON，非指定的JSON格式";
                return webResResult.ToJson();
            }

            catch (Exception ex)
            {
                // Msg gets the raw exception text, while Data keeps a fixed user-facing message.
                webResResult.Msg = ex.Message;
                webResResult.Data = "系统异常！";
                return webResResult.ToJson();
            }
        }

        /// <summary>
        /// 删除门店路线模板
        /// </summary>
        /// <returns></returns>
        public string DeleteLine(string Num)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.SetMsg(EnumStatus.Types.严重错误);
            try
            {
                // Num is bound as a named parameter rather than placed in the command text.
                SqlParameter[] parameters = { new SqlParameter("Num", Num) };
                // The command text is built from a fixed prefix, a "#Sys_User.SiteNo#" token and a
                // BillDate condition against the current time formatted as yyyy-MM-dd HH:mm:ss.
                // The closing quote is appended on the next lines.
                var strwhere = string.Format("Shop_18_");
                strwhere = strwhere + string.Format("#Sys_User.SiteNo#");
                strwhere = strwhere + (" and  subTable.BillDate >= '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                strwhere = strwhere + string.Format("' ");

                // The connection string is a format template filled with DbName. Success is
                // decided only by an affected-row count above zero.
                if (SqlDbHelper.ExecuteNonQuery(string.Format(SqlDbHelper.ConnectionString, DbName), strwhere, parameters) > 0)
                {
                    webResResult.SetMsg(EnumStatus.Types.处理成功);
                    webResResult.Data = "删除成功";
                }
                else
                {
                    webResResult.Data = "删除失败";
                }
                return webResResult.ToJson();
            }
            catch (Exception ex)
            {
                webResResult.Msg = ex.Message;
                webResResult.Data = "删除失败";
                return webResResult.ToJson();
            }
        }

        /// <summary>
        /// 获取门店路线绑定的供应商列表
        /// </summary>
        /// <returns></returns>
        public string GetLineBtypeData(Model.Web_Query.GetLineBtypeDataModel data)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.SetMsg(EnumStatus.Types.严重错误);
            try
            {
                // The DataTable is put directly into Data and serialized by ToJson. An empty table
                // still counts as success.
                DataTable dt = ShopBLL.GetLineBtypeData(CurrentUser.UserCode, data, DbName);
                webResResult.Data = dt;
                webResResult.SetMsg(EnumStatus.Types.处理成功);
            }
            catch (Exception ex)
            {
                webResResult.Msg = ex.Message;
                webResResult.Data = "系统异常！";
            }
            return webResResult.ToJson();
        }

        /// <summary>
        /// 查询BTypeIDs门店路线信息
        /// </summary>
        /// <returns></returns>
        public string GetBtypeLine_BtypeID(string[] BtypeIDs)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.SetMsg(EnumStatus.Types.严重错误);
            try
            {
                // Looks up route rows for all given supplier IDs in one call. Success is set only
                // if the call returns without throwing.
                DataTable dt = ShopBLL.GetBtypeLine_BtypeID(CurrentUser.UserCode, BtypeIDs, DbName);
                webResResult.Data = dt;
                webResResult.SetMsg(EnumStatus.Types.处理成功);
            }
            catch (Exception ex)
            {
                webResResult.Msg = ex.Message;
                webResResult.Data = "系统异常！";
            }
            return webResResult.ToJson();
        }

        /// <summary>
        /// 删除门店路线绑定的供应商
        /// </summary>
        /// <returns></returns>
        public string DeleteBtypeLine(string BtypeID, string LodeID)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.SetMsg(EnumStatus.Types.严重错误);
            DataTable dt = new DataTable();
            try
            {
                GraspBaseData graspBaseData = new GraspBaseData();
                // saveflag is the permission value GetRight returns for this supplier. It is
                // passed both to the stored procedure and as a parameter to the later command.
                int saveflag = graspBaseData.GetRight(DbName, CurrentUser, GraspBaseDataEnum.Btype, BtypeID);

                using (DbContext dbContext = new DbContext(SqlDbHelper.DbConfig, DbName))
                {
                    // LodeID is placed inside quotes with single quotes doubled, and null becomes
                    // an empty string. saveflag is inserted as a bare number.
                    string sql = string.Format("exec Shop_BtypeLine_Delete '{0}',{1}", (LodeID ?? "").Replace("'", "''"), saveflag);
                    dt = dbContext.ExecuteDataTable(sql, null, null, null, CommandType.Text);
                }

                SqlParameter[] parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("Num", LodeID);
                parameters[1] = new SqlParameter("saveflag", saveflag);

                // The later delete runs only when the procedure returned at least one row. With no
                // rows the reply says the template is still bound to some lines.
                if (dt.Rows.Count > 0)
                {
                    // Unlike DeleteLine, the command text here is only the date condition on
                    // BillDate, with Num and saveflag supplied as parameters.
                    var strwhere = " and  subTable.BillDate >= '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    if (SqlDbHelper.ExecuteNonQuery(string.Format(SqlDbHelper.ConnectionString, DbName), strwhere, parameters) > 0)
                    {
                        webResResult.SetMsg(EnumStatus.Types.处理成功);
                        webResResult.Data = "删除成功";
                    }
                    else
                    {
                        webResResult.Data = "删除失败";
                    }
                }
                else
                {
                    webResResult.SetMsg(EnumStatus.Types.严重错误);
                    webResResult.Data = "该装车顺序模板已绑定部分线路，不能删除";
                }
            }
            catch (Exception ex)
            {
                webResResult.Msg = ex.Message;
                webResResult.Data = "删除失败";
            }
            return webResResult.ToJson();
        }

        /// <summary>
        /// 保存门店路线排序方式
        /// </summary>
        /// <param name="data">[{LodeID:"",LodeSort:1},{LodeID:"",LodeSort:2}]</param>
        /// <returns></returns>
        public string SortLineList(Model.Web_Query.SortLineListModel data)
        {
            WebResResult webResResult = new WebResResult();
            // Every item adds one update statement to a single batch that runs in one call.
            string sql = String.Empty;
            int count = 0;
            try
            {
                using (DbContext dbContext = new DbContext(SqlDbHelper.DbConfig, DbName))
                {
                    for (int i = 0; i < data.SortLineList.Count; i++)
                    {
                        // LodeSort is formatted as a bare value, and LodeID is quoted with single
                        // quotes doubled (null becomes an empty string).
                        sql += String.Format("update sys_SiteConfig set Value={0} where Code = '{1}';", data.SortLineList[i].LodeSort, (data.SortLineList[i].LodeID ?? "").Replace("'", "''"));
                    }

                    // An empty SortLineList leaves sql empty, so nothing runs, count stays 0 and
                    // the failure message is returned.
                    if (!DataConvert.IsNullOrEmptyOrWhiteSpace(sql))
                    {
                        count = dbContext.ExecuteNonQuery(sql);
                    }
                    // count is whatever ExecuteNonQuery reports for the whole batch, so one
                    // matching row in the batch is enough for "保存成功".
                    if (count > 0)
                    {
                        webResResult.SetMsg(EnumStatus.Types.处理成功);
                        webResResult.Msg = "保存成功";
                    }
                    else
                    {
                        // Both branches set 处理成功, so callers can tell them apart only by Msg.
                        webResResult.SetMsg(EnumStatus.Types.处理成功);
                        webResResult.Msg = "设置门店路线排序方式失败";
                    }
                }
                return webResResult.ToJson();
            }
            catch (Exception)
            {
                // Only exceptions set the error status here. The exception text is replaced by a
                // fixed message.
                webResResult.SetMsg(EnumStatus.Types.严重错误);
                webResResult.Msg = "系统异常";
                return webResResult.ToJson();
            }
        }
    }
}
