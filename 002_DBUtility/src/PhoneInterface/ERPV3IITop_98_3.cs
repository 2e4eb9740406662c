/*
 * Answers project-specific phone-interface requests: a month-closing check, brand totals per
 * trading unit, a draft lookup and a monthly or yearly sales summary. The closing check can be set
 * by a stored-procedure count for bill type "350" and then by a lookup in T_ERP_Closed. The sales
 * summary maps the report name to a period keyword and passes it to TodayExecProcedure, which
 * fills every named parameter of Sel_BatchCheckListSum. Each query builds its connection string
 * from the database name the caller supplies.
 */
using Ionic.Zip;
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 98-3项目定制
    /// </summary>
	public partial class ERPV3IITop_98_3:BasePhoneInterface
    {
        #region 结案检测
        public override bool IsMonthProc(string DbName, BillIndex Model, string EditionName)
        {
            bool isClosed = false;
            string sql = string.Empty;
            System.Data.DataTable dt = new System.Data.DataTable();
            // Only bill type "350" runs the duplicate check, and a positive count already makes
            // the result true. Later steps only ever set true, so the month lookup cannot clear
            // it.
            if (Model.BillType == "350")
            {
                using (DbContext db = Erp_4YouEntities.GetDbContext(DAO.Cls_MyConnection.GetConnString(), DbName))
                {
                    //检查该税号是否重复
                    sql = "Sel_CheckTaxNoResub";
                    isClosed = db.ExecuteSingle<int>(sql, null, null, null, System.Data.CommandType.StoredProcedure) > 0;
                }
            }
            sql = "SELECT Closed_Bol from T_ERP_Closed where Closed_Month=@Closed_Month";
            try
            {
                System.Data.SqlClient.SqlParameter[] spa =
                    {
                    DAO.Cls_MyConnection.MakeInParam("@Closed_Month",System.Data.SqlDbType.NVarChar,50,Model.BillDate),
                    DAO.Cls_MyConnection.MakeInParam("@BillTypeID",System.Data.SqlDbType.NVarChar,50,Model.BillType)
                    };
                dt = Cls_MyConnection.ExecuteDataTable(sql, spa, Cls_MyConnection.GetConnString(DbName));
                // Only the first column of the first row is read. A bit value prints as "True", so
                // lowercasing lets it match. With no row, the month counts as open.
                if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString().ToLower() == "true")
                {
                    isClosed = true;
                }
            }
            catch (Exception)
            {
                // Any failure in the lookup counts as closed, so the bill is refused rather than
                // allowed.
                isClosed = true;
            }
            return isClosed;
        }
        #endregion
        #region //往来单位分品牌进销存统计
        public override System.Data.DataTable GetBTypeBrandYSTotal(Model.JsonClass.BTypeBrandYSTotal uPback)
        {
            string sqlwhere = string.Empty;
            // An empty BTypeID leaves the filter blank, so the procedure covers all units.
            // Otherwise the ID is matched against DeptID with its single quotes doubled, e.g. A'B
            // becomes 'A''B'.
            if (!string.IsNullOrEmpty(uPback.BTypeID))
            {
                sqlwhere = "and  DeptID='" + uPback.BTypeID.Replace("'", "''") + "'";
            }
            // The filter travels as text in @SqlWhere, sized for up to 4000 characters, next to
            // the begin date.
            string sql = "EXEC Sel_BTypeBrandYSTotal @BeginDate,@SqlWhere";
            System.Data.SqlClient.SqlParameter[] spa =
                {
                DAO.Cls_MyConnection.MakeInParam("@BeginDate",System.Data.SqlDbType.NVarChar,50,Convert.ToString(uPback.BeginDate)),
                DAO.Cls_MyConnection.MakeInParam("@SqlWhere",System.Data.SqlDbType.NVarChar,4000,sqlwhere)
                };
            return Cls_MyConnection.ExecuteDataTable(sql, spa, Cls_MyConnection.GetConnString(uPback.DbName));
        }
        #endregion
        /// <summary>
        /// 判断草稿单中是否存在该单号
        /// </summary>
        /// <param name="DbName">数据库实例标识</param>
        /// <param name="billtype">草稿单对应的业务类型</param>
        /// <param name="vchcode">草稿单单号</param>
        /// <returns></returns>
        public override bool ifdraftexists(string DbName, string billtype, string vchcode)
        {
            // Always reports that no draft exists, whatever the bill type or number.
            return false;
        }
        #region //今日销售概况
        public override System.Data.DataTable GetTodaySaleInfo(Model.JsonClass.GetSaleTopDataListRootObject model)
        {
            System.Data.DataTable dtTotal = new System.Data.DataTable();
            Dictionary<string, object> pstr = new Dictionary<string, object>();
            // "本月" maps to DateCur_Mon and "本年" to DateCur_Year. Any other report name runs no
            // query and returns an empty table.
            if (model.SalesReportName == "本月")
            {
                dtTotal = TodayExecProcedure(model.DbName, model.SType, model.Mode, model.LoginId, model.EMPID, model.BeginDate, model.EndDate, "DateCur_Mon");
            }
            else if (model.SalesReportName == "本年")
            {
                dtTotal = TodayExecProcedure(model.DbName, model.SType, model.Mode, model.LoginId, model.EMPID, model.BeginDate, model.EndDate, "DateCur_Year");
            }
            return dtTotal;
        }
        /// <summary>
        /// 针对各个客户的销售概况错误
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="StypeId">部门类别Id号</param>
        /// <param name="Cmode">截止日期</param>
        /// <param name="LoginID">登录用户Id</param>
        /// <param name="ETypeID">员工Id</param>
        /// <param name="BeginDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="StrWhere">过滤条件</param>
        /// <returns></returns>
        public System.Data.DataTable TodayExecProcedure(string DbName, string StypeId, string Cmode, string LoginID, string ETypeID, string BeginDate, string EndDate, string StrWhere)
        {
            System.Data.DataTable dtTotal = new System.Data.DataTable();
            Dictionary<string, object> pstr = new Dictionary<string, object>();
            // The dictionary keys are the procedure's parameter names. Most are fixed blanks or
            // "0", and only the caller's mode, user, dates, employee, department type and period
            // keyword vary.
            pstr.Add("@Mode", Cmode);//截止时间
            pstr.Add("@UserID", LoginID);
            pstr.Add("@EDeptID", "");//部门为空
            pstr.Add("@BeginDate", BeginDate);
            pstr.Add("@EndDate", EndDate);//终止日期
            pstr.Add("@TF", "");//满足值
            pstr.Add("@jordan", "");
            pstr.Add("@BID", "");
            pstr.Add("@TaxDate", "");
            pstr.Add("@TaxWhere", "");
            pstr.Add("@ID", "");
            pstr.Add("@re", "");
            pstr.Add("@TaxNo", "");
            pstr.Add("@TFDays", " ");//打印日期
            pstr.Add("@Sequence", "");
            pstr.Add("@SV", "0");
            // The employee ID is passed through @FilterID to filter the results.
            pstr.Add("@FilterID", ETypeID);
            pstr.Add("@SBegin", "");
            pstr.Add("@SEnd", "");
            pstr.Add("@Sequence2", "");
            pstr.Add("@Sequence3", "");
            pstr.Add("@SDays", "");
            pstr.Add("@dtbegin", ""); //过滤信息           
            pstr.Add("@Days", "");
            // The department type goes in @TDtae.
            pstr.Add("@TDtae", StypeId);//部门类型
            pstr.Add("@MV", "");
            pstr.Add("@Ftype", "0");
            pstr.Add("@_date", "");
            // The period keyword from GetTodaySaleInfo, e.g. DateCur_Mon, goes in @Wstr.
            pstr.Add("@Wstr", StrWhere);
            // The filled dictionary is sent to Sel_BatchCheckListSum on the connection for DbName,
            // and the resulting table is returned unchanged.
            dtTotal = Cls_MyConnection.ExecuteDataTableProc("Sel_BatchCheckListSum", pstr, Cls_MyConnection.GetConnString(DbName));
            return dtTotal;
        }
        #endregion
    }
}
