/*
 * Builds and runs two dispatch-account reports over user account transaction rows. The first sums
 * Money per day and per account type and direction. The second returns sums per ActionDate and per
 * driver, or per company in one branch, and can hand back a second result table. Both methods
 * build a WHERE fragment by appending " and ..." conditions from the request model (order-type
 * rule, date range, dispatch type, group, keyword) and splice it into a fixed union query with
 * string.Format. Each opens a database context for the caller's company, runs the query through
 * DBCommon, and closes the context in a finally block.
 */
using System;
using System.Linq;
using System.Data;
using DBUtility;
using Model;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    internal partial class AccessoryBillPhoneInterface : DBUtility.PhoneInterface.BasePhoneInterface
    {

        /// <summary>
        ///  派单账户余额查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override DataTable GetUserDispatchAccountReport(GetUserDispatchAccountReportModel model)
        {
            // Starts as an empty table and is replaced by whatever DBCommon.GetDataTable returns.
            DataTable dt = new DataTable();
            // Every fragment appended to strWhere begins with " and ", so the whole string can
            // follow any existing condition, including the "1=1" placeholders used for request
            // type 2.
            string strWhere = string.Empty;
            string strSql = string.Empty;
            // Held apart from strWhere because only the union branches that join the driver table
            // as b can resolve B.GroupID. Appending it to the shared filter would put it in
            // branches with no such alias.
            string groupWhere = string.Empty;
            string companyChar = BaseBusClass.GetCompanyChar(this, model.accpower.CompanyID, LocalSystemCompanyID);

            // For both report types, rows of order type 发布市场信息 are kept only once their status is
            // 已结算, and rows of any other order type pass untouched. A market-information row that
            // is not yet settled drops out.
            if (model.requestType == 1 || model.requestType == 2)
            {
                strWhere = strWhere + string.Format(" and (A.OrderType<>{0} or(A.OrderType={0} and A.OrderSatus={1})) ", (int)EnumTaxiOrderType.发布市场信息, (int)EnumOrderSatus.已结算);
            }
            // The lower bound is inclusive. Convert.ToDateTime parses the text and throws a
            // FormatException on text it cannot read, and the parsed value is then written back
            // into the SQL as text.
            if (!string.IsNullOrEmpty(model.searchDate.datFrom))
            {
                strWhere = strWhere + string.Format(" and A.ActionDate>='{0}'", Convert.ToDateTime(model.searchDate.datFrom));
            }
            // A groupId of zero or less leaves groupWhere empty, so no group restriction reaches
            // the query.
            if (model.groupId > 0)
            {
                groupWhere = string.Format(" and B.GroupID = {0} ", model.groupId);
            }
            // Only request type 1 puts an upper date bound in this method. Type 2 is bounded below
            // by datFrom alone.
            if (model.requestType == 1)
            {
                // The month window is half-open: from the first of the month up to, but not
                // including, the first of the next month as computed by dateadd. For month 12 of
                // year Y, the bound becomes January 1 of Y+1 with no special case. If datFrom is
                // also set, both lower bounds apply and the later one decides.
                if (model.searchDate.byMonth)
                {
                    // Year and month pass through Convert.ToInt32, so only integers reach the SQL
                    // text, and text that is not numeric throws before any query runs.
                    strWhere = strWhere + string.Format(" and A.ActionDate>='{0}-{1}-1 00:00:00' ", Convert.ToInt32(model.searchDate.year), Convert.ToInt32(model.searchDate.month));
                    strWhere = strWhere + string.Format(" and A.ActionDate<dateadd(month, 1, '{0}-{1}-1 00:00:00') ", Convert.ToInt32(model.searchDate.year), Convert.ToInt32(model.searchDate.month));
                }
                else if (!string.IsNullOrEmpty(model.searchDate.datTo))
                {
                    // One day is added and the comparison is strict, so the whole of the datTo day
                    // is included. A datTo of day D becomes "ActionDate < D+1 00:00", which keeps
                    // 23:59 on day D. This applies only when byMonth is false.
                    strWhere = strWhere + string.Format(" and A.ActionDate<'{0}' ", Convert.ToDateTime(model.searchDate.datTo).AddDays(1));
                }
                // A dispatchType of zero or less, or a value no case matches, adds no condition.
                // The fixed per-branch lists in the query then decide which account types appear.
                if (model.dispatchType > 0)
                {
                    switch (model.dispatchType)
                    {
                        // Each case pins AccountType and AccountTypeID. Driver-side cases restrict
                        // only the owner type. The matching station-side "Free" cases add
                        // FromAccountID = dispatchId, which ties the rows to one station account.
                        case (int)EnumBusinessAccount.VS_FreeDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.派单);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        // Unlike the other driver cases, this one tests the receiving side
                        // (ToAccountOwenType), because the rows it wants are transfers into a
                        // driver account.
                        case (int)EnumBusinessAccount.VS_OrderedDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.预约抢单);
                            strWhere = strWhere + string.Format(" and A.ToAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        // Three account type IDs are accepted through one IN list, all limited to
                        // station-owned outgoing rows from the dispatchId account.
                        case (int)EnumBusinessAccount.VS_GatheringCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID in ({0},{1},{2})", (int)EnumUserAccountTypeID.在线支付单账户支出, (int)EnumUserAccountTypeID.CMB_支付单账户支出, (int)EnumUserAccountTypeID.CMBV18_预支付单账户支出);

                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                            break;
                        // Refuse and Back restrict only the receiving account ID, with no
                        // owner-type condition. They match whichever owner type holds that ID.
                        case (int)EnumBusinessAccount.VS_RefuseDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.过期失效);
                            strWhere = strWhere + string.Format(" and A.ToAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_BackDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.驳回);
                            strWhere = strWhere + string.Format(" and A.ToAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_GrabOrderdDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.抢预约单);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        // Same account type as VS_GrabOrderdDispatchCost, but paid from a station
                        // account and narrowed to dispatchId.
                        case (int)EnumBusinessAccount.VS_FreeGrabOrderdDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.抢预约单);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_PlanDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.定点消费);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        case (int)EnumBusinessAccount.VS_FreePlanDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.定点消费);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_MessageDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.信息部消费);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        case (int)EnumBusinessAccount.VS_FreeMessageDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.信息部消费);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                            break;
                        // This case has no driver-side counterpart in the switch. It always
                        // filters to the station account given by dispatchId.
                        case (int)EnumBusinessAccount.VS_SpecialPayDispatchCost:
                            strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.专项拨款);
                            strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                            break;
                        default:
                            break;
                    }
                }
                // Slots 0 to 3 hold the database name and filter twice over; only the driver
                // branches, which join drivers as b, get the group filter. Slots 4 and 5 stay null.
                string[] pars = new string[6];
                // The string array is passed to string.Format as its params object[] argument, so
                // element n fills placeholder {n} in the text below.
                pars[0] = Enum_DataBaseNames.CMBVDB.ToString();
                pars[1] = strWhere;
                pars[2] = Enum_DataBaseNames.CMBVDB.ToString();
                pars[3] = strWhere + groupWhere;
                // Each union branch has its own fixed AccountType, AccountTypeID list and
                // owner-type test, and strWhere narrows it further. A dispatch type whose IDs fall
                // outside a branch's list leaves that branch empty. ActionDate is cut to
                // yyyy-mm-dd by convert style 23, so sums are per calendar day. UNION removes
                // duplicates, so identical rows from two branches appear once. The final ORDER BY
                // sorts the combined result.
                strSql = string.Format(@" 
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from  CMBVDB.dbo.Tb_UserAccountDatas A
                          where AccountType=2 and AccountTypeID in (1,2,6,9,13,15,19,21) and FromAccountOwenType=2 {1}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                      union 
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from gpsvdr.dbo.Tb_UserAccountDatas a 
                          left join gpsvdr.dbo.Tb_Driver_New as b on a.FromAccountID=B.DriverID 
                          where AccountType=2 and AccountTypeID in (8,15,1,17,2) and FromAccountOwenType=1 {3}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                      union
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from  CMBVDB.dbo.Tb_UserAccountDatas A
                          where AccountType=4 and AccountTypeID in (3,19) and FromAccountOwenType=2 {1}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                      union 
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from gpsvdr.dbo.Tb_UserAccountDatas a 
                          left join gpsvdr.dbo.Tb_Driver_New as b on a.FromAccountID=B.DriverID 
                          where AccountType=4 and AccountTypeID=9 and FromAccountOwenType=1 {3}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                      union
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from  CMBVDB.dbo.Tb_UserAccountDatas A
                          where AccountType=5 and AccountTypeID in (1,2,3,6,7,8,9,13,15,17,18,19,21) and ToAccountOwenType=2 {1}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                      union 
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from gpsvdr.dbo.Tb_UserAccountDatas a 
                          left join gpsvdr.dbo.Tb_Driver_New as b on a.ToAccountID=b.DriverID  
                          where AccountType=5  and AccountTypeID in (1,8,15,17,2) and ToAccountOwenType=1 {3}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                    order by AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID desc
                     ", pars);
            }
            else if (model.requestType == 2)
            {
                // This switch mirrors the one for request type 1, but the conditions have no
                // alias. They are inserted into union branches that alias the table as A or a.
                if (model.dispatchType > 0)
                {
                    // For example, VS_GatheringCost adds "AccountTypeID in (...)" with no alias.
                    // Each branch resolves the column against its own single table.
                    switch (model.dispatchType)
                    {
                        case (int)EnumBusinessAccount.VS_FreeDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.派单);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        case (int)EnumBusinessAccount.VS_OrderedDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.预约抢单);
                            strWhere = strWhere + string.Format(" and ToAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        case (int)EnumBusinessAccount.VS_GatheringCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID in ({0},{1},{2})", (int)EnumUserAccountTypeID.在线支付单账户支出, (int)EnumUserAccountTypeID.CMB_支付单账户支出, (int)EnumUserAccountTypeID.CMBV18_预支付单账户支出);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and FromAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_RefuseDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.过期失效);
                            strWhere = strWhere + string.Format(" and ToAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_BackDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.驳回);
                            strWhere = strWhere + string.Format(" and ToAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_GrabOrderdDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.抢预约单);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        case (int)EnumBusinessAccount.VS_FreeGrabOrderdDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.抢预约单);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and FromAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_PlanDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.定点消费);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        case (int)EnumBusinessAccount.VS_FreePlanDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.定点消费);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and FromAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_MessageDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.信息部消费);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                            break;
                        case (int)EnumBusinessAccount.VS_FreeMessageDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.信息部消费);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and FromAccountID = {0} ", model.dispatchId);
                            break;
                        case (int)EnumBusinessAccount.VS_SpecialPayDispatchCost:
                            strWhere = strWhere + string.Format(" and AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                            strWhere = strWhere + string.Format(" and AccountTypeID = {0} ", (int)EnumUserAccountTypeID.专项拨款);
                            strWhere = strWhere + string.Format(" and FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                            strWhere = strWhere + string.Format(" and FromAccountID = {0} ", model.dispatchId);
                            break;
                        default:
                            break;
                    }
                }
                // Both branches receive the same filter. Only the second branch joins drivers as b,
                // so only it gets the group filter on B.GroupID.
                strSql = string.Format(@" 
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from  CMBVDB.dbo.Tb_UserAccountDatas A
                          where 1=1 {0}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                      union 
                          select convert(nvarchar(10), ActionDate, 23) ActionDate,AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID,sum(Money) Money from gpsvdr.dbo.Tb_UserAccountDatas a 
                          left join gpsvdr.dbo.Tb_Driver_New as b on a.FromAccountID=B.DriverID 
                          where 1=1 {1}
                          group by convert(nvarchar(10), ActionDate, 23),AccountType,FromAccountOwenType,ToAccountOwenType,AccountTypeID
                     ", new string[] { strWhere, strWhere + groupWhere});
            }
            // The context is chosen by the caller's company ID, so the same SQL runs against that
            // company's connection.
            DbContext mydb = OpenDBContext.cmbv.GetDbContext(model.accpower.CompanyID);
            // The finally block below closes the context even when the query throws, and the
            // exception still reaches the caller.
            try
            {
                // Laid out as alternating parameter name and value, thirty pairs from @Num0 to
                // @Num29, each value a label string.
                object[] Params = { "@Num0", "成功消费笔数", "@Num1", "成功派单笔数", "@Num2", "被抢派单笔数", "@Num3", "未预约派单笔数", "@Num4", "未派单笔数", "@Num5", "被抢预约派单笔数", "@Num6", "抢预约笔数", "@Num7", "订单级派单笔数", "@Num8", "抢订单笔数", "@Num9", "计划任务派单笔数", "@Num10", "抢计划任务笔数", "@Num11", "信息部派单笔数", "@Num12", "订阅信息笔数", "@Num13", "定点派单笔数", "@Num14", "火单任务笔数", "@Num15", "成功派单退回金额", "@Num16", "失效单笔数", "@Num17", "被抢退回金额", "@Num18", "取消退回金额", "@Num19", "恢复派单笔数", "@Num20", "驳回退回金额", "@Num21", "驳回订单笔数", "@Num22", "订单级退回金额", "@Num23", "订单级抢退笔数", "@Num24", "计划任务退回金额", "@Num25", "计划任务抢退笔数", "@Num26", "信息部退回金额", "@Num27", "信息部退回笔数", "@Num28", "专项拨款总金额", "@Num29", "专项拨款退回笔数" };
                // The returned table replaces the empty one, and the caller receives its columns:
                // ActionDate, AccountType, the two owner types, AccountTypeID and Money.
                dt = DBCommon.GetDataTable(mydb, strSql, Params);
            }
            finally
            {
                // The null check keeps the close call from running on a context that was never
                // obtained.
                if (mydb != null) OpenDBContext.cmbv.CloseDBContext(mydb);
            }
            // Returns the empty table created at the start only when DBCommon returns one. Any
            // query error has already propagated.
            return dt;
        }

        /// <summary>
        /// Returns the first table of the detail query. When the query yields a second table, it is
        /// written to GatheringATypeData, and otherwise the caller's table is left as it was.
        /// </summary>
        public override DataTable GetUserDispatchAccountDetailReport(GetUserDispatchAccountDetailReportModel model, ref DataTable GatheringATypeData)
        {
            // Stays empty when the query returns no tables at all.
            DataTable dtMaster = new DataTable();
            DataTable[] mArr;
            #region SQL
            string strWhere = string.Empty;
            string strSql = string.Empty;
            string returnStatus = BaseBusClass.GetCompanyChar(this, model.accpower.CompanyID, LocalSystemCompanyID);
            // Stays empty unless keyword type "4" carries a numeric keyword, in which case it
            // orders the combined rows.
            string sort = string.Empty;
            // Same settled-market-information rule as in the summary method. Every branch below
            // aliases the account table as A, so the prefix resolves everywhere.
            if (model.requestType == 1 || model.requestType == 2)
            {
                strWhere = strWhere + string.Format(" and (A.OrderType<>{0} or(A.OrderType={0} and A.OrderSatus={1})) ", (int)EnumTaxiOrderType.发布市场信息, (int)EnumOrderSatus.已结算);
            }
            // Inclusive lower bound, parsed by Convert.ToDateTime and applied for every request
            // type.
            if (!string.IsNullOrEmpty(model.searchDate.datFrom))
            {
                strWhere = strWhere + string.Format(" and A.ActionDate>='{0}'", Convert.ToDateTime(model.searchDate.datFrom));
            }
            // Filtering by group relies on the driver table being joined under the alias Driver in
            // the query that receives this condition.
            if (model.groupId > 0)
            {
                // Unlike the summary method, the group condition goes into the shared filter, and
                // that filter is inserted into every branch.
                strWhere = strWhere + string.Format(" and Driver.GroupID = {0} ", model.groupId);
            }
            // The date rules differ from the summary method. Here byMonth applies only to request
            // type 1, and datTo only to request type 2, with no month window for type 2.
            if (model.requestType == 1)
            {
                if (model.searchDate.byMonth)
                {
                    strWhere = strWhere + string.Format(" and A.ActionDate>='{0}-{1}-1 00:00:00' ", Convert.ToInt32(model.searchDate.year), Convert.ToInt32(model.searchDate.month));
                    strWhere = strWhere + string.Format(" and A.ActionDate<dateadd(month, 1, '{0}-{1}-1 00:00:00') ", Convert.ToInt32(model.searchDate.year), Convert.ToInt32(model.searchDate.month));
                }
            }
            if (model.requestType == 2)
            {
                if (!string.IsNullOrEmpty(model.searchDate.datTo))
                {
                    // Adding one day with a strict less-than makes datTo inclusive. Day D becomes
                    // "< D+1 00:00".
                    strWhere = strWhere + string.Format(" and ActionDate<'{0}' ", Convert.ToDateTime(model.searchDate.datTo).AddDays(1));
                }
            }
            // The same dispatch-type cases as the summary method, with the A. prefix that every
            // branch of the detail query supports.
            if (model.dispatchType > 0)
            {
                switch (model.dispatchType)
                {
                    case (int)EnumBusinessAccount.VS_FreeDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.派单);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                        break;
                    case (int)EnumBusinessAccount.VS_OrderedDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.预约抢单);
                        strWhere = strWhere + string.Format(" and A.ToAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                        break;
                    // Three account type IDs are matched through IN, limited to station-owned rows
                    // sent from the dispatchId account.
                    case (int)EnumBusinessAccount.VS_GatheringCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID in ({0},{1},{2})", (int)EnumUserAccountTypeID.在线支付单账户支出, (int)EnumUserAccountTypeID.CMB_支付单账户支出, (int)EnumUserAccountTypeID.CMBV18_预支付单账户支出);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                        strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                        break;
                    // Only the receiving account ID is fixed, with no owner-type restriction.
                    case (int)EnumBusinessAccount.VS_RefuseDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.过期失效);
                        strWhere = strWhere + string.Format(" and A.ToAccountID = {0} ", model.dispatchId);
                        break;
                    case (int)EnumBusinessAccount.VS_BackDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户转账);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.驳回);
                        strWhere = strWhere + string.Format(" and A.ToAccountID = {0} ", model.dispatchId);
                        break;
                    case (int)EnumBusinessAccount.VS_GrabOrderdDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.抢预约单);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                        break;
                    case (int)EnumBusinessAccount.VS_FreeGrabOrderdDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.抢预约单);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                        strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                        break;
                    case (int)EnumBusinessAccount.VS_PlanDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.定点消费);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                        break;
                    case (int)EnumBusinessAccount.VS_FreePlanDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.定点消费);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                        strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                        break;
                    case (int)EnumBusinessAccount.VS_MessageDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.信息部消费);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Driver);
                        break;
                    case (int)EnumBusinessAccount.VS_FreeMessageDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.信息部消费);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                        strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                        break;
                    case (int)EnumBusinessAccount.VS_SpecialPayDispatchCost:
                        strWhere = strWhere + string.Format(" and A.AccountType = {0} ", (int)EnumUserAccountType.账户支出);
                        strWhere = strWhere + string.Format(" and A.AccountTypeID = {0} ", (int)EnumUserAccountTypeID.专项拨款);
                        strWhere = strWhere + string.Format(" and A.FromAccountOwenType = {0} ", (int)EnumUserAccountOwnType.Station);
                        strWhere = strWhere + string.Format(" and A.FromAccountID = {0} ", model.dispatchId);
                        break;
                    default:
                        break;
                }
            }
            // Keyword filtering is active only when KeyWordType is given. KeyWordType with an
            // empty KeyWord still narrows the rows, as below.
            if (!string.IsNullOrEmpty(model.KeyWordType))
            {
                // With no keyword, rows are kept only when either side has a taxi number. A NULL
                // compared with != '' is not true in SQL, so rows with NULL on both sides also
                // drop out.
                if(string.IsNullOrEmpty(model.KeyWord))
                {
                    strWhere = strWhere + string.Format(" and (FromAccountTaxiNo!='' or ToAccountTaxiNo!='') ");
                }
                else
                {
                    int n;
                    // KeyWordType is compared as a string, "1" to "5". Any other value adds no
                    // condition.
                    switch (model.KeyWordType)
                    {
                        // Substring match on company or name on either side. The keyword reaches
                        // the SQL only as the @KeyWord parameter, so any % or _ it contains still
                        // acts as a LIKE wildcard.
                        case "1":
                            strWhere = strWhere + " and (FromAccountCompany like '%' + @KeyWord + '%' or ToAccountCompany like '%' + @KeyWord + '%' or FromAccountName like '%' + @KeyWord + '%' or ToAccountName like '%' + @KeyWord + '%') ";
                            break;
                        case "2":
                            // Substring match on either side's taxi number.
                            strWhere = strWhere + " and (FromAccountTaxiNo like '%' + @KeyWord + '%' or ToAccountTaxiNo like '%' + @KeyWord + '%') ";
                            break;
                        case "3":
                            // Exact equality on either side's mobile number, with no wildcards.
                            strWhere = strWhere + " and (FromAccountMobile=@KeyWord or ToAccountMobile=@KeyWord) ";
                            break;
                        case "4":
                            // Only a keyword that parses as an int adds a condition. "123" becomes
                            // FromAccountID=123, while "abc" adds nothing and leaves sort empty,
                            // so the query runs without a keyword filter.
                            if (int.TryParse(model.KeyWord, out n))
                            {
                                strWhere = strWhere + string.Format(" and FromAccountID={0} ", n);
                                // The sort text is placed only in the {1} slot, which sits after
                                // the last branch of the union, so it orders the combined result
                                // of every branch. KeyWord is passed to Format but the string has
                                // no placeholder for it. Rows are ordered by DriverID descending,
                                // then newest ActionDate first.
                                sort = string.Format(" order by DriverID desc,ActionDate desc  ", model.KeyWord);
                            }
                            break;
                        case "5":
                            if (int.TryParse(model.KeyWord, out n))
                            {
                                // Same parse rule as type "4", but on the receiving account, and
                                // no sort order is set.
                                strWhere = strWhere + string.Format(" and ToAccountID={0} ", n);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Laid out as alternating name and value: twenty-one label pairs from @Num1 to @Num21,
            // then the @KeyWord pair, 44 entries in all.
            string[] pars = new string[44];
            pars[0] = "@Num1";
            pars[1] = "用户级派单消费";
            pars[2] = "@Num2";
            pars[3] = "被抢掉派单消费";
            pars[4] = "@Num3";
            pars[5] = "预约单消费";
            pars[6] = "@Num4";
            pars[7] = "未预约派单收取";
            pars[8] = "@Num5";
            pars[9] = "未派单收取";
            pars[10] = "@Num6";
            pars[11] = "预约单被抢掉";
            pars[12] = "@Num7";
            pars[13] = "预约单退回";
            pars[14] = "@Num8";
            pars[15] = "未付款退回";
            pars[16] = "@Num9";
            pars[17] = "驳回退回";
            pars[18] = "@Num10";
            pars[19] = "抢派（预约）单";
            pars[20] = "@Num11";
            pars[21] = "抢派（预约）单";
            pars[22] = "@Num12";
            pars[23] = "扣点";
            pars[24] = "@Num13";
            pars[25] = "定点消费";
            pars[26] = "@Num14";
            pars[27] = "定点消费";
            pars[28] = "@Num15";
            pars[29] = "市场信息费";
            pars[30] = "@Num16";
            pars[31] = "被派发市场信息";
            pars[32] = "@Num17";
            pars[33] = "阅读市场信息";
            pars[34] = "@Num18";
            pars[35] = "被阅读信息";
            pars[36] = "@Num19";
            pars[37] = "抢阅市场信息费";
            pars[38] = "@Num20";
            pars[39] = "专项拨款费用";
            pars[40] = "@Num21";
            pars[41] = "支付单入账";
            pars[42] = "@KeyWord";
            // @KeyWord is always bound, with a null keyword sent as an empty string. The keyword
            // conditions that use it are added only when KeyWord is non-empty.
            pars[43] = model.KeyWord ?? string.Empty;
            // Placeholders: {0} is the shared filter and appears in every branch, {1} is the
            // optional sort after the last branch, {2} is the driver owner-type value, and {3} is
            // the 预约单 order type. UNION ALL keeps duplicate rows, unlike the summary method. The
            // second branch relabels type-3 rows as 5 when the order is not 预约单 and has no match
            // in the free-dispatch table on UserTable and DataID = OrderID. The third keeps type 3
            // for 预约单 orders. The type-22 branch groups by company and returns the company ID
            // under the DriverID column.
            strSql = string.Format(@"  SELECT ActionDate,AccountTypeID,Driver.DriverID,convert(decimal(18,1),sum(Money)) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 AND A.AccountTypeID in (1,2) AND FromAccountOwenType={2}  {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,5 AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 and A.AccountTypeID=3 and  FromAccountOwenType= {2} and OrderType!={3} {0} 
                        and not EXISTS (SELECT * FROM [192.168.0.100].CMBVDB.dbo.Tb_FreeDispatchOrderDatas b where  a.UserTable=b.UserTable and a.DataID = b.OrderID)
                      group by ActionDate,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 and  ((A.AccountTypeID =3 and OrderType={3}) or A.AccountTypeID =6 )   and  A.FromAccountOwenType={2} {0}
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,convert(decimal(18,1),sum(Money)) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.ToAccountID=Driver.DriverID 
                      where  A.AccountType=5 and A.AccountTypeID  in (1,3,4,6,7,8,13,17,18)    and  ToAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 and (A.AccountTypeID =9 or  A.AccountTypeID =13)  and A.FromAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 and (A.AccountTypeID =15 or A.AccountTypeID =9 ) and A.FromAccountOwenType={2}  {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 and A.AccountTypeID =9 AND  FromAccountOwenType={2} {0}  
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 and (A.AccountTypeID =17 or A.AccountTypeID =9 ) and    FromAccountOwenType={2}  {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.ToAccountID=Driver.DriverID 
                      where  A.AccountType=5 and A.AccountTypeID=8   and  ToAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.ToAccountID=Driver.DriverID 
                      where  A.AccountType=5 and A.AccountTypeID=18   and  ToAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=4 and A.AccountTypeID =19   and  FromAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.ToAccountID=Driver.DriverID 
                      where  A.AccountType=5 and A.AccountTypeID =19   and  ToAccountOwenType={2} {0}     
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=4 and A.AccountTypeID =19   and  FromAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=4 and A.AccountTypeID =19   and  FromAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=4 and A.AccountTypeID =19   and  FromAccountOwenType={2} {0}  
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.ToAccountID=Driver.DriverID 
                      where  A.AccountType=5 and A.AccountTypeID =19   and  ToAccountOwenType={2} {0}  
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=4 and A.AccountTypeID =20   and  FromAccountOwenType={2} {0} 
                      group by ActionDate,AccountTypeID,Driver.DriverID 
                    union all  SELECT ActionDate,AccountTypeID,Company.CompanyID DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Company as Company on A.FromAccountID=Company.CompanyID left join Tb_Driver_New as Driver on A.FromAccountID=Driver.DriverID 
                      where  A.AccountType=2 and A.AccountTypeID =22  and  FromAccountOwenType=1 {0} 
                      group by ActionDate,AccountTypeID,Company.CompanyID 
                    union all SELECT ActionDate,AccountTypeID,Driver.DriverID,sum(Money) Money2
                      from [192.168.0.100].CMBVDB.dbo.Tb_UserAccountDatas A left join Tb_Driver_New as Driver on A.ToAccountID=Driver.DriverID 
                      where  A.AccountType=5 and (A.AccountTypeID =16 or A.AccountTypeID =27 or A.AccountTypeID =33) and ToAccountOwenType={2}  {0}
                      group by ActionDate,AccountTypeID,Driver.DriverID {1}
                     "
                     , strWhere
                     , sort
                     , (int)EnumUserAccountOwnType.Driver
                     , (int)EnumTaxiOrderType.预约单);
            #endregion
            // The context is opened per company, as in the summary method.
            DbContext mydb = OpenDBContext.cmbv.GetDbContext(model.accpower.CompanyID);
            try
            {
                // GetFillData returns one table per result set the SQL produces.
                mArr = DBCommon.GetFillData(mydb, strSql, pars);
                // The count check keeps mArr[0] from being read when no result set came back, in
                // which case dtMaster stays empty.
                if (mArr.Count() > 0)
                {
                    dtMaster = mArr[0];
                    // GatheringATypeData is assigned only when a second table exists, so the
                    // caller must not assume it was refreshed.
                    if (mArr.Count() > 1) GatheringATypeData = mArr[1];
                }
            }
            finally
            {
                // Closes the context whether or not the fill succeeded. A failure still propagates
                // after this.
                if (mydb != null) OpenDBContext.cmbv.CloseDBContext(mydb);
            }
            // The master table goes back to the caller, and the optional second table has already
            // been handed over through the ref parameter.
            return dtMaster;
        }
    }
}
