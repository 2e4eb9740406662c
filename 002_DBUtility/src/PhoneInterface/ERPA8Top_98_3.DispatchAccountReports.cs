/*
 * Runs two account-report queries for a passenger-vehicle dispatch view: a summary report and a
 * detail report, both read from AccountReport and tied to vehicles in TBusCar. Each method
 * decrypts the caller's user, auth and login type, and limits rows to the companies returned by
 * GetAllSubCompanyIDStr, leaving out companies flagged IsShow = 1 with name 'CostCenter'. Each
 * builds optional WHERE fragments from the request model and appends them to a plain row query. It
 * then appends a grouped per-vehicle aggregate query, sends both as one SQL batch, and disposes
 * the DbContext afterwards. The detail method returns one chosen result table and hands a second
 * one back through its ref parameter.
 */
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 3.98版本接口
    /// </summary>
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {
        #region 获取司机挂靠公司车辆客车
        /// <summary>
        /// 获取司机挂靠公司车辆客车
        /// </summary>
        /// <param name="model">model</param>
        /// <returns>司机挂靠公司车辆客车</returns>
        public override DataTable GetUserDispatchAccountReport(GetUserDispatchAccountReportModel model)
        {
            // Returned as is, an empty table with no columns, if the query call throws before
            // assigning it.
            DataTable dt = new DataTable();
            string timeWhere = string.Empty;
            string extWhere = string.Empty;
            string buscarWhere = string.Empty;
            //当前登录用户的所在公司的所有下级公司
            string companyID = GetAllSubCompanyIDStr(DESEncrypt.Decrypt(model.userID), DESEncrypt.Decrypt(model.auth), "");

            // Monthly and yearly reports use the same filter, on both year_ and month_. Other
            // report types add no time filter.
            if (model.reportType == (int)EnumReportType.月报 || model.reportType == (int)EnumReportType.年报)
            {
                // Single quotes are doubled before the values go inside SQL string literals, and a
                // null year or month becomes ''. For example, year "20'2" becomes year_ = '20''2'.
                timeWhere = string.Format(" and year_ = '{0}' and month_ = '{1}'", (model.year ?? string.Empty).Replace("'", "''"), (model.month ?? string.Empty).Replace("'", "''"));
            }
            if (model.isOwner == 1)
            {
                extWhere = string.Format(" and VehicleID in (select VehicleID from TVehicle where VehicleOwner ='{0}')", (model.vehicleOwner ?? string.Empty).Replace("'", "''"));
            }
            // When isOwner and isConsign are both 1, this assignment replaces the owner filter, so
            // only the consign filter applies.
            if (model.isConsign == 1)
            {
                extWhere = string.Format(" and VehicleID in (select VehicleID from TVehicle where IsConsign = '{0}' and ConsignDriver = '{1}')", (model.consignVehicle ?? string.Empty).Replace("'", "''"), (model.consignDriver ?? string.Empty).Replace("'", "''"));
            }
            // Login types "1" and "2" are further limited to the vehicle list that GetUserBuscars
            // returns. It is placed unquoted inside in(...), so it must already be a valid SQL
            // list.
            if (DESEncrypt.Decrypt(model.loginType) == "1" || DESEncrypt.Decrypt(model.loginType) == "2")
            {
                buscarWhere = string.Format(" and buscar in ({0})", GetUserBuscars(model.userID, model.auth));
            }
            // The row query applies every optional filter. companyID is placed inside in(...) as
            // given, so it must already be a comma-separated SQL list. The second subquery removes
            // CostCenter companies that are shown.
            string sqlExc1 = "select * from AccountReport where 1=1" + timeWhere + extWhere + buscarWhere +
                             " and departno in(select CompanyID from TOrganization where CompanyID in(" + companyID + @"))
                            and departno not in (select CompanyID from TOrganization where IsShow = 1 and CompnayName = 'CostCenter' 
                            and CompanyID in(" + companyID + @"))";
            // PubGetArea sets the area for the request language. m_V_AreaEN is then read from the
            // same helper, so the two calls must stay in this order.
            DBHelperSQLP.PubGetArea(model.Language);
            var areaName = DBHelperSQLP.m_V_AreaEN;
            // The aggregate query groups AccountReport rows by vehicle and driver. It applies only
            // the company filters, not the time, owner, consign or login filters above. Each sum
            // counts its column only when the area value is '四川' or 'Sichuan', and realincome
            // counts only rows whose etc is null. The twelve area placeholders all receive the
            // same value.
            string sqlExc2 = string.Format(@" 
                        select s.buscar buscarid,case when b.TelePhone is null then '' else b.TelePhone end DriverPhone, 
                        case when b.LinkMan is null then '' else b.LinkMan end DriverName,s.buscarVin,
                        case when s.etc is null then '' else s.etc end  etc, 
                        sum(case when ({0}='四川' or {1}='Sichuan') then case when s.etc is null then s.realincome else 0 end else case when s.etc is null then s.realincome else 0 end end) realincome,
                        sum(case when ({2}='四川' or {3}='Sichuan')  then s.ExchangeProfitFromNxRMB else 0 end ) ExchangeProfitFromNxRMB,
                        sum(case when ({4}='四川' or {5}='Sichuan')  then s.ExchangeProfitFromCostRMB else 0 end ) ExchangeProfitFromCostRMB,
                        sum(case when ({6}='四川' or {7}='Sichuan')  then s.ExchangeProfitFromClaimRMB else 0 end ) ExchangeProfitFromClaimRMB,
                        sum(case when ({8}='四川' or {9}='Sichuan')  then s.ExchangeProfitFromPaymentForRMB else 0 end ) ExchangeProfitFromPaymentForRMB,
                        sum(case when ({10}='四川' or {11}='Sichuan' )  then s.CashbackFromBankRMB else 0 end )  CashbackFromBankRMB  
                        from TBusCar b
                            left join AccountReport s on s.busCarID = b.BusCarID   
                            left join [TOrganization] t on b.OrgID=t.CompanyID  
                            left join TOrganization t2 on t2.Code=t.Code and t2.CompnayName=t.CompnayName and t2.ParentID='cb1380cb-aa27-4745-aec3-64788866a780'  
                            left join [TBusRoute] r on r.busRouteID=s.busRouteID  
                            where s.departno is not null and  b.IsActive='1' and b.IsHave='1'  and s.departno in (select CompanyID from TOrganization where CompanyID in({12}))
                            and s.departno not in (select CompanyID from TOrganization where IsShow = 1 and CompnayName = 'CostCenter' 
                            and CompanyID in({13}))
                        group by b.LinkMan ,b.TelePhone ,  s.buscarVin, s.buscar ,s.etc
                         ", areaName, areaName, areaName, areaName, areaName, areaName, areaName, areaName,
                                                    areaName, areaName, areaName, areaName, companyID, companyID);
            // Both SELECTs go in one batch. sqlExc2 starts with a line break, so the statements
            // stay apart.
            string sql = sqlExc1 + sqlExc2;
            // The connection string is the "Conn" app setting, decrypted with
            // CommonHelper.SecurityKeys.
            DbContext context = DbContext.NewDB(Basic.Framework.Configuration.AppConfigHelper.GetAppSetting("Conn").DecryptDES(Basic.Framework.Common.CommonHelper.SecurityKeys), model.userID);
            try
            {
                dt = context.GetDataTable(sql, null, null, true, CommandType.Text);
            }
            finally
            {
                // The finally block disposes the context even when the query throws, and the
                // exception still reaches the caller.
                if (context != null)
                    context.Dispose();
            }
            return dt;
        }
        #endregion

        #region 获取司机挂靠公司车辆详情客车
        /// <summary>
        /// 获取司机挂靠公司车辆详情客车
        /// </summary>
        /// <param name="model">model</param>
        /// <returns>司机挂靠公司车辆详情客车</returns>
        public override DataTable GetUserDispatchAccountDetailReport(GetUserDispatchAccountDetailReportModel model, ref DataTable GatheringATypeData)
        {
            DataTable dt = new DataTable();
            // Starts as an empty array, so the count check below fails if the query call throws
            // before assigning it.
            DataTable[] tables = new DataTable[0];
            string timeWhere = string.Empty; //查询时间条件
            string extWhere = string.Empty; //附加 我的车辆-产权车辆、我的车辆-承包车辆这两列的条件
            string buscarWhere = string.Empty;  //根据车辆查询条件
            string driverPhoneWhere = string.Empty; //根据司机电话查询条件
            string driverNameWhere = string.Empty; //根据司机姓名查询条件
            //当前登录用户的所在公司的所有下级公司
            string companyID = GetAllSubCompanyIDStr(DESEncrypt.Decrypt(model.userID), DESEncrypt.Decrypt(model.auth), "");
            string exceptExsql = string.Empty;//过滤特殊account字段数据
            // These account_id values are excluded from the detail rows through the not in clause
            // built below.
            string[] jsnarray = new string[] {"3ea25ef2-8b83-4c7d-85fd-46bac58eb9c3","53d933d9-f19f-472b-b53e-7e96f9a2e237",
                    "d04f4a18-d4fd-4f51-ace3-2ac8aac0f6ce","02aafa5d-ecde-4dd4-87b6-2485c92c30c7","07ce3816-62b1-4e5a-85b7-f72538c55c77",
                    "72d5fbd5-060c-4db3-91fd-38465cadb482","392b6890-ef41-45db-808c-70f062b6117c","4248506b-f300-4150-92fd-97777a1a913e",
                    "611e02ca-7b66-4ce9-a51c-eebdb964f54f","b76268bf-1a0d-47a1-bf76-a479883f8b2c","d024e81b-b79b-4b80-9454-e6b3b64d783a",
                    "ece4ea12-5bc8-4760-96dd-7344e22f9cf6"
                    };
            string account_id = "";
            if (model.reportType == (int)EnumReportType.月报 || model.reportType == (int)EnumReportType.年报)
            {
                timeWhere = string.Format(" and year_ = '{0}' and month_ = '{1}'", (model.year ?? string.Empty).Replace("'", "''"), (model.month ?? string.Empty).Replace("'", "''"));
            }
            if (model.isOwner == 1)
            {
                extWhere = string.Format(" and ( a.busCarID in (select BusCarID from TVehicle where VehicleOwner ='{0}'))", (model.vehicleOwner ?? string.Empty).Replace("'", "''"));
            }
            // When both flags are 1, this replaces the owner filter. The consign value here comes
            // from model.IsConsign, converted to a string.
            if (model.isConsign == 1)
            {
                extWhere = string.Format(" and ( a.busCarID in (select BusCarID from TVehicle where IsConsign = '{0}' and ConsignDriver = '{1}'))", (Convert.ToString(model.IsConsign) ?? string.Empty).Replace("'", "''"), (model.consignDriver ?? string.Empty).Replace("'", "''"));
            }
            if (DESEncrypt.Decrypt(model.loginType) == "1" || DESEncrypt.Decrypt(model.loginType) == "2")
            {
                // The vehicle list comes from TUserBusCar for the decrypted user ID, in a
                // subquery, instead of from a helper call.
                buscarWhere = string.Format(" and buscar in (select BusCarID from TUserBusCar where  UserID='{0}')", (DESEncrypt.Decrypt(model.userID) ?? string.Empty).Replace("'", "''"));
            }
            // A specific vehicle is appended with +=, so it narrows any login-type limit set just
            // above.
            if (!string.IsNullOrEmpty(model.buscarID))
            {
                buscarWhere += string.Format(" and buscar ='{0}'", model.buscarID.Replace("'", "''"));
            }
            // The driver phone is matched against the remark column of AccountReport.
            if (!string.IsNullOrEmpty(model.DriverPhone))
            {
                driverPhoneWhere += string.Format(" and remark ='{0}'", model.DriverPhone.Replace("'", "''"));
            }
            // The driver name is matched against the lastUser column.
            if (!string.IsNullOrEmpty(model.DriverName))
            {
                driverNameWhere += string.Format(" and lastUser ='{0}'", model.DriverName.Replace("'", "''"));
            }
            // When the AccountCorrespondFinancialAccount setting is present, only account_id
            // values that start with it are kept, through LIKE 'value%'. When it is missing or
            // empty, no prefix filter is added.
            if (!(string.IsNullOrEmpty(Basic.Framework.Configuration.AppConfigHelper.GetAppSetting("AccountCorrespondFinancialAccount"))))
            {
                string correspondFinancialAccount = Basic.Framework.Configuration.AppConfigHelper.GetAppSetting("AccountCorrespondFinancialAccount");
                account_id = string.Format(" and a.account_id like '{0}%' ", correspondFinancialAccount);
            }

            // The IDs are joined with "','" and wrapped in '{0}' below, which yields a quoted SQL
            // list. For example, IDs x and y become "x','y", and then ('x','y').
            exceptExsql = string.Join("','", jsnarray);


            DBHelperSQLP.PubGetArea(model.Language);
            var areaName = DBHelperSQLP.m_V_AreaEN;
            // string.Format runs on the whole concatenated text, so {0} is filled with the
            // excluded-ID list after all the filters are appended. Rows are sorted by amountShr,
            // from highest to lowest.
            string sqlExc1 = string.Format(@"select   a.fenname,a.amount ,a.amountShr , a.lastUser,a.remark,a.etc,a.buscar,a.buscarVin,a.departno 
                from AccountReport a where a.account_id not in ('{0}')" + timeWhere + extWhere + buscarWhere + driverPhoneWhere + driverNameWhere + account_id +
                                                   " and departno in(select CompanyID from TOrganization where CompanyID in(" + companyID + @"))
                            and departno not in (select CompanyID from TOrganization where IsShow = 1 and CompnayName = 'CostCenter' 
                            and CompanyID in(" + companyID + ")) order by a.amountShr desc", exceptExsql);

            // The per-vehicle aggregate adds organisation, status and the remark1/remark2 type
            // columns to the grouping. A null remark1 becomes ''. Like the summary query, it
            // applies only the company filters and sums the columns only for the Sichuan area
            // values.
            string sqlExc2 = string.Format(@"
                        select t.orgID,t.orgName,s.buscar,s.lastUser,b.BusCarID,b.Status status ,case when s.remark1 is null then '' else s.remark1 end type_,s.remark2 type_2,
                        case when b.TelePhone is null then '' else b.TelePhone end DriverPhone,case when b.LinkMan is null then '' else b.LinkMan end DriverName,
                        sum(case when ({0}='四川' or {1}='Sichuan') then s.realincome else 0 end) realincome,
                        sum(case when ({2}='四川' or {3}='Sichuan') then s.ExchangeProfitFromNxRMB else 0 end) ExchangeProfitFromNxRMB,
                        sum(case when ({4}='四川' or {5}='Sichuan') then s.ExchangeProfitFromCostRMB else 0 end) ExchangeProfitFromCostRMB,
                        sum(case when ({6}='四川' or {7}='Sichuan') then s.ExchangeProfitFromClaimRMB else 0 end ) ExchangeProfitFromClaimRMB,
                        sum(case when ({8}='四川' or {9}='Sichuan') then s.ExchangeProfitFromPaymentForRMB else 0 end ) ExchangeProfitFromPaymentForRMB,
                        sum(case when ({10}='四川' or {11}='Sichuan') then s.CashbackFromBankRMB else 0 end ) CashbackFromBankRMB
                        from TBusCar b
                        left join AccountReport s on s.busCarID = b.BusCarID
                        left join TOrganization t on b.OrgID=t.CompanyID 
                        left join TOrganization t2 on t2.Code=t.Code and t2.CompnayName=t.CompnayName and t2.ParentID='cb1380cb-aa27-4745-aec3-64788866a780'
                        left join TBusRoute r on r.busRouteID=s.busRouteID
                        where s.departno is not null and b.IsActive='1' and b.IsHave='1' and s.departno in(select CompanyID from TOrganization where CompanyID in({12}))
                            and s.departno not in (select CompanyID from TOrganization where IsShow = 1 and CompnayName = 'CostCenter' 
                            and CompanyID in({13}))
                        group by b.LinkMan ,b.TelePhone ,s.buscar , t.orgID,t.orgName,s.lastUser,b.BusCarID,b.Status,s.remark1,s.remark2 
                        ", areaName, areaName, areaName, areaName, areaName, areaName, areaName, areaName, areaName,
                                                   areaName, areaName, areaName, companyID, companyID);

            // Both SELECTs are sent as one batch, and GetDataSets returns one DataTable for each
            // result set it produces.
            string sql = sqlExc1 + sqlExc2;

            DbContext context = DbContext.NewDB(Basic.Framework.Configuration.AppConfigHelper.GetAppSetting("Conn").DecryptDES(Basic.Framework.Common.CommonHelper.SecurityKeys), model.userID);
           
            try
            {
                //查询正常客车车辆
                tables = context.GetDataSets(sql, null, null, true, CommandType.Text);
                // When more than three tables come back, the fourth becomes the return value and
                // the fifth goes to GatheringATypeData. Otherwise the return is an empty table and
                // the ref argument keeps the caller's value.
                if (tables.Count() > 3)
                {
                    dt = tables[3];
                    GatheringATypeData = tables[4];
                }
            }
            finally
            {
                // The context is released here whether or not the query succeeds.
                if (context != null)
                    context.Dispose();
            }
            return dt;
        }
        #endregion
    }
}
