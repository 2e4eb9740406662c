/*
 * Exposes JSON-returning ASMX web methods that act as thin gateways to the business layer for
 * reports, bill-entry lookups, sign-in tracking, cloud printing, attendance lists and bill or
 * reason submissions. A request string from the client is parsed into a typed request model,
 * handed to a BLL object obtained from BllFactory, and the BLL's answer is shaped into the reply.
 * The methods keep no state of their own and each call asks the factory for its BLL, so they can
 * be called in any order. SubmitExchangePrizeBill is the one method with a branch: it can raise a
 * bill-submission event before submitting the exchange-prize bill.
 */
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Text;
using System.Security.Cryptography;
using BLL;
using Model;
using Newtonsoft.Json;

namespace EVTAVIA
{
  public partial class AndroidWebSevice : System.Web.Services.WebService
  {
    #region 7.4
    #region 进度任务
    /// <summary>
    /// 进度任务：获取进度任务的年度（7.4+）
    /// </summary>
    [WebMethod(Description = "进度任务：获取进度任务的年度（7.4+）"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetTaskScheduleYearList(string BelratorValue)
    {
      // Every method in this file follows the same three steps. It parses the BelratorValue string
      // into that method's request model with analyzeOTW, gets the BLL from BllFactory, and passes
      // the BLL result through ReturnValue. For a ScriptMethod JSON call, the parameter name
      // BelratorValue is the key clients send in the request body, so renaming it breaks every
      // caller.
      Model.JsonClass.GetTaskScheduleYearListObject _model = analyzeOTW<Model.JsonClass.GetTaskScheduleYearListObject>.analyzeOTWValue(BelratorValue);
      // Both task-schedule methods go through GetBusinessInReport, one for the year list and one
      // for the report, each parsing into its own request model.
      BLL.Interface.GetBusinessInReport _bll = BLL.BllFactory.GetBusinessInReport();
      // analyzeOTW is used with two type arguments per call: the request model type for parsing
      // and string for building the reply, so the reply step does not depend on which model was
      // parsed.
      return analyzeOTW<string>.ReturnValue(_bll.GetTaskScheduleYearList(_model));
    }
    /// <summary>
    /// 进度任务：获取进度任务报表（7.4+）
    /// </summary>
    [WebMethod(Description = "进度任务：获取进度任务报表（7.4+）"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetTaskScheduleReport(string BelratorValue)
    {
      Model.JsonClass.GetTaskScheduleReportObject _model = analyzeOTW<Model.JsonClass.GetTaskScheduleReportObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.GetBusinessInReport _bll = BLL.BllFactory.GetBusinessInReport();
      return analyzeOTW<string>.ReturnValue(_bll.GetTaskScheduleReport(_model));
    }
    #endregion
    #endregion

    #region 7.5
    #region 数据分析

    /// <summary>
    /// 流失客户统计表（7.5+）
    /// </summary>
    [WebMethod(Description = " 流失客户统计表（7.5+）"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string LossCustomerReport(string BelratorValue)
    {
      Model.JsonClass.LossCustomerReportObject _model = analyzeOTW<Model.JsonClass.LossCustomerReportObject>.analyzeOTWValue(BelratorValue);
      // The loss-customer report is served by Belrator_BTypeNoteBLL rather than by one of the
      // report BLLs.
      BLL.Interface.Belrator_BTypeNoteBLL _bll = BLL.BllFactory.Belrator_BTypeNoteBLL();
      return analyzeOTW<string>.ReturnValue(_bll.LossCustomerReport(_model));
    }
    /// <summary>
    /// 开单：获取往来单位的应收应付余额 7.5+ 
    /// </summary>
    [WebMethod(Description = " 开单：获取往来单位的应收应付余额 7.5+ "),
    ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetBTypeAPARTotal(string BelratorValue)
    {
      Model.JsonClass.GetBTypeAPARTotalObject _model = analyzeOTW<Model.JsonClass.GetBTypeAPARTotalObject>.analyzeOTWValue(BelratorValue);
      // GetBTypeAPARTotal and GetPTypeStockCargoQty both route through GetStockReport, so a change
      // to that interface affects both of these bill-entry lookups.
      BLL.Interface.GetStockReport _bll = BLL.BllFactory.GetStockReport();
      return analyzeOTW<string>.ReturnValue(_bll.GetBTypeAPARTotal(_model));
    }
    /// <summary>
    /// 开单：表身获取、搜索商品库存序列号接口 7.5+ 
    /// </summary>
    [WebMethod(Description = " 开单：表身获取、搜索商品库存序列号接口 7.5+ "),
    ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string BillBodyGetPTypeSerial(string BelratorValue)
    {
      Model.JsonClass.BillBodyGetPTypeSerialObject _model = analyzeOTW<Model.JsonClass.BillBodyGetPTypeSerialObject>.analyzeOTWValue(BelratorValue);
      // GetSerialTrack is used by this method alone in the file.
      BLL.Interface.GetSerialTrack _bll = BLL.BllFactory.GetSerialTrack();
      return analyzeOTW<string>.ReturnValue(_bll.BillBodyGetPTypeSerial(_model));
    }
    /// <summary>
    /// 开单：商品，多货位即时库存数量获取接口 7.5+ 
    /// </summary>
    [WebMethod(Description = " 开单：商品，多货位即时库存数量获取接口 7.5+ "),
    ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetPTypeStockCargoQty(string BelratorValue)
    {
      Model.JsonClass.GetPTypeStockCargoQtyObject _model = analyzeOTW<Model.JsonClass.GetPTypeStockCargoQtyObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.GetStockReport _bll = BLL.BllFactory.GetStockReport();
      return analyzeOTW<string>.ReturnValue(_bll.GetPTypeStockCargoQty(_model));
    }
    #endregion
    #region 终端相关
    /// <summary>
    /// 轨迹查询：获取轨迹查询管辖权限的用户列表（7.5+，小程序用）
    /// </summary>
    [WebMethod(Description = " 轨迹查询：获取轨迹查询管辖权限的用户列表（7.5+，小程序用） "),
    ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetUserSignDataUserList(string BelratorValue)
    {
      // The track user list, the single-user track and the customer GPS list are all served by
      // Belrator_UserSignData.
      Model.JsonClass.GetUserSignDataUserListObject _model = analyzeOTW<Model.JsonClass.GetUserSignDataUserListObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_UserSignData _bll = BLL.BllFactory.Belrator_UserSignData();
      return analyzeOTW<string>.ReturnValue(_bll.GetUserSignDataUserList(_model));
    }
    /// <summary>
    /// 轨迹查询：获取单个用户的签到轨迹数据（7.5+，小程序用）
    /// </summary>
    [WebMethod(Description = " 轨迹查询：获取单个用户的签到轨迹数据（7.5+，小程序用） "),
    ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetOneUserSignData(string BelratorValue)
    {
      // The single-user track parses into GetOneUserSignDataObject, not the user-list model, so a
      // client needs a separately shaped request for each of the two track calls.
      Model.JsonClass.GetOneUserSignDataObject _model = analyzeOTW<Model.JsonClass.GetOneUserSignDataObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_UserSignData _bll = BLL.BllFactory.Belrator_UserSignData();
      return analyzeOTW<string>.ReturnValue(_bll.GetOneUserSignData(_model));
    }
    /// <summary>
    /// 巡店：获取有权限的有Gps的客户List（7.5+，小程序用）
    /// </summary>
    [WebMethod(Description = " 巡店：获取有权限的有Gps的客户List（7.5+，小程序用） "),
    ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetAllCustomerGps(string BelratorValue)
    {
      // Unlike the two track methods, this one parses into the shared PubInterModel instead of a
      // dedicated request class, so it can only use fields that common model carries.
      Model.JsonClass.PubInterModel _model = analyzeOTW<Model.JsonClass.PubInterModel>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_UserSignData _bll = BLL.BllFactory.Belrator_UserSignData();
      return analyzeOTW<string>.ReturnValue(_bll.GetAllCustomerGps(_model));
    }
    #endregion
    #region 开单（兑奖券单JF）
    /// <summary>
		/// 提交兑奖券单据接口
		/// </summary>
		[WebMethod(Description = "提交兑奖券单据接口"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string SubmitExchangePrizeBill(string BelratorValue)
    {
      // The parsed model and its data member must be non-null, because the branch below reads
      // _model.data.UserNick directly.
      Model.JsonClass.SubmitExchangePrizeBillObject _model = analyzeOTW<Model.JsonClass.SubmitExchangePrizeBillObject>.analyzeOTWValue(BelratorValue);
      // The exchange-prize BLL is fetched before the branch but only used in the return statement,
      // after any event call has finished.
      BLL.Interface.Belrator_ExchangePrizeBillBLL _bll = BLL.BllFactory.ExchangePrizeBillBLL();
      // The null-or-empty test on UserNick is turned into 1 or 0 and compared with the value
      // Singletons.IntConstants returns for this key, so the event call runs for just one of the
      // two cases (name present, or name missing); which one depends on that returned value.
      if ((string.IsNullOrEmpty(_model.data.UserNick) ? 1 : 0) == Singletons.IntConstants.GetInt(32528))
      {
        // The SubmitBill BLL is requested from the factory only when the branch is taken.
        BLL.Interface.SubmitBill _bllb = BLL.BllFactory.SubmitBill();
        // The event receives the edition name, database name, user nick, a string from
        // Singletons.StringTable and the submitting device token, and it runs to completion before
        // the exchange-prize bill itself is submitted.
        bool abc = _bllb.SubmitBillEvent(_model.EditionName, _model.DbName, _model.data.UserNick, Singletons.StringTable.GetString(85062), _model.SubmitDeviceToken);
      }
      // The reply is built from the result of SubmitExchangePrizeBill.
      return analyzeOTW<string>.ReturnValue(_bll.SubmitExchangePrizeBill(_model));
    }
    #endregion

    #region 数据分析
    /// <summary>
    /// 业务分析数据接口
    /// </summary>
    [WebMethod(Description = "业务分析数据接口"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetBTypeBusinessReport(string BelratorValue)
    {
      Model.JsonClass.GetBTypeBusinessReportObject _model = analyzeOTW<Model.JsonClass.GetBTypeBusinessReportObject>.analyzeOTWValue(BelratorValue);
      // Although its name ends in Dal, this object comes from BllFactory and is used through
      // BLL.Interface in the same way as the other BLLs; three methods in this region depend on
      // it.
      BLL.Interface.Belrator_CustomerDal _bll = BLL.BllFactory.Belrator_CustomerDal();
      return analyzeOTW<string>.ReturnValue(_bll.GetBTypeBusinessReport(_model));
    }
    /// <summary>
    /// 获取客户信息-业务分析近30天明细数据接口
    /// </summary>
    [WebMethod(Description = "获取客户信息-业务分析近30天明细数据接口"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetBTypeBusinessThirtyDayReport(string BelratorValue)
    {
      // This method shares GetBTypeBusinessReportObject and the Belrator_CustomerDal BLL with
      // GetBTypeBusinessReport, so a change to that request model affects both endpoints.
      Model.JsonClass.GetBTypeBusinessReportObject _model = analyzeOTW<Model.JsonClass.GetBTypeBusinessReportObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_CustomerDal _bll = BLL.BllFactory.Belrator_CustomerDal();
      return analyzeOTW<string>.ReturnValue(_bll.GetBTypeBusinessThirtyDayReport(_model));
    }
    /// <summary>
    /// 获取客户的拜访详情数据
    /// </summary>
    [WebMethod(Description = "获取客户的拜访详情数据"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetBTypeVisitDetailData(string BelratorValue)
    {
      // The visit-detail request type lacks the Object suffix used by most request models, but it
      // is parsed and passed on in exactly the same way.
      Model.JsonClass.GetBTypeVisitDetailData _model = analyzeOTW<Model.JsonClass.GetBTypeVisitDetailData>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_CustomerDal _bll = BLL.BllFactory.Belrator_CustomerDal();
      return analyzeOTW<string>.ReturnValue(_bll.GetBTypeVisitDetailData(_model));
    }
    /// <summary>
    /// 7.5 平台：工作台获取客户综合数据接口（门头，应收应付，最近开单，最近拜访）
    /// </summary>
    [WebMethod(Description = "7.5 平台：工作台获取客户综合数据接口（门头，应收应付，最近开单，最近拜访）"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetWorkBenchBTypeColligateData(string BelratorValue)
    {
      // AddBtypeBLL also serves GetBTypeLendPTypeReport and SubmitWorkBenchUnfinishedReason, so
      // both reads and a workbench submission depend on this one interface.
      Model.JsonClass.GetWorkBenchBTypeColligateDataObject _model = analyzeOTW<Model.JsonClass.GetWorkBenchBTypeColligateDataObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.AddBtypeBLL _bll = BLL.BllFactory.AddBtypeBLL();
      return analyzeOTW<string>.ReturnValue(_bll.GetWorkBenchBTypeColligateData(_model));
    }
    /// <summary>
    /// 7.5 数据报表：获取客户借欠商品报表
    /// </summary>
    [WebMethod(Description = "7.5 数据报表：获取客户借欠商品报表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetBTypeLendPTypeReport(string BelratorValue)
    {
      Model.JsonClass.GetBTypeLendPTypeReportObject _model = analyzeOTW<Model.JsonClass.GetBTypeLendPTypeReportObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.AddBtypeBLL _bll = BLL.BllFactory.AddBtypeBLL();
      return analyzeOTW<string>.ReturnValue(_bll.GetBTypeLendPTypeReport(_model));
    }
    /// <summary>
    /// 7.5 收款日报汇总表
    /// </summary>
    [WebMethod(Description = "7.5 收款日报汇总表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetCollectionTotalSumReport(string BelratorValue)
    {
      // The summary and staff-detail collection reports both parse into
      // GetCollectionTotalSumReportObj and both use GetDaySaleList; they differ only in which BLL
      // method is called, so a change to that request model affects both.
      Model.JsonClass.GetCollectionTotalSumReportObj _model = analyzeOTW<Model.JsonClass.GetCollectionTotalSumReportObj>.analyzeOTWValue(BelratorValue);
      BLL.Interface.GetDaySaleList _bll = BLL.BllFactory.GetDaySaleList();
      return analyzeOTW<string>.ReturnValue(_bll.GetCollectionTotalSumReport(_model));
    }
    /// <summary>
    /// 7.5 收款日报职员明细表
    /// </summary>
    [WebMethod(Description = "7.5 收款日报职员明细表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetCollectionTotalDetailReport(string BelratorValue)
    {
      // The same request shape as the summary report is reused here, and the detail report is
      // selected only by calling GetCollectionTotalDetailReport.
      Model.JsonClass.GetCollectionTotalSumReportObj _model = analyzeOTW<Model.JsonClass.GetCollectionTotalSumReportObj>.analyzeOTWValue(BelratorValue);
      BLL.Interface.GetDaySaleList _bll = BLL.BllFactory.GetDaySaleList();
      return analyzeOTW<string>.ReturnValue(_bll.GetCollectionTotalDetailReport(_model));
    }


    #endregion
    #region 7.5开单页面

    /// <summary>
    /// 7.5 单据提交云打印进行打印
    /// </summary>
    [WebMethod(Description = "7.5 单据提交云打印进行打印"),
    ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string BillSubmitGraspCloudPrint(string BelratorValue)
    {
      // The cloud-print request is the only one here parsed into a nested type,
      // BillSubmitGraspCloudPrintModel.Root, so the client's JSON must match that root class's
      // shape.
      Model.JsonClass.BillSubmitGraspCloudPrintModel.Root _model = analyzeOTW<Model.JsonClass.BillSubmitGraspCloudPrintModel.Root>.analyzeOTWValue(BelratorValue);
      BLL.Interface.BillSubmitGraspCloudPrintBLL _bll = BLL.BllFactory.BillSubmitGraspCloudPrintBLL();
      return analyzeOTW<string>.ReturnValue(_bll.BillSubmitGraspCloudPrint(_model));
    }

    /// <summary>
    /// 7.5 获取用户云打印机列表
    /// </summary>
    [WebMethod(Description = "7.5 获取用户云打印机列表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetUserCloudPrintTeamPrinterList(string BelratorValue)
    {
      // The printer list and the print submission share BillSubmitGraspCloudPrintBLL, but each
      // uses its own request model.
      Model.JsonClass.GetUserCloudPrintTeamPrinterListObj _model = analyzeOTW<Model.JsonClass.GetUserCloudPrintTeamPrinterListObj>.analyzeOTWValue(BelratorValue);
      BLL.Interface.BillSubmitGraspCloudPrintBLL _bll = BLL.BllFactory.BillSubmitGraspCloudPrintBLL();
      return analyzeOTW<string>.ReturnValue(_bll.GetUserCloudPrintTeamPrinterList(_model));
    }
    #endregion


    #region 7.5 工作台
    /// <summary>
    /// 提交工作任务跳过原因数据接口
    /// </summary>
    [WebMethod(Description = "提交工作任务跳过原因数据接口"),
      ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string SubmitWorkBenchUnfinishedReason(string BelratorValue)
    {
      Model.JsonClass.SubmitWorkBenchUnfinishedReasonObject _model = analyzeOTW<Model.JsonClass.SubmitWorkBenchUnfinishedReasonObject>.analyzeOTWValue(BelratorValue);
      BLL.Interface.AddBtypeBLL _bll = BLL.BllFactory.AddBtypeBLL();
      return analyzeOTW<string>.ReturnValue(_bll.SubmitWorkBenchUnfinishedReason(_model));
    }
    #endregion
    /// <summary>
    /// This method sits outside every region and has no summary, so its WebMethod Description is
    /// the only text describing it.
    /// </summary>
    [WebMethod(Description = "销售出库低于最低售价在线校验密码"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string SaleBillBelowMinSalePriceOfPassword(string BelratorValue)
    {
      Model.JsonClass.SaleBillBelowMinSalePriceOfPasswordModel _model = analyzeOTW<Model.JsonClass.SaleBillBelowMinSalePriceOfPasswordModel>.analyzeOTWValue(BelratorValue);
      // The below-minimum-price password check is done entirely by BaseInterfaceBLL; this method
      // compares nothing itself and returns whatever outcome that BLL reports, shaped by
      // ReturnValue.
      BLL.Interface.BaseInterfaceBLL _bll = BLL.BllFactory.BaseInterfaceBLL();
      return analyzeOTW<string>.ReturnValue(_bll.SaleBillBelowMinSalePriceOfPassword(_model));
    }


    #region 考勤
    /// <summary>
    /// 获取考勤组列表
    /// </summary>
    [WebMethod(Description = "获取考勤组列表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetAttendanceTeamList(string BelratorValue)
    {
      // The four attendance and expense methods share Belrator_UserKaoQin, and each one has its
      // own request model.
      Model.JsonClass.GetAttendanceTeamListModel _model = analyzeOTW<Model.JsonClass.GetAttendanceTeamListModel>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_UserKaoQin _bll = BLL.BllFactory.Belrator_UserKaoQin();
      return analyzeOTW<string>.ReturnValue(_bll.GetAttendanceTeamList(_model));
    }
    /// <summary>
    /// 获取考勤组设置及时段列表
    /// </summary>
    [WebMethod(Description = "获取考勤组设置及时段列表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetAttendanceTeamSetAndTimeList(string BelratorValue)
    {
      // The team-settings call is a separate request from the team list, each with its own model,
      // though both go to Belrator_UserKaoQin.
      Model.JsonClass.GetAttendanceTeamSetAndTimeListModel _model = analyzeOTW<Model.JsonClass.GetAttendanceTeamSetAndTimeListModel>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_UserKaoQin _bll = BLL.BllFactory.Belrator_UserKaoQin();
      return analyzeOTW<string>.ReturnValue(_bll.GetAttendanceTeamSetAndTimeList(_model));
    }
    /// <summary>
    /// 获取考勤审核交通工具列表
    /// </summary>
    [WebMethod(Description = "获取考勤审核交通工具列表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetAttendanceAuditVehicleList(string BelratorValue)
    {
      Model.JsonClass.GetAttendanceAuditVehicleListModel _model = analyzeOTW<Model.JsonClass.GetAttendanceAuditVehicleListModel>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_UserKaoQin _bll = BLL.BllFactory.Belrator_UserKaoQin();
      return analyzeOTW<string>.ReturnValue(_bll.GetAttendanceAuditVehicleList(_model));
    }
    /// <summary>
    /// 获取费用类型列表
    /// </summary>
    [WebMethod(Description = "获取费用类型列表"),
ScriptMethod(ResponseFormat = ResponseFormat.Json)]
    public string GetMoneyTypeList(string BelratorValue)
    {
      Model.JsonClass.GetMoneyTypeListModel _model = analyzeOTW<Model.JsonClass.GetMoneyTypeListModel>.analyzeOTWValue(BelratorValue);
      BLL.Interface.Belrator_UserKaoQin _bll = BLL.BllFactory.Belrator_UserKaoQin();
      return analyzeOTW<string>.ReturnValue(_bll.GetMoneyTypeList(_model));
    }
    #endregion
    #endregion
  }
}
