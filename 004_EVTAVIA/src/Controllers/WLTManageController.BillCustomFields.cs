/*
 * Manages user-defined custom fields for bills, stored as rows of dbo.wlt_BillUsedFiled. It can
 * add a batch of fields to a BillType/BillTypeName group, set a field's Used flag, or soft-delete
 * a field. Each action builds T-SQL text, runs it through DbHelperSQL and wraps the outcome in a
 * ResponseData returned via KXDS, with error_code 1 for success and 0 otherwise. Adding and
 * deleting both give fields SQLMethod names of the form UserField plus a counter that steps by 999
 * within the group. Exceptions are caught and their message becomes the description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Http;
using Model;
using DBUtility;
using BLL;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Inserts one row per entry in dataList under the given bill type and headBody group and
        /// reports success when the batch affects any rows.
        /// </summary>
        public string AddBillCustomFields(string billType, string headBody, List<BillUserField> dataList)
        {
            ResponseData data = new ResponseData();
            try
            {
                #region 写入数据库
                // An empty list returns early without touching the database, with error_code 0 but
                // the success text. A null list throws here and is reported through the catch
                // block.
                if (dataList.Count() == 0)
                {
                    data.error_code = 0;
                    data.description = "操作成功";
                    return KXDS(data);
                }

                string sqls = "";
                DbHelperSQL db = new DbHelperSQL(PubConstant.ConnectionString, DataBaseName);

                string[] sqlpara = new string[5];
                sqlpara[0] = "select count(*) from dbo.wlt_BillUsedFiled where IsInvalid=0 and BillType='";
                sqlpara[1] = SqlText(billType);
                sqlpara[2] = "' and BillTypeName='";
                sqlpara[3] = SqlText(headBody);
                sqlpara[4] = "'";

                // The number of still-valid fields already in this group seeds the counter used to
                // name the new fields.
                int sqlcmdlen = (int)db.GetSingle(string.Concat(sqlpara));

                foreach (BillUserField v in dataList)
                {
                    // Worked example: with 2 existing fields and 2 new ones, the counter goes 1001
                    // then 2000, giving UserField1001 and UserField2000.
                    sqlcmdlen = sqlcmdlen + 999;
                    string sqlcmd = "UserField" + sqlcmdlen.ToString();
                    // The inserts are appended into one batch that runs in a single ExecuteSql
                    // call. IsSysDefined is fixed at 0 for these rows, and every text value passes
                    // through SqlText before being quoted.
                    sqls = sqls + string.Format("insert into dbo.wlt_BillUsedFiled(IsSysDefined,BillType,BillTypeName,ControlName,ControlTitle,ControlValue,ControlType,CreatorDate,SQLMethod) Values(0,'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')",
                                            SqlText(billType),
                                            SqlText(headBody),
                                            SqlText(v.ControlName),
                                            SqlText(v.ControlText),
                                            SqlText(v.ControlValue),
                                            SqlText(v.ControlType),
                                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                            sqlcmd
                                            );
                }

                if (string.IsNullOrWhiteSpace(sqls))
                {
                    #region
                    data.error_code = 0;
                    data.description = "操作失败";

                    return KXDS(data);
                    #endregion
                }

                int execCount = new DbHelperSQL(PubConstant.ConnectionString, DataBaseName).ExecuteSql(sqls);
                if (execCount > 0)
                {
                    data.error_code = 1;
                    data.description = "操作成功";
                }
                else
                {
                    data.error_code = 0;
                    data.description = "操作失败";
                }
                #endregion

                return KXDS(data);
            }
            catch (Exception ex)
            {
                data.error_code = 0;
                data.description = ex.Message;
                return KXDS(data);
            }
        }

        /// <summary>
        /// Both inputs are converted to numbers before formatting, so a non-numeric sysID or used
        /// value throws and comes back as the exception message.
        /// </summary>
        public string UpdateBillCustomFieldsUsed(string sysID, string used)
        {
            ResponseData data = new ResponseData();
            try
            {
                string sql = string.Format(@"update dbo.wlt_BillUsedFiled set Used={1},
				ModifierDate='{2}' 
				where SysID={0}", Convert.ToInt64(sysID), Convert.ToInt32(used), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                int result = new DbHelperSQL(PubConstant.ConnectionString, DataBaseName).ExecuteSql(sql);
                if (result > 0)
                {
                    #region
                    data.error_code = 1;
                    data.description = "更新成功";
                    #endregion
                }
                else
                {
                    #region
                    data.error_code = 0;
                    data.description = "更新失败";
                    #endregion
                }

                return KXDS(data);
            }
            catch (Exception ex)
            {
                data.error_code = 0;
                data.description = ex.Message;
                return KXDS(data);
            }
        }

        public string DeleteBillCustomFields(string sysID)
        {
            ResponseData data = new ResponseData();
            try
            {
                DbHelperSQL db = new DbHelperSQL(PubConstant.ConnectionString, DataBaseName);
                // The row is looked up by SysID whatever its IsInvalid state, to learn its
                // BillType and BillTypeName group.
                DataTable dt = db.Query("select * from wlt_BillUsedFiled where SysID=" + Convert.ToInt64(sysID) + " ").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Deletion is a soft delete that sets IsInvalid=1. The renumbering updates
                    // below are appended to the same batch.
                    string sqls = "update dbo.wlt_BillUsedFiled set IsInvalid=1 where SysID=" + Convert.ToInt64(sysID) + " ";

                    string[] sqlpara = new string[7];
                    sqlpara[0] = "select SysID from dbo.wlt_BillUsedFiled where IsInvalid=0 and BillType='";
                    sqlpara[1] = SqlText(dt.Rows[0]["BillType"]);
                    sqlpara[2] = "' and BillTypeName='";
                    sqlpara[3] = SqlText(dt.Rows[0]["BillTypeName"]);
                    sqlpara[4] = "' and SysID<>";
                    sqlpara[5] = Convert.ToInt64(sysID).ToString();
                    // Ordering by SysID keeps the renumbered names in creation order for the
                    // remaining valid fields of the group.
                    sqlpara[6] = " order by SysID";

                    DataTable fields = db.Query(string.Concat(sqlpara)).Tables[0];
                    // Unlike the add path, renumbering starts from zero. Three remaining fields
                    // get SQLMethodLen 999, 1998 and 2997 and the matching UserField names.
                    int sqlcmdlen = 0;
                    foreach (DataRow row in fields.Rows)
                    {
                        sqlcmdlen = sqlcmdlen + 999;
                        string sqlcmd = "UserField" + sqlcmdlen.ToString();
                        sqls = sqls + " update dbo.wlt_BillUsedFiled set SQLMethodLen=" + sqlcmdlen.ToString()
                                    + ",SQLMethod='" + sqlcmd
                                    + "',ModifierDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                    + "' where SysID=" + SqlText(row["SysID"]) + " ";
                    }

                    int execCount = db.ExecuteSql(sqls);

                    if (execCount > 0)
                    {
                        data.error_code = 1;
                        data.description = "删除成功";
                    }
                    else
                    {
                        data.error_code = 0;
                        data.description = "删除失败";
                    }
                }
                else
                {
                    // An unknown SysID changes nothing and returns error_code 0 with the
                    // delete-success text.
                    data.error_code = 0;
                    data.description = "删除成功";
                }
                return KXDS(data);
            }
            catch (Exception ex)
            {
                data.error_code = 0;
                data.description = ex.Message;
                return KXDS(data);
            }
        }

        /// <summary>
        /// Turns any value into text for a quoted SQL literal by doubling single quotes. A null or
        /// DBNull value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
