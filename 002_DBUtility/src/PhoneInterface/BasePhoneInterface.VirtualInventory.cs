/*
 * Reads ERP data for a phone-facing interface: a user style template, goods shortages on a
 * requisition bill, a login's default type, a unit-update switch, image types and customer visit
 * counts. It also sends one real-time request for a bill. Most methods turn the database name into
 * a data-access type with DataHelper.GetCurrentDalType. They then pass MsSqlExc either SQL text
 * with SqlParameters or a JSON request naming an OperationName. QueryGoodsStockInadequacy calls
 * PR_Belrator_UpdateUnits twice to pick its stock source and unit filter. CustomerVisitCount
 * fetches an organisation column expression through CMBaseFunBLL before it builds its count query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using DBUtility;

using Model;
using static Model.JsonClass;
using System.Collections;
using System.Data.Common;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取用户列表样式模板
        /// </summary>
        /// <param name="FieldID"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public DataTable GetUserPlatformStyleFieldModel(string FieldID, string DBName)
        {
            // There is no catch here, so a query failure reaches the caller after the finally
            // block has disposed the context.
            DataTable dt = new DataTable();
            DbContext db = new DbContext(new Hashtable(), DBName);
            string sql;
            try
            {
                // Quotes are doubled, so O'Neil becomes O''Neil inside the literal. A null FieldID
                // becomes an empty string and matches FieldID = ''.
                sql = string.Format("select * from T_SYS_USERPLATFORMSTYLEFIELD with(nolock) where FieldID = '{0}'", (FieldID ?? "").Replace("'", "''"));
                dt = db.ExecuteDataTable(sql, null, null, null, CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    // The context is released whether the query succeeds or throws.
                    db.Dispose();
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取产品收集查询
        /// </summary>
        /// <param name="Model">查询实体类</param>
        /// <returns></returns>
        public DataTable GetGraspHHMonthPeriod(Model.JsonClass.GetGraspHHMonthPeriod Model)
        {
            DataTable dt = new DataTable();

            // Only Model.DbName is taken from the argument. The request body is fixed, with empty
            // ClassifyCode, ETypeID and OtherField and BillNumberID "0".
            StringBuilder jsonb = new StringBuilder();
            jsonb.Append("{\"OperationName\":\"ClassifyMonthsCostsQuery\",");
            jsonb.Append("\"ClassifyCode\":\"\",");
            jsonb.Append("\"ETypeID\":\"\",");
            jsonb.Append("\"BillNumberID\":\"0\",");
            jsonb.Append("\"OtherField\":\"\"}");

            try
            {
                dt = MsSqlExc.GetDataTable(DataHelper.GetCurrentDalType(Model.DbName), jsonb.ToString());
            }
            catch (Exception)
            {
                // Any exception is swallowed and replaced by an empty table, so a caller cannot
                // tell a failure from a query that found no rows.
                dt = new DataTable();
            }
            return dt;
        }


        /// <summary>
        /// ERP实时处理虚拟库存，用于判断库存变动有没有超出
        /// </summary>
        /// <param name="DbName">调用数据库</param>
        /// <param name="EditionName">版本</param>
        /// <param name="LoginID">当前操作人</param>
        /// <param name="BillType">单据类型：单据关键字</param>
        /// <param name="BillNumberID">单据号</param>
        /// <param name="IfEditBill">如果是修改单据，Y是其他都不是</param>
        /// <param name="OrderCode">订单号</param>
        /// <param name="EditBillID">IfEditBill为Y时，才有值为单据ID</param>
        public void GetERPVirtualInventoryControl(string DbName, string EditionName, string LoginID, string BillType, string BillNumberID, string IfEditBill, string OrderCode, string EditBillID)
        {
            // @Name is always the literal "ParameterValue". BillType is passed through
            // CMP.GetQuestionMarks together with DbName before it is bound.
            SqlParameter[] parameter = new SqlParameter[4];
            parameter[0] = new SqlParameter("@Name", "ParameterValue");
            parameter[1] = new SqlParameter("@BillNumberID", BillNumberID);
            parameter[2] = new SqlParameter("@BillType", CMP.GetQuestionMarks(BillType, DbName));
            parameter[3] = new SqlParameter("@EditBillID", EditBillID);

            StringBuilder jsonb = new StringBuilder();
            jsonb.Append("{\"OperationName\":\"SGT_0002RealTimeAC\",\"ipath\":\"This WebService V1.0\",\"sys_envrn\":\"Pad\",\"OtherField\":\"\"}");
            // The returned data set is not read and nothing is returned. Exceptions from this call
            // are not caught and reach the caller.
            MsSqlExc.GetDataSet(DataHelper.GetCurrentDalType(DbName), jsonb.ToString(), parameter);

        }



        /// <summary>
        ///  获取单据商品库存不足数据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public DataTable QueryGoodsStockInadequacy(string DbName, string EditionName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();

            // An edition of exactly "E03" takes the first branch. Any edition starting with "E05"
            // takes the second, and everything else takes the default branch. A null EditionName,
            // or one shorter than three characters, makes Substring throw.
            if (EditionName == "E03")
            {
                strSql.Append("select A.ricode as GoodsID,B.riname as GoodsName,C.riunitname as Units,A.rireqqty as ReqQty,ISNULL(D.sumqty,0) as StockQty,convert(money,ISNULL(A.rireqqty,0))-convert(money,ISNULL(D.sumqty,0)) as StockDifferenc,B.risortname as SortName,B.risortcode as SortCode from t_sm_storereqitem A with(nolock) \n");
                // When the UpdateUnits parameter is set for ZHT, stock is summed from
                // t_qc_stock.wrqty per wricode. Otherwise it is summed from t_sm_relaware.mqty per
                // rwcode. Either way the total covers every store for the goods, not one store.
                if (PR_Belrator_UpdateUnits(DbName, "ZHT"))
                {
                    strSql.Append("left join (select H.wricode as ricode,ISNULL(sum(H.wrqty),0) as sumqty from t_qc_stock H with(nolock) group by H.wricode) D on A.ricode = D.ricode \n");
                }
                else
                {
                    strSql.Append("left join (select H.rwcode as ricode,ISNULL(sum(H.mqty),0) as sumqty from t_sm_relaware H with(nolock) group by H.rwcode) D on A.ricode = D.ricode \n");
                }
                strSql.Append("left join t_pr_goodsdoc B with(nolock) \n");
                strSql.Append("on A.ricode = B.ricode \n");
                strSql.Append("left join t_pr_goodsunit C with(nolock) \n");
                strSql.Append("on B.riunitcode = C.riunitcode \n");
                // This queries the parameter a second time. The ZHT condition sits in the ON
                // clause of a left join, so goods without a ZHT unit still appear, with a null
                // Units.
                if (PR_Belrator_UpdateUnits(DbName, "ZHT"))
                {
                    strSql.Append("and C.riunittype = 'ZHT' \n");
                }
                // Only lines whose request exceeds stock are kept, and missing stock counts as 0.
                // For example, ReqQty 10 with stock 4 is returned with StockDifferenc 6, while
                // ReqQty 3 with stock 4 is dropped.
                strSql.Append("where A.reqbillnumberid=@BillNumberID and convert(money,ISNULL(A.rireqqty,0))> ISNULL(D.sumqty,0) \norder by A.ricode,A.rireqitemrowguid \n");
            }
            else if (EditionName.Substring(0, 3) == "E05")
            {
                strSql.Append("select A.ricode as GoodsID,B.riname as GoodsName,C.riunitname as Units,A.rireqqty as ReqQty,ISNULL(D.sumqty,0) as StockQty,convert(money,ISNULL(A.rireqqty,0))-convert(money,ISNULL(D.sumqty,0)) as StockDifferenc,B.risortname as SortName,B.risortcode as SortCode from t_sm_storereqitem  A with(nolock) \n");
                strSql.Append("left join t_pr_goodsdoc B with(nolock) on A.ricode = B.ricode \n");
                strSql.Append("left join t_pr_goodsunit C with(nolock) on B.riunitcode = C.riunitcode \n");
                // E05 sums stock per bill, store and goods from t_sm_relaware, keeping only store
                // types 3 and 17 and positive quantities; DISTINCT stops a row repeated across
                // requisition lines being counted twice.
                strSql.Append("left join (select C.reqbillnumberid,C.stoid,C.ricode,sum(C.rstore) as sumqty from (select distinct A.reqbillnumberid,B.rstore,A.stoid,A.ricode,B.typeid from t_sm_storereqitem A with(nolock) left join t_sm_relaware B with(nolock) on A.stoid=B.stoid and A.ricode = B.ricode and A.relayguid = B.relayguid) C left join v_sy_aw_type D with(nolock) on C.typeid = D.typeid where D.storetype in(3,17) and ISNULL(C.rstore,0) > 0 group by C.reqbillnumberid,C.stoid,C.ricode)D on A.reqbillnumberid = D.reqbillnumberid and A.stoid = D.stoid and A.ricode = D.ricode\n");
                strSql.Append("where A.reqbillnumberid=@BillNumberID and convert(money,ISNULL(A.rireqqty,0))> ISNULL(D.sumqty,0) \norder by A.ricode,A.rireqitemrowguid \n");
            }
            else
            {
                // This matches the E05 query, except that stock is summed from
                // t_sm_allocationsubitem.ristockqty. Its wtateid is matched against the type view
                // for store types 3 and 17.
                strSql.Append("select A.ricode as GoodsID,B.riname as GoodsName,C.riunitname as Units,A.rireqqty as ReqQty,ISNULL(D.sumqty,0) as StockQty,convert(money,ISNULL(A.rireqqty,0))-convert(money,ISNULL(D.sumqty,0)) as StockDifferenc,B.risortname as SortName,B.risortcode as SortCode from t_sm_storereqitem  A with(nolock) left join (select C.reqbillnumberid,C.stoid,C.ricode,sum(C.ristockqty) as sumqty from (select distinct A.reqbillnumberid,B.ristockqty,A.stoid,A.ricode,B.wtateid from t_sm_storereqitem A with(nolock) left join t_sm_allocationsubitem B with(nolock) on A.stoid=B.stoid and A.ricode = B.ricode and A.relayguid = B.relayguid) C left join v_sy_aw_type D with(nolock) on C.wtateid = D.typeid where D.storetype in(3,17) and ISNULL(C.ristockqty,0) > 0 group by C.reqbillnumberid,C.stoid,C.ricode)D on A.reqbillnumberid = D.reqbillnumberid and A.stoid = D.stoid and A.ricode = D.ricode \n");
                strSql.Append("left join t_pr_goodsdoc B with(nolock) on A.ricode = B.ricode \n");
                strSql.Append("left join t_pr_goodsunit C with(nolock) on B.riunitcode = C.riunitcode \n");
                strSql.Append("where A.reqbillnumberid=@BillNumberID and convert(money,ISNULL(A.rireqqty,0))> ISNULL(D.sumqty,0) \norder by A.ricode,A.rireqitemrowguid \n");
            }

            SqlParameter[] parameter = new SqlParameter[1];
            // A null bill number is bound as an empty string, which matches no bill.
            parameter[0] = new SqlParameter("@BillNumberID", BillNumberID ?? "");

            // The first result set is returned, and it is an empty table when no line is short.
            return MsSqlExc.GetDataSet(DataHelper.GetCurrentDalType(DbName), strSql.ToString(), parameter).Tables[0];
        }

        /// <summary>
        /// 获取当前登录人初始单据类型
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        public string GetDefETypeID(string DbName, String LoginID)
        {
            // TOP 1 has no ORDER BY, so if a login has several matching rows, whichever one the
            // server returns first is used.
            string sql = @"select top 1 f1 as id from T_SYS_PARAMETER where plugid = 'loginid' and ptype = @LoginID ";
            SqlParameter[] parameter = new SqlParameter[1];
            parameter[0] = new SqlParameter("@LoginID", LoginID ?? "");
            DataTable dt = MsSqlExc.GetDataSet(DataHelper.GetCurrentDalType(DbName), sql, parameter).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["id"].ToString();
            }
            // A login with no parameter row gets an empty string rather than null.
            return "";
        }

        /// <summary>
        /// 更新单位
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="UnitsType"></param>
        /// <returns></returns>
        public bool PR_Belrator_UpdateUnits(string DbName, string UnitsType)
        {
            try
            {
                // Returns true when any T_SYS_PARAMETER row with plugid UpdateUnits has f1 equal
                // to UnitsType. Quotes are doubled in the same way as in
                // GetUserPlatformStyleFieldModel.
                return MsSqlExc.Exists(DataHelper.GetCurrentDalType(DbName), "select 1 from T_SYS_PARAMETER with(nolock) where plugid = 'UpdateUnits' and f1 = '" + (UnitsType ?? "").Replace("'", "''") + "'");
            }
            catch (Exception)
            {

            }
            // Any exception, including a connection failure, is treated as false.
            // QueryGoodsStockInadequacy then falls back to t_sm_relaware for E03.
            return false;
        }

        /// <summary>
        /// 查询有图片的批量上传图片类型
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetBTypeHasDataImageType(Model.JsonClass.GetBTypeHasDataImageType Model)
        {
            // Doubled braces are literal braces in string.Format. The cast to object picks the
            // single-argument overload, and BTypeID is placed into OtherField.
            string json = string.Format("{{\"OperationName\":\"QueryReimburseBTypeImageListData\",\"OtherField\":\"{0}\"}}", (object)Model.BTypeID);

            return MsSqlExc.GetDataSet(DataHelper.GetCurrentDalType(Model.DbName), json).Tables[0];
        }



        #region 拜访客户次数

        public string CustomerVisitCount(string EditionName, string DbName, string bdate, string edate, string userid, string loginid)
        {
            string ControlOrgID = "";
            // The returned text is inserted verbatim into the select list as the 所属机构 column.
            ControlOrgID = BLL.CMBaseFunBLL.FunGetDataFromRegeditExt(this, DbName, "plugid='Model_Parameter' and key1 = '005'", "plug" + baseData.GetQuestionMarks(EditionName, GraspBaseDataEnum.OrgField), loginid);
            string depc = "";

            // Each filter is appended only when its value is given. The date range needs both
            // bdate and edate.
            if (!string.IsNullOrEmpty(userid))
            {
                depc = depc + " and 移动设备厂商 = @userid";
            }

            if (!string.IsNullOrEmpty(bdate) && !string.IsNullOrEmpty(edate))
            {
                // This is a string comparison on the first ten characters of 时间. bdate and edate
                // must therefore use the same text form as those characters for the range to hold.
                depc = depc + " and LEFT(时间, 10) >= @bdate and LEFT(时间, 10) <= @edate";
            }

            string ordernousql = "";
            PublicHelper cl = new PublicHelper();
            // The check only chooses the second column of the inner select.
            if (cl.ifdeiConvert(DbName, loginid))
            {
                ordernousql = "明细表.WebDeiSerial";
            }
            else
            {
                ordernousql = "@loginid as 操作员";
            }

            // The inner select's columns do not change count(1). Only the 状态 filter plus depc
            // decide the count. The pieces are concatenated before Format runs, so a brace inside
            // them would be read as a format item.
            string sql = string.Format("select count(1) as VisitCount from (select " + baseData.GetQuestionMarks(EditionName, GraspBaseDataEnum.VisitColumn) + ", " + ordernousql + ", " + ControlOrgID + " as 所属机构 from T_SaleVisit_ERP_HD 明细表 with(nolock) where 状态 = '已处理' {0}) T", depc);

            // All four parameters are always sent, even when depc does not use @userid, @bdate or
            // @edate. SQL Server accepts such extra parameters.
            SqlParameter[] parameter = new SqlParameter[4];
            parameter[0] = new SqlParameter("@userid", userid ?? "");
            parameter[1] = new SqlParameter("@bdate", bdate ?? "");
            parameter[2] = new SqlParameter("@edate", edate ?? "");
            parameter[3] = new SqlParameter("@loginid", loginid ?? "");

            DataTable dt = MsSqlExc.GetDataSet(DataHelper.GetCurrentDalType(DbName), sql, parameter).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // The count comes back as text, for example "12".
                return dt.Rows[0]["VisitCount"].ToString();
            }
            return "0";
        }

        #endregion
    }
}
