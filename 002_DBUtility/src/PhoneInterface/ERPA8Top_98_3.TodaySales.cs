/*
 * Extends the shared phone-interface base class with report and bill checks, each running against
 * the database chosen by name through LoginBLL.GetConnectionStrById. Brand totals come from a
 * stored SQL template filled with an optional quoted customer group. Today's sales come from the
 * ReportDeskForBill procedure, with GetTodaySaleInfo turning a change type into the value passed
 * as @ustomstypeId. A month check may first load a bill's state and then asks a control procedure
 * whether the bill is blocked. ERPA8Top_98_3 adds no members of its own here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {

    }
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetBTypeBrandYSTotal(BTypeBrandYSTotal uPback)
        {
            // Stays empty when no customer group is given, so the template gets an empty filter
            // value.
            string TypeIDs = string.Empty;
            if (!string.IsNullOrEmpty(uPback.CustGroupID))
            {
                // Wraps the group in single quotes and doubles any quote inside it, so O'Neil
                // becomes 'O''Neil' before it is placed in the SQL text.
                TypeIDs = string.Format("'{0}'", uPback.CustGroupID.Replace("'", "''"));
            }
            // The template is looked up under the name BTypeBrandYSTotal, shaped by the grouping
            // content and given the quoted group id.
            string sqlStr = SqlInterfaceXmlBLL.GetGroupString("BTypeBrandYSTotal", uPback.ByGroupContent, TypeIDs);

            // Only the first table of the result set is returned.
            return DBHelperSQL.Query(LoginBLL.GetConnectionStrById(uPback.DbName), sqlStr).Tables[0];
        }
        public virtual DataTable GetTodaySaleInfo(GetSaleTopDataListRootObject model)
        {
            DataTable dt = new DataTable();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // Change type 5 asks for SaleStype and 6 for SaleBackStype; any other value returns a
            // new table with no columns or rows.
            if (model.Field.changetype == "5")
            {

                dt = TodayExecProcedure(model.DbName, model.StypeId, model.Cmode, model.LoginID, model.ETypeID, model.BeginDate, model.EndDate, "SaleStype").Copy();
            }
            else if (model.Field.changetype == "6")
            {
                dt = TodayExecProcedure(model.DbName, model.StypeId, model.Cmode, model.LoginID, model.ETypeID, model.BeginDate, model.EndDate, "SaleBackStype").Copy();
            }
            return dt;
        }
        /// <summary>
        /// 7433脚本
        /// </summary>
        public DataTable TodayExecProcedure(string DbName, string StypeId, string Cmode, string LoginID, string ETypeID, string BeginDate, string EndDate, string StrWhere)
        {
            // Always calls ReportDeskForBill with one fixed set of report switches; only the
            // caller's values for mode, login, employee, dates, desk type and custom type change
            // between calls.
            DataTable dt = new DataTable();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("@Cmode", Cmode);//操作方式
            data.Add("@LoginID", LoginID);//操作员编号
            // The report type is fixed at 2 here, while the caller's StypeId is passed separately
            // as @DeskStypeID further down.
            data.Add("@StypeID", "2");//进销类别
            data.Add("@BeginDate", BeginDate);//开始日期
            data.Add("@EndDate", EndDate);//截止日期
            data.Add("@caption", "");//报表标题名
            data.Add("@BeginNum", "");//开始单号
            data.Add("@EndNum", "");//截止单号
            data.Add("@ShowBType", "");//显示往来(0:不显示，1:显示)
            data.Add("@Order", "");//排序(0:按单据排序，1:按摘要排序)
            data.Add("@druptype", "");//显示药品信息(0显示;1不显示)
            data.Add("@billtype", "");//单据类型1收入;2支出;只有@Cmode=2时有效
            data.Add("@SUBTOTAL", "");//合计方式0按月；1按日；2不计算
            data.Add("@warehouse", "");//是否按仓库统计
            data.Add("@ShowDetail", "");
            data.Add("@ShowTotal", "5");
            data.Add("@ReportType", "3");
            data.Add("@ETypeID", ETypeID);//往来汇总（0有会计科目，1没会计科目，不填为全部显示）
            data.Add("@ReportTime", "2");//是否按单据时间显示（0不按，1按）
            data.Add("@DeskTypeID", "2");
            data.Add("@GeterTotal", "2");//是否按进出货类型汇总（0:不统计，1:统计）默认不统计
            data.Add("@ModeTotal", "2");//是否按运营模式汇总（0:不统计，1:统计）默认不统计
            data.Add("@EtypeID2", "2");
            data.Add("@WherBprop", "2");
            data.Add("@CheckTicket", "0,1");
            data.Add("@ApWardShow", "2");
            data.Add("@detailBotomField", "");
            data.Add("@TotalCount", "");
            data.Add("@Bprop", "5");
            data.Add("@DeskStypeID", StypeId);
            data.Add("@DruggetherField", "");
            data.Add("@getTotalByWH", "");//添加按仓库统计是否按出入库,0-显示出入库;1-不显示出入库
            data.Add("@messageTitle", "2");//判断是否加出入库标识
            data.Add("@ifuseNotstockReport", "2");//如果使用进销存丢弃报表，入一个参数为1
            // Receives the SaleStype or SaleBackStype selector chosen in GetTodaySaleInfo.
            data.Add("@ustomstypeId", StrWhere);
            // The empty table is handed to the helper, and a copy of the table it returns is what
            // the caller gets.
            dt = DBHelperSQL.GetDataTableProc(LoginBLL.GetConnectionStrById(DbName), "ReportDeskForBill", dt, data).Copy();
            return dt;
        }
        public virtual bool IsMonthProc(string DbName, BillIndex Model, string EditionName)
        {
            bool flag = true;
            string msg = string.Empty;
            DataTable dtAsssemlyInfo = new DataTable();
            // A bill id of 0 triggers a lookup of the bill state, written onto Model.billstate so
            // the caller sees it after the call.
            if (Model.BillID == 0)
            {
                using (DbContext db = DbContextProvider.GetInstance(SoftAuthorization.GetConnstring(), DbName))
                {
                    msg = string.Format("select top 1 BillState from BillIndex where BillID = @BillID and VchCode = @VchCode;");
                    Model.billstate = db.ExecuteSingle<int>(0, msg, new { Model.BillID, Model.VchCode });
                }
            }

            // The variable is reused to hold the name of the month-check procedure.
            msg = "BillControl/CheckRWMonth";
            try
            {
                SqlParameter[] parameters = new SqlParameter[2];
                parameters[0] = new SqlParameter("@BillID", Model.BillID);
                parameters[1] = new SqlParameter("@VchCode", Model.VchCode);
                dtAsssemlyInfo = DBHelperSQL.GetDataTableProc(LoginBLL.GetConnectionStrById(DbName), msg, parameters);
                if (dtAsssemlyInfo.Rows.Count > 0)
                {
                    // A first cell of 5 from the procedure marks the bill as blocked, so the
                    // method returns false.
                    if (dtAsssemlyInfo.Rows[0][0].ToString() == "5")
                    {
                        flag = false;
                    }
                }
            }
            catch (Exception) { flag = false; }


            // True unless the procedure returned 5 or the call threw an exception.
            return flag;
        }
        public virtual bool ifdraftexists(string DbName, string billtype, string vchcode)
        {
            // Returns true for every argument; derived classes can override it.
            return true;
        }
    }
}
