/*
 * Reads and changes score_visitconfig rows and lists visit records for the shop taken from the
 * login context. The two password actions join fixed SQL fragments with request values quoted by
 * ToSqlLiteral. Each runs a count check first and runs its update only when that check finds
 * nothing, then reports a JSON-serialized true or false, or the exception message. The list
 * actions pass paging and date filters to AccLogIndex, or for the jump list run one two-statement
 * query. They wrap rows, total and status in a WebResResult serialized with Json.NET.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 门店管理
    /// </summary>
    public partial class ShopController : BaseController
    {
        /// <summary>
        /// 修改延迟密码页面
        /// </summary>
        /// <returns></returns>
        public ActionResult EditPassShopList()
        {
            try
            {
                // An absent request key yields null, which ToSqlLiteral later turns into an empty
                // quoted string.
                string shopID = Request["ShopID"];
                string billID = Request["BillID"];
                string SSpass = Request["newSSpass"];
                string Password = Request["Password"];

                // Only an empty Password selects this branch; a missing Password is null, not "",
                // so it falls through to the second branch.
                if (Password == "")
                {

                    // Any row with this Code and Status 1 blocks the update and answers false;
                    // this check is not limited to the current shop.
                    if (((int)new DbHelperSQL(LoginUtility.GetConnectionString(), LoginUtility.GetShopID(this)).GetSingle(@" select count(*) from score_visitconfig WHERE Code=" + ToSqlLiteral(billID) + @"
					  and Status=1") > 0))
                    {
                        return Json(DataConvert.ToString(false));
                    }
                    DbHelperSQL db = new DbHelperSQL(LoginUtility.GetConnectionString(), LoginUtility.GetShopID(this));
                    // The statement writes the BillID value into SSPassword and newSSpass into
                    // Rate, and resets Status to 0 on every row whose shop_id matches.
                    string[] comm = new string[5];
                    comm[0] = @"Update score_visitconfig set SSPassword=";
                    comm[1] = ToSqlLiteral(billID);
                    comm[2] = @",Rate=";
                    comm[3] = ToSqlLiteral(SSpass);
                    comm[4] = @",Status=0  where shop_id=" + ToSqlLiteral(shopID);

                    // A positive result from ExecuteSql answers true; a shop with no matching row
                    // gets false.
                    if (db.ExecuteSql(string.Concat(comm)) > 0)
                    {
                        return Json(DataConvert.ToString(true));
                    }
                    return Json(DataConvert.ToString(false));
                }
                else
                {
                    // Here the check is limited to both Code and shop, and any match, whatever its
                    // Status, makes the action answer false.
                    DbHelperSQL checkDb = new DbHelperSQL(LoginUtility.GetConnectionString(), LoginUtility.GetShopID(this));
                    string[] checkArr = new string[5];
                    checkArr[0] = @" select count(*) from score_visitconfig WHERE Code=";
                    checkArr[1] = ToSqlLiteral(billID);
                    checkArr[2] = @" and shop_id =";
                    checkArr[3] = ToSqlLiteral(shopID);
                    checkArr[4] = "";
                    if (((int)checkDb.GetSingle(string.Concat(checkArr))) > 0)
                    {
                        return Json(DataConvert.ToString(false));
                    }
                    DbHelperSQL db = new DbHelperSQL(LoginUtility.GetConnectionString(), LoginUtility.GetShopID(this));
                    // Unlike the first branch, this writes BillID into ModifyPassword and sets
                    // Status to 1, again for all rows of the shop.
                    string[] strArr = new string[6];
                    strArr[0] = " Update score_visitconfig set ModifyPassword=";
                    strArr[1] = ToSqlLiteral(billID);
                    strArr[2] = ",Rate=";
                    strArr[3] = ToSqlLiteral(SSpass);
                    strArr[4] = ",Status=1  where shop_id=";
                    strArr[5] = ToSqlLiteral(shopID);
                    if (db.ExecuteSql(string.Concat(strArr)) > 0)
                    {
                        return Json(DataConvert.ToString(true));
                    }
                    return Json(DataConvert.ToString(false));
                }
            }
            catch (Exception ex)
            {
                // On any exception the client receives the message text instead of a boolean
                // string, so callers see three kinds of answer.
                return Json(ex.Message);
            }
        }


        /// <summary>
        /// 超期密码验证
        /// </summary>
        /// <returns></returns>
        public ActionResult DelPassShop()
        {
            try
            {
                // The answer is true when the shop has at least one row with made=20 and status=0;
                // Convert.ToInt32 accepts whatever numeric type the count comes back as.
                if (Convert.ToInt32(new DbHelperSQL(LoginUtility.GetConnectionString(), LoginUtility.GetShopID(this)).GetSingle(@" select count(*) from score_visitconfig where made=20 and status=0 and shop_id =" + ToSqlLiteral(Request["ShopID"]))) > 0)
                {
                    return Json(DataConvert.ToString(true));
                }
                return Json(DataConvert.ToString(false));
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }


        /// <summary>
        /// 检查访营配置状态
        /// </summary>
        /// <returns></returns>
        public ActionResult CheckVisit()
        {
            // The whole response comes from AppjiaBinding.VisitBinding, which receives this
            // controller.
            return AppjiaBinding.VisitBinding(this);
        }

        /// <summary>
        /// 访营配置业务员列表
        /// </summary>
        /// <returns></returns>
        public string GetUserList()
        {
            // The company id picks the AccLogIndex instance and the shop id is passed as the
            // filter; Json.NET writes the DataTable as an array of row objects.
            System.Data.DataTable dt_Mall = new AccLogIndex(LoginUtility.GetCompanyID(this)).GetUserList(LoginUtility.GetShopID(this));

            return JsonConvert.SerializeObject(dt_Mall);
        }

        /// <summary>
        /// 访营记录
        /// </summary>
        /// <returns></returns>
        public string GetVisiTableList(string UserID, int Page, int PageSize, string StartTime, string EndTime)
        {

            WebResResult resp = new WebResResult();
            System.Data.DataTable dt_Mall = new System.Data.DataTable();
            try
            {

                int RecordCount = 0;
                // RecordCount comes back through the out parameter and is reported as total next
                // to the returned rows.
                dt_Mall = new AccLogIndex(LoginUtility.GetCompanyID(this)).GetVisiTableList(UserID, Page, PageSize, StartTime, EndTime, out RecordCount, LoginUtility.GetShopID(this));

                resp.rows = dt_Mall;
                resp.status = IsSucceed.success;
                resp.total = RecordCount; //总条数
                return JsonConvert.SerializeObject(resp);
            }
            catch (Exception ex)
            {
                // On failure rows is left unset, so only errMsg and the fail status carry the
                // outcome.
                resp.errMsg = ex.Message;//errmsg
                resp.status = IsSucceed.fail;
                return JsonConvert.SerializeObject(resp); ;
            }
        }

        /// <summary>
        /// 超过警告提成的访营记录
        /// </summary>
        /// <returns></returns>
        public string GetJumpTableList(string JumpReson, int JumpPage, int JumpPageSize)
        {
            WebResResult resp = new WebResResult();
            System.Data.DataTable dt_Mall = new System.Data.DataTable();
            string where = string.Empty;
            // A null or empty JumpReson leaves the filter empty, so records of every bill are
            // listed.
            if (!string.IsNullOrEmpty(JumpReson))
            {
                where = where + " and bill_id =" + ToSqlLiteral(JumpReson);
            }
            // Status starts as fail, so a result with fewer than two tables is reported as fail
            // with no errMsg.
            resp.status = IsSucceed.fail;
            try
            {

                using (DbContext db = new DbContext(LoginUtility.GetCompanyInfo(), LoginUtility.GetShopID(this)))
                {
                    // The first statement returns one page: {1} is the row offset and {2} the page
                    // size, so JumpPage 3 with JumpPageSize 20 gives limit 40,20. The second
                    // statement counts the grouped rows for total, and both embed the same bill
                    // filter at {0}.
                    string sQL = string.Format(@"SELECT * FROM (
                        select  * from (select alg.id,bill_id,billtype,alg.mem_id,cardnum,name,
                        (select headpic from sp_account where status='on' and is_del='N' and user_id=alg.user_id order by id limit 1) as UserUrl,
                        DATE_FORMAT(alg.creation_time,'%Y-%m-%d %H:%i') as creation_time,CallBackTime,Remark,CallBackTypeID,
                        case(ay.result) when 1 then '成功' else '失败'  end as  result,
                        (select CallBackType from score_backtype st where st.CallBackTypeID=ay.CallBackTypeID and st.shop_id=ay.shop_id) as CallBackType,
                        sumscore as jf
                        from score_accesslog alg
                        LEFT JOIN score_visittarget ay on alg.id=ay.access_id 
                        where alg.type=0 and  flag=1 and UpdateID = -1 {0}
						GROUP BY alg.bill_id,ay.CallBackTypeID,ay.result
						ORDER BY alg.creation_time
						) as a
 					WHERE 1=1
                        ORDER BY a.creation_time DESC  limit {1},{2}) AS b
                        ORDER BY b.creation_time desc;select count(0) as Total from(SELECT alg.id,bill_id,billtype,alg.mem_id,cardnum,name,
                       ( select headpic from sp_account where status='on' and is_del='N' and user_id=alg.user_id order by id limit 1) as UserUrl,
                       DATE_FORMAT(alg.creation_time,'%Y-%m-%d %H:%i') as creation_time,CallBackTime,Remark,CallBackTypeID,ay.result,
                        (select CallBackType from score_backtype st where st.CallBackTypeID=ay.CallBackTypeID and st.shop_id=ay.shop_id) as CallBackType,sumscore as jf

                       FROM score_accesslog alg
                       LEFT JOIN score_visittarget ay on alg.id=ay.access_id and alg.shop_id=ay.shop_id
                       where alg.type=0 and  flag=1 and UpdateID = -1 {0}
          				GROUP BY alg.bill_id,ay.CallBackTypeID,ay.result
						ORDER BY alg.creation_time) as temp", where, ((JumpPage - 1) * JumpPageSize), JumpPageSize);

                    DataTable[] ols = db.GetDataSetBySQL(sQL, null, null, null, CommandType.Text);
                    // Two tables are expected: the page rows first, then the one-row count, whose
                    // first cell becomes total.
                    if (ols.Count() > 1)
                    {
                        resp.status = IsSucceed.success;
                        resp.rows = ols[0];
                        resp.total = Convert.ToInt32(ols[1].Rows[0][0]);
                    }

                }


                return JsonConvert.SerializeObject(resp);
            }
            catch (Exception ex)
            {
                resp.status = IsSucceed.fail;
                resp.errMsg = ex.Message;
                // An empty table is sent as rows so the client still receives a rows value on
                // failure.
                resp.rows = dt_Mall;
                return JsonConvert.SerializeObject(resp); ;
            }
        }

        /// <summary>
        /// 访营计划 详细
        /// </summary>
        /// <returns></returns>
        public string VisitPlanInfo(string BillID, int Page, int PageSize, string StartTime, string EndTime, string SelectType)
        {

            WebResResult resp = new WebResResult();
            // This initial success is overwritten on both the success and the exception path
            // before returning.
            resp.status = IsSucceed.success;
            System.Data.DataTable dt_Mall = new System.Data.DataTable();
            try
            {
                int RecordCount = 0;
                // SelectType, BillID and the time range are passed through unchanged, so filtering
                // and paging happen inside AccLogIndex.
                dt_Mall = new AccLogIndex(LoginUtility.GetCompanyID(this)).GetVisitPlanInfoList(SelectType, BillID, Page, PageSize, StartTime, EndTime, out RecordCount, LoginUtility.GetShopID(this));

                resp.rows = dt_Mall;
                resp.status = IsSucceed.success;
                resp.total = RecordCount; //总条数
                return JsonConvert.SerializeObject(resp);
            }
            catch (Exception ex)
            {
                resp.errMsg = ex.Message;//errmsg
                resp.status = IsSucceed.fail;
                resp.rows = dt_Mall;
                return JsonConvert.SerializeObject(resp); ;
            }
        }

        /// <summary>
        /// Builds a single-quoted SQL literal: null becomes '', each backslash and each single
        /// quote is doubled, so a'b becomes 'a''b' and a\b becomes 'a\\b'.
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''") + "'";
        }
    }
}
