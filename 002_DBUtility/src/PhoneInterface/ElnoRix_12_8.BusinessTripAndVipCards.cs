/*
 * Builds and runs SQL for a phone-terminal interface. GetBusinessTripData first checks an optional
 * BUSI_CODE permission, then adds optional name and color filters and runs a paged query. When
 * paging is on it also appends a matching count query. GetPTypeOnlineColligateData turns model
 * fields into a search-condition string and runs it as a dataset. InsertVipCard sends an
 * interface-invoke request built from the insertVipCard template, and if that gives no rows it
 * falls back to a direct lookup. Each class quotes user text through its own private EscapeSql
 * before putting it into SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Web;
using System.Web.Services;
using DBUtility;
using Model;
using static Model.JsonClass;
using Newtonsoft.Json;
using DBUtility.PhoneInterface;

namespace DBUtility.PhoneInterface
{
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {
        #region 终端交易接口：插入VIP客户

        /// <summary>
        /// 终端交易接口：插入VIP客户
        /// </summary>
        /// <param name="DbName">公司数据库名</param>
        /// <param name="back">返回对象</param>
        /// <returns>返回json的json串</returns>



        #endregion
        #region c04_更新VIP客户到终端
        /// <param name="Model">请求参数</param>
        /// <param name="count">返回记录的总数</param>
        /// <param name="pageSize">页面尺寸</param>
        /// <param name="pageIndex">页码，第一页填1</param>
        /// <returns>DataTable</returns>
        public override DataTable GetBusinessTripData(GetBusinessTripDataObject Model, ref int count, int pageSize, int pageIndex)
        {

            DataTable result = DataTableHelper.GetTableList();
            StringBuilder sql = new StringBuilder();
            string VIP_CUSTOMERINFO_TYPE = "";
            string returnStr = string.Empty;
            // Starts as the ON_SELECT paging switch. A non-empty BUSI_CODE replaces it with the
            // permission result, so any call that gets past the early return has either the switch
            // value or true here.
            bool isValid = ConstHelper.ON_SELECT != null ? Convert.ToInt64(ConstHelper.ON_SELECT) != 0 : false;


            if (!StringHelper.IsNullOrEmpty(Model.BUSI_CODE))
            {
                isValid = BaseInfoData.CheckBusiAroundShopPermssion(this, Model.DBNAME, Model.BUSI_CODE);
                if (!isValid)
                {
                    // A failed permission check leaves this message non-empty, and that non-empty
                    // value is what makes the method stop early.
                    returnStr = string.Format("配送车名不能为空", Model.BUSI_CODE);
                }
            }



            if ((!StringHelper.IsNullOrEmpty(returnStr)))
            {
                // Stops without querying the database and returns the table created at the start.
                return result;
            }



            if (!StringHelper.IsNullOrEmpty(Model.PACKCAR_NAME))
            {
                // Matches the text anywhere in the column. EscapeSql doubles each single quote, so
                // O'Neil becomes O''Neil and stays inside the quoted literal.
                VIP_CUSTOMERINFO_TYPE += string.Format(" and pi.PACKCAR_NAME LIKE ('%'+'{0}'+'%') ", EscapeSql(Model.PACKCAR_NAME));
            }

            if (!StringHelper.IsNullOrEmpty(Model.VEHICLE_COLOR))
            {
                VIP_CUSTOMERINFO_TYPE += string.Format(" and pi.VEHICLE_COLOR LIKE ('%'+'{0}'+'%') ", EscapeSql(Model.VEHICLE_COLOR));
            }





            sql.Append("SELECT  ROW_NUMBER() OVER ( ORDER BY pi.busi_code asc ) AS Num ");
            sql.Append("        , pi.PACKCAR_NAME ");
            sql.Append("        , pi.VEHICLE_COLOR ");
            sql.Append("        , pi.PACKCAR_STATUE CARD_VALID_DAYS");
            sql.Append("        , pi.busi_code BUSI_CODE ");
            sql.Append("        , pi.busi_name BUSI_NAME ");
            sql.Append("FROM    PHONEBOUND_PACKCARINFO PI ");
            // The base filter keeps rows with PACKCAR_STATUE 1 whose busi_code is in the style
            // list for that CTypeNo. The optional filters built above come after it.
            sql.AppendFormat(" where  (PI.PACKCAR_STATUE = 1 and pi.busi_code in (select StyleNo from [V_Base_StyleInfo] where CTypeNo={0}))  {1}", 20, VIP_CUSTOMERINFO_TYPE);
            if (isValid)
            {
                // A second statement counts the rows of the same query. It repeats the filter
                // exactly, so the count matches the rows the first statement returns.
                sql.Append("; Select Count(1) Count From ( Select  ROW_NUMBER() OVER ( ORDER BY pi.busi_code ASC ) AS Num ");
                sql.Append("        , pi.PACKCAR_NAME ");
                sql.Append("        , pi.VEHICLE_COLOR ");
                sql.Append("        , pi.PACKCAR_STATUE CARD_VALID_DAYS");
                sql.Append("        , pi.busi_code BUSI_CODE ");
                sql.Append("        , pi.busi_name BUSI_NAME ");
                sql.Append("FROM    PHONEBOUND_PACKCARINFO PI ");

                sql.AppendFormat(" where  (PI.PACKCAR_STATUE = 1 and pi.busi_code in (select StyleNo from [V_Base_StyleInfo] where CTypeNo={0}))  {1}",20, VIP_CUSTOMERINFO_TYPE);
                sql.Append("   ) t ");
            }
            // Reads the same ON_SELECT switch again and passes it to GetTableList as the paging
            // flag, together with the page index and size.
            bool on = ConstHelper.ON_SELECT != null ? Convert.ToInt64(ConstHelper.ON_SELECT) != 0 : false;
            Dictionary<string, object> p = ResultFormatModel.GetModel();
            p.Add(HH_ConstHelper.PAGE, on);
            p.Add(HH_ConstHelper.PAGE_INDEX, pageIndex);
            p.Add(HH_ConstHelper.PAGE_SIZE, pageSize);
            return DataTableHelper.GetTableList(ConstHelper.GetConnectionString(Model.DBNAME), sql.ToString(), result, p);
        }



        #endregion

        #region 商城重构：商城首页-线上综合查询接口（判断输入的值中是否包含汉字）

        public override DataSet GetPTypeOnlineColligateData(GetPTypeImageRootListObject model)
        {
            string colligate = "";
            string CTypeNoname = "";
            CTypeNoname = CTypeIsInitIalCharacters(model.DBNAME, CryptNoString.CTYPE_NO, CryptNoString.PINPAI, model.CTYPE_NO);
            // A null PINPAI_NO still enters this branch, because only the empty string is skipped.
            // EscapeSql then returns null, and string.Format renders that as an empty string.
            if (model.PINPAI_NO != "")
            {
                // The joined CTypeNo values fill {0} in the style, color, size, year and season
                // tests. PINPAI_NO fills {1} in the two brand-name tests.
                colligate = string.Format(" ( BI2.IntentWord LIKE IsNull('%'+'{0}'+'%','%%') OR BS.STYLE_NAME LIKE IsNull('%'+'{0}'+'%','%%') OR BS.COLOR_NAME LIKE IsNull('%'+'{0}'+'%','%%') OR BS.SIZE_NAME LIKE IsNull('%'+'{0}'+'%','%%') OR BS.YEAR LIKE IsNull('%'+'{0}'+'%','%%')  OR BS.SEATSON_NAME LIKE IsNull('%'+'{0}'+'%','%%')  OR BS.BRAND_NAME_E LIKE IsNull('%'+'{1}'+'%','%%') OR BS.BRAND_NAME_C LIKE IsNull('%'+'{1}'+'%','%%'))", EscapeSql(string.Join(",", model.CTypeNo)), EscapeSql(model.PINPAI_NO));
            }
            else
            {
                colligate = "";
            }
            // Only argument {2}, the escaped BUSI_TYPE_CODE, appears in this format string. The
            // type must equal it or be one of the VIPSHOP_TYPE values.
            colligate = colligate + string.Format(" AND ( BT.BUSI_TYPE_CODE = '{2}' OR BT.BUSI_TYPE_CODE IN ( SELECT VIPSHOP_TYPE FROM dbo.phonebound_shop_info ) )", CTypeNoname, EscapeSql(string.Join(",", model.CTypeNo)), EscapeSql(Convert.ToString(model.BUSI_TYPE_CODE)));

            // Passes the assembled condition text to ExecuteDataSet as the command.
            return DBUtility.SQLHelper.ExecuteDataSet(ConstHelper.GetConnectionString(model.DBNAME), colligate);
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value cannot end its quoted SQL literal early. A null value
        /// is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
    public abstract partial class BasePhoneInterface
    {
        public virtual string InsertVipCard(string DbName, InsertVip back)
        {
            try
            {
                #region 插入终端交易接口调用

                // The request starts from whatever PostFormat builds out of the insertVipCard
                // template. Dictionary.Add throws if a key added below is already present, and the
                // outer catch turns that into INTERFACE_CALL_ERROR.
                Dictionary<string, object> param = GlobalInstance.PostFormat(insertVipCard);
                Dictionary<string, object> resultObj = ResultFormatModel.GetModel();
                DataTable dtBack = DataTableHelper.GetTableList();

                // Tags the request with interface type 1067.
                param.Add(HH_ConstHelper.INTERFACE_TYPE, "1067");//接口标识
                param.Add(HH_ConstHelper.CARD_CODE, "");

                param.Add("SEND_BILL_CODE", back.SEND_BILL_CODE);
                param.Add(HH_ConstHelper.CARD, back.CARD);
                param.Add(HH_ConstHelper.CARD_TYPE_CODE, back.CARD_TYPE_CODE);
                // Text that cannot be parsed as a date throws here, and the outer catch turns it
                // into INTERFACE_CALL_ERROR.
                param.Add(HH_ConstHelper.CARD_VALID_TIME, Convert.ToDateTime(back.CARD_VALID_TIME));
                param.Add(HH_ConstHelper.ISSUE_ORGAN, "测试");
                param.Add(HH_ConstHelper.V03906, back.SEX_CODE);
                param.Add(HH_ConstHelper.V03651, back.BIRTH_DATE);
                param.Add(HH_ConstHelper.V10054, back.BIRTH_DATE);
                param.Add(HH_ConstHelper.TRANSACTION_DATE, back.START_TIME);
                param.Add(HH_ConstHelper.V04853, back.END_TIME);
                param.Add(HH_ConstHelper.CARD_ISSUE_DATE, back.REGDATE);
                param.Add(HH_ConstHelper.BUSI_NAME, back.BUSI_NAME);
                param.Add(HH_ConstHelper.V04854, "测试");
                param.Add(HH_ConstHelper.V04855, "测试");
                param.Add(HH_ConstHelper.V10017, "");
                param.Add(HH_ConstHelper.MOBILE, "测试");
                param.Add(HH_ConstHelper.CERTIF_NO, "测试");
                param.Add(HH_ConstHelper.CERTIF_TYPE_CODE, "");
                try
                {
                    // Writes the request through the interface-invoke log command and
                    // post-processes the result with OperationSecond.
                    dtBack = HH_ConstHelper.OperationSecond(DBUtility.SQLHelper.ExecuteDataTable(ConstHelper.GetConnectionString(DbName), HH_ConstHelper.INTERFACE_INVOKE_LOG, dtBack, param));

                }
                catch
                {
                }
                string retJson = "";
                if (dtBack.Rows.Count > 0)
                {

                    // Takes the trimmed first column of the first row as the response text.
                    string pagingXmlOrJson = dtBack.Rows[0][0].ToString().Trim();
                    retJson = pagingXmlOrJson;
                }
                else
                {

                    // Builds the fallback query by joining fixed SQL pieces with the escaped bill
                    // code and sex code.
                    string[] colValue = new[] { ConstHelper.OPERATION_CODE_ZERO, EscapeSql(back.SEND_BILL_CODE), HH_ConstHelper.VIP_CARD_QUERY_MIDDLE, EscapeSql(back.SEX_CODE), HH_ConstHelper.VIP_CARD_QUERY_END };
                    string cardJson = string.Concat(colValue);
                    // Reads only the first table of the result. Its first cell becomes the
                    // response, or an empty string if there are no rows.
                    DataTable dt = DBUtility.SQLHelper.ExecuteDataSet(ConstHelper.GetConnectionString(DbName), cardJson).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        retJson = dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        retJson = "";
                    }

                }



                // A blank response is reported as OPERATION_CODE_ZERO instead of an empty string.
                if (retJson.Trim() == "")
                {

                    return ConstHelper.OPERATION_CODE_ZERO;
                }
                else
                {
                    // dtBack is disposed only on the path that returns real response text.
                    dtBack.Dispose();

                }

                return retJson;
                #endregion
            }
            catch
            {
                // Any exception not handled above, including bad dates and duplicate keys, is
                // reported as INTERFACE_CALL_ERROR.
                return ConstHelper.INTERFACE_CALL_ERROR;
            }
        }
        /// <summary>
        /// A separate private copy is needed because the derived class's EscapeSql is private and
        /// cannot be seen here. It behaves the same way: it doubles single quotes and returns null
        /// for null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Template handed to PostFormat. It starts as null unless something assigns it before
        /// InsertVipCard runs.
        /// </summary>
        public Dictionary<string, object> insertVipCard = null;
    }
}
