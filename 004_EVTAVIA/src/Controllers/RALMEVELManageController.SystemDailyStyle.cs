/*
 * Exposes controller actions that read, delete and restore daily style records and list platform
 * users, each returning its outcome as a JSON string. Every action reaches the database through
 * dbOpt, with most SQL text taken from ResourceSystemManage entries and caller values spliced in
 * after EscapeSql. Most actions start from a response whose code is 0 and raise it to 1 on
 * success, putting results in data and text in msg. dtChangeRowAndCol is a standalone helper that
 * transposes a table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Mvc;
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace EVTAVIA.Controllers
{
    /// <summary>
    ///     系统管理
    /// </summary>
    public partial class RALMEVELManageController : BaseController
    {
        #region 平台日常款式管理

        /// <summary>
        ///     从平台日常中删除款式
        /// </summary>
        /// <returns></returns>
        public string DeletedDailyStyle(string styleID)
        {
            var res = ResClass();
            // code stays 0 unless the delete below affects at least one row, so every other path
            // reports failure.
            res.code = 0;
            try
            {
                // Only when EmptyStr accepts the ID is the database touched; otherwise the failure
                // message is returned at once.
                if (EmptyStr(styleID))
                {
                    string checkSql = string.Format("", EscapeSql(styleID));
                    // The scalar is unboxed as int; a positive count blocks the delete and returns
                    // Str159859 with code 0.
                    if ((int)dbOpt.GetValue(checkSql) > 0)
                    {
                        res.msg = Resources.ResourceSystemManage.Str159859;
                    }
                    else
                    {
                        string deleteSql = string.Format("", EscapeSql(styleID));
                        if (dbOpt.ExecuteSql(deleteSql) > 0)
                        {
                            res.code = 1;
                            res.msg = Resources.ResourceSystemManage.Str159858;
                        }
                        else
                        {
                            res.msg = Resources.ResourceSystemManage.Str159860;
                        }
                    }
                }
                else
                    res.msg = Resources.ResourceSystemManage.Str159860;
                return JsonConvert.SerializeObject(res);
            }
            catch (Exception ex)
            {
                res.msg = Resources.ResourceSystemManage.Str159860;
                // The exception text goes into data while msg keeps the generic failure message.
                res.data = ex.Message;
                return JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        ///     获取系统日常款式列表
        /// </summary>
        /// <returns></returns>
        public string GetSystemDailyList()
        {
            var res = ResClass();
            res.code = 0;
            try
            {
                string selectSql = string.Format(Resources.ResourceSystemManage.Str159865);
                res.code = 1;
                res.data = dbOpt.Query(selectSql).Tables[0];
                return JsonConvert.SerializeObject(res);
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;
                // An empty DataTable is returned in data so callers still receive a table-shaped
                // field.
                res.data = new DataTable();
                return JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        ///     还原系统日常中的替补款到日常表
        /// </summary>
        /// <returns></returns>
        public string RestoreSystemDailyStyle(string styleID, string selectStyleID)
        {
            // Both escaped IDs fill placeholders 0 and 1 of the resource SQL; with no try block, a
            // database error propagates to the caller instead of becoming JSON.
            string sql = string.Format(Resources.ResourceSystemManage.Str159866, EscapeSql(styleID), EscapeSql(selectStyleID));
            ResponseData res = new ResponseData { code = 0 };
            // code is 1 when at least one row was affected, 0 otherwise.
            res.code = dbOpt.ExecuteSql(sql) <= 0 ? 0 : 1;

            return JsonConvert.SerializeObject(res);
        }

        /// <summary>
        /// 根据款式编号获取款式预览
        /// </summary>
        /// <returns></returns>
        public string GetDailyStyleFieldOfStyleID(string styleID)
        {
            if (EmptyStr(styleID))
            {
                string StyleAdd = "";
                // Built by concatenating a resource prefix and suffix around the escaped ID, the
                // same prefix BoolDefaultIfDeleted uses with a different suffix.
                string selectSql = Resources.ResourceSystemManage.Str159876 + EscapeSql(styleID) +
                    Resources.ResourceSystemManage.Str159874;
                DataTable dt = dbOpt.Query(selectSql).Tables[0];
                // msg carries a value from the first returned row, or stays empty when nothing
                // matches.
                if (dt.Rows.Count > 0)
                {
                    StyleAdd = dt.Rows[0][""].ToString();
                }
                selectSql = string.Format(Resources.ResourceSystemManage.Str159867, EscapeSql(styleID));
                var bomDt = dbOpt.Query(selectSql).Tables[0];
                selectSql = string.Format(Resources.ResourceSystemManage.Str159868, EscapeSql(styleID));
                var stockDt = dbOpt.Query(selectSql).Tables[0];
                // bom and stock are serialized to JSON strings before being nested, so the client
                // must parse them a second time.
                return JsonConvert.SerializeObject(new
                {
                    code = 1,
                    msg = StyleAdd,
                    bom = JsonConvert.SerializeObject(bomDt),
                    stock = JsonConvert.SerializeObject(stockDt)
                });
            }
            else
            {
                return JsonConvert.SerializeObject(new { code = 0 });
            }

        }

        /// <summary>
        /// 根据款式编号获取日常信息
        /// </summary>
        /// <param name="styleID"></param>
        /// <returns></returns>
        public string GetDailyFieldOfStyleID(string styleID)
        {
            var res = ResClass();
            res.code = 0;
            try
            {
                var selectSql = string.Format(Resources.ResourceSystemManage.Str159863, EscapeSql(styleID));
                var dt = dbOpt.Query(selectSql).Tables[0];

                res.code = 1;
                res.data = dt;
                return JsonConvert.SerializeObject(res);
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;
                return JsonConvert.SerializeObject(res);
            }

        }

        /// <summary>
        /// 轉換行列
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable dtChangeRowAndCol(DataTable dt)
        {
            // The column named by Str159869 supplies the new headers, one per source row, and
            // every other column becomes one new row holding that column's values. For example,
            // header column N with rows (x,1,2) and (y,3,4) over columns N,A,B yields columns x,y
            // and rows (1,3) and (2,4).
            DataTable dtnew = new DataTable();
            foreach (DataColumn dc in dt.Columns)
            {
                // The header column must precede the others in dt.Columns, because dr[col] below
                // indexes columns only this branch adds; repeated header values make Columns.Add
                // throw DuplicateNameException.
                if (dc.ColumnName == Resources.ResourceSystemManage.Str159869)
                {
                    for (int row = 0; row < dt.Rows.Count; row++)
                    {
                        dtnew.Columns.Add(dt.Rows[row][dc].ToString(), typeof(string));
                    }
                    continue;
                }

                DataRow dr = dtnew.NewRow();
                for (int col = 0; col < dt.Rows.Count; col++)
                {
                    dr[col] = dt.Rows[col][dc].ToString();
                }
                dtnew.Rows.Add(dr);
            }
            return dtnew;
        }

        /// <summary>
        /// 判断是否为过款款式
        /// </summary>
        /// <param name="StyleID"></param>
        /// <returns></returns>
        public string BoolDefaultIfDeleted(string StyleID)
        {
            WebResResult res = ResClass();
            res.code = 0;
            // code becomes 1 only for a positive count; with no try block, a query or unboxing
            // failure propagates to the caller.
            string sql = Resources.ResourceSystemManage.Str159876 + EscapeSql(StyleID) + Resources.ResourceSystemManage.Str159872;
            if ((int)dbOpt.GetValue(sql) > 0)
            {
                res.code = 1;
            }
            return JsonConvert.SerializeObject(res);
        }

        #endregion

        #region 获取平台数据库用户名

        /// <summary>
        /// 获取平台数据库用户名
        /// </summary>
        /// <returns></returns>
        public string GetUserPlatformData(string platformName, string userSelect, int page, int pageSize)
        {
            ResponseData res = new ResponseData();
            res.code = 0;
            try
            {
                // Param collects optional filter fragments appended after "where 1=1" in both
                // queries, so either filter can be omitted.
                string Param = "";
                if (EmptyStr(platformName))
                {
                    Param += Resources.ResourceSystemManage.Str159877 + EscapeSql(platformName) +
                        Resources.ResourceSystemManage.Str165839;
                }

                if (EmptyStr(userSelect))
                {
                    // Escaping runs before the comma replacement so the quotes it inserts are not
                    // doubled; a list a,b becomes a','b.
                    Param += Resources.ResourceSystemManage.Str159878 + EscapeSql(userSelect).Replace(",", "','") +
                        Resources.ResourceSystemManage.Str159879;
                }

                string sql = string.Format(
                    "select distinct wd.updateuserid from OMSSysManage.RALMEVEL_Platform_data wd where 1=1 {0}", Param);
                // The total counts distinct updateuserid rows in RALMEVEL_Platform_data, while the
                // page comes from sysManage_operaterLog, both filtered by the same Param through
                // alias wd.
                int totalCount = dbOpt.Query(sql).Tables[0].Rows.Count;
                // Placeholder 1 is the page size and 2 the offset: page 3 with pageSize 20 skips
                // 40 rows and fetches 20. page must be 1 or more, since SQL Server rejects a
                // negative OFFSET and the error lands in the catch with code 0.
                string sql2 = string.Format(
                    "select distinct userid,LogName as UserName from systemManage.sysManage_operaterLog wd where 1=1 {0} order by userid offset {2} ROWS FETCH NEXT {1} ROWS ONLY ",
                    Param, pageSize, (page - 1) * pageSize);

                DataTable dt = dbOpt.Query(sql2).Tables[0];

                res.data = dt;
                res.totalCount = totalCount;
                res.code = 1;
                return JsonConvert.SerializeObject(res);
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;

                return JsonConvert.SerializeObject(res);
            }

        }
        #endregion

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so a'b becomes a''b; null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
