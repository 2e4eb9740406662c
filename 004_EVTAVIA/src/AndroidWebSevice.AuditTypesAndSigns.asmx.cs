/*
 * Exposes a set of web methods that each take one JSON string parameter, BelratorValue, and return
 * a string. Every method except GetDaySalePTypeList follows the same three steps: parse the text
 * into a request model from Model.JsonClass with FromJson, construct a new business-layer object,
 * and serialize that object's result back with ToJson. GetDaySalePTypeList first checks a menu
 * code and returns empty text when it does not match. No method reads or writes a field, and each
 * one builds its business object per call, so nothing here is shared between requests and no call
 * order is required. The regions group endpoints for audit types, customer configuration, VIP
 * cards, bill reports, visit reports, location data, sign-in tracks, help text, stock, platform
 * reports and daily reports.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using Model;
using static Model.JsonClass;
namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        #region 付款类型审核人

        /// <summary>
        /// 通过上一条记录的uid，获取付款类型审核人列表 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取费用类型审核人列表 已废弃")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMoneyTypeAuditUserList(string BelratorValue)
        {
            // No field of the parsed model is checked in this method; the model goes straight to
            // the business layer.
            GetMoneyTypeAuditUserListModel InputValue = BelratorValue.FromJson<GetMoneyTypeAuditUserListModel>();
            // A new Belrator_UserKaoQin instance is created for each request. The three
            // audit-related methods in this file all use this business class, but they never share
            // an instance.
            BLL.Interface.Belrator_UserKaoQin bll = new BLL.Interface.Belrator_UserKaoQin();
            // Whatever the business method returns is serialized with ToJson and sent back as the
            // method's string result. The shape of that result is set by the business layer, not
            // here.
            return bll.GetMoneyTypeAuditUserList(InputValue).ToJson();
        }
        #endregion


        #region 考勤审核类型 公共审核类型 
        /// <summary>
        /// 根据条件获取考勤审核类型列表
        /// </summary>
        /// 1=请假 2=出差 3=公事外出 4=加班申请 21=活动审批（取得活动审批表中的活动名称，作为selecttype给参数2返回） 
        /// 5=自定义类型（取得公共审核类型中自定义类型的类型名称，作为selecttype给参数2返回） 
        /// 6=出差方案客户选择类型 
        /// 7=出差方案客户选择类型 
        /// 8=拜访报告类型 
        /// 9=开单日期申请类型 
        /// 10=绿色通道申请限额选项列表 
        /// 11=活动审批驳回原因列表   
        /// 12=出差方案客户选择 
        /// 13=公事外出方案客户选择 
        /// 14=所有自定义审核类型（公事外出、出差、请假） 
        /// 15=抄送领导设置 
        /// 16=商品报价共同自定义字段关联列表 
        /// 17=新客户申请类型列表 
        /// 18=新客户申请订单类型列表 
        /// 19=新品先行类型列表 
        /// 20=定制化预约类型列表 
        /// 22=销售订单制单类型
        /// 25=采购订单制单类型
        /// 23=出差方案客户选择公共版 
        /// 24=公事外出方案客户选择公共版 
        /// 26=快码分类选择客户
        /// 27=客户拜访报告优先显示类型
        /// 28=2020-09-16日报通知类型
        /// 29=2020-09-16日报审核类型
        /// 30=单据备注说明
        /// <returns></returns> 
        [WebMethod(Description = "获取考勤审核类型列表（请假、出差、公事外出、加班申请、活动审批）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAttendanceAuditTypeList(string BelratorValue)
        {
            // The type codes listed in the comment above travel inside this parsed model. This
            // method passes them through untouched, and the mapping from a code to a list happens
            // in the business class's GetAttendanceAuditTypeList.
            GetAttendanceAuditTypeListModel InputValue = BelratorValue.FromJson<GetAttendanceAuditTypeListModel>();
            BLL.Interface.Belrator_UserKaoQin bll = new BLL.Interface.Belrator_UserKaoQin();
            return bll.GetAttendanceAuditTypeList(InputValue).ToJson();
        }
        #endregion

        #region 考勤预设审批人

        /// <summary>
        /// 公共方法：根据选择的类型，查询出列表 
        /// 参数类型，1=请假 2=出差 3=公事外出 4=加班申请 21=活动审批 
        /// 5=自定义类型（取得公共审核类型中自定义类型的类型名称，作为selecttype给参数2返回） 
        /// 6=出差方案客户选择类型 
        /// 7=出差方案客户选择类型 
        /// 8=拜访报告类型 
        /// 9=开单日期申请类型 
        /// 10=绿色通道申请限额选项列表 
        /// 11=活动审批驳回原因列表   
        /// 12=出差方案客户选择 
        /// 13=公事外出方案客户选择 
        /// 14=所有自定义审核类型（公事外出、出差、请假） 
        /// 23=出差方案客户选择公共版 
        /// 24=公事外出方案客户选择公共版 
        /// 参数A：GetType：1=获取，2=删除 
        /// 参数B：SetTypeValue：类型中的具体值
        /// 参数C：
        /// 20190612新增，1=请假 2=出差 3=公事外出 
        /// 返回一个列表；参数1=当前记录的uid，参数2=前一条礼拜的uid
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取考勤审核类型审批人设置 已废弃")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAttendanceAuditTypeSet(string BelratorValue)
        {
            // Has the same parse-and-forward shape as the list method above, but with its own
            // model and business call. The two requests are not interchangeable, even though they
            // share a business class.
            GetAttendanceAuditTypeSetModel InputValue = BelratorValue.FromJson<GetAttendanceAuditTypeSetModel>();
            BLL.Interface.Belrator_UserKaoQin bll = new BLL.Interface.Belrator_UserKaoQin();
            return bll.GetAttendanceAuditTypeSet(InputValue).ToJson();
        }
        #endregion

        #region 客户另类型配置
        /// <summary>
        /// 获取后台新增修改客户的配置信息
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取后台新增修改客户配置")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeHideConfigDetail(string BelratorValue)
        {
            // The declared type is fully qualified while the generic argument uses the short name.
            // Both name the same nested type, because using static Model.JsonClass brings
            // JsonClass's nested types into scope.
            Model.JsonClass.GetBTypeHideConfigDetailModel InputValue = BelratorValue.FromJson<GetBTypeHideConfigDetailModel>();
            // Customer configuration is served by UpdateWltDatabase rather than the attendance
            // class, so behaviour changes for this endpoint belong there.
            BLL.Interface.UpdateWltDatabase bll = new BLL.Interface.UpdateWltDatabase();
            return bll.GetBTypeHideConfigDetail(InputValue).ToJson();
        }
        #endregion

        #region 会员卡

        /// <summary>
        /// 获取会员卡类型列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员卡：获取会员卡类型列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetVipCardTypeList(string BelratorValue)
        {
            // Only the VIP card type list is served here; the parsed object is handed to
            // GetVipCard unchanged.
            GetGetVipCardTypeListObject obj = BelratorValue.FromJson<GetGetVipCardTypeListObject>();
            BLL.Interface.GetVipCard bll = new BLL.Interface.GetVipCard();
            return bll.GetVipCardTypeList(obj).ToJson();
        }
        #endregion
        #region 单据查询报表接口
        /// <summary>
        ///  单据查询第二部分:单据表头接口（订单、草稿、历程、报价、审核）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据查询第二部分:单据表头接口（订单、草稿、历程、报价、审核）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillReportOfBillHead(string BelratorValue)
        {
            // The header, body and quick-code lookups in this region all use GetBusinessInReport,
            // each with its own request model. Nothing in these methods ties a body request to an
            // earlier header request; each call stands alone.
            GetBillReportOfBillHeadObject obj = BelratorValue.FromJson<GetBillReportOfBillHeadObject>();
            BLL.Interface.GetBusinessInReport bll = new BLL.Interface.GetBusinessInReport();
            return bll.GetBillReportOfBillHead(obj).ToJson();
        }
        /// <summary>
        /// 单据查询第三部分:单据表身接口（订单、草稿、历程、审核)
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据查询第三部分:单据表身接口（订单、草稿、历程、审核)")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillReportOfBillBody(string BelratorValue) 
        {
            // GetBillReportOfBillBodyObject is parsed on its own, and this method keeps no record
            // of any previous header request.
            GetBillReportOfBillBodyObject obj = BelratorValue.FromJson<GetBillReportOfBillBodyObject>();
            BLL.Interface.GetBusinessInReport bll = new BLL.Interface.GetBusinessInReport();
            return bll.GetBillReportOfBillBody(obj).ToJson();
        }
        /// <summary>
        /// This method has no summary block, so the WebMethod Description text is its only
        /// documentation and is what the service help page shows.
        /// </summary>
        [WebMethod(Description = "单据：通过扫描快码识别单据列表接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBillListByQCode(string BelratorValue)
        {
            // Whatever code the client sent arrives inside GetBillListByQCodeModel and is passed
            // on as it is; no trimming or format check happens before the lookup.
            GetBillListByQCodeModel obj = BelratorValue.FromJson<GetBillListByQCodeModel>();
            BLL.Interface.GetBusinessInReport bll = new BLL.Interface.GetBusinessInReport();
            return bll.GetBillListByQCode(obj).ToJson();
        }
        #endregion
        #region 拜访检视表

        /// <summary>
        /// 示例：外部单位踩 销售员拜访客户的情况
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "业务员拜访检视表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCustomerVisitReportByUser(string BelratorValue)
        {
            // The user-based and customer-based visit reports both parse
            // GetCustomerVisitReportModel, so one JSON shape serves both endpoints.
            Model.JsonClass.GetCustomerVisitReportModel InputValue = BelratorValue.FromJson<GetCustomerVisitReportModel>();
            BLL.Interface.Belrator_EmBaiCusPlann bll = new BLL.Interface.Belrator_EmBaiCusPlann();
            return bll.GetCustomerVisitReport(InputValue).ToJson();
        }

        /// <summary>
        /// 示例：外部单位踩 客户被销售员拜访的情况
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户拜访检视表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCustomerVisitReportByBType(string BelratorValue)
        {
            Model.JsonClass.GetCustomerVisitReportModel InputValue = BelratorValue.FromJson<GetCustomerVisitReportModel>();
            BLL.Interface.Belrator_EmBaiCusPlann bll = new BLL.Interface.Belrator_EmBaiCusPlann();
            // Calling GetBTypeVisitReport here, rather than GetCustomerVisitReport, is the only
            // thing that makes this endpoint differ from the one above, so the two calls must not
            // be swapped.
            return bll.GetBTypeVisitReport(InputValue).ToJson();
        }
        #endregion
        #region 提交历程单据打印成功接口（7.5定制+）
        /// <summary>
        /// 提交历程单据打印成功接口（7.5定制+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交历程单据打印成功接口（7.5定制+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitGraspBillPrintSuccess(string BelratorValue)
        {
            // The type name is the same as the enclosing method's name. In a type position C#
            // looks up only types, so this resolves to the model brought in from Model.JsonClass
            // rather than to the method.
            SubmitGraspBillPrintSuccess InputValue = BelratorValue.FromJson<SubmitGraspBillPrintSuccess>();
            BLL.Interface.SubmitBill bll = new BLL.Interface.SubmitBill();
            return bll.SubmitGraspBillPrintSuccess(InputValue).ToJson();
        }
        #endregion

        #region 关于业务员定位存储器
        /// <summary>
        /// 提交业务员心跳定位数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交业务员心跳定位数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitUserLocationData(string BelratorValue)
        {
            // Location heartbeats are written through SubmitBill, the same business class that
            // handles print confirmation. Each call gets a new instance, so concurrent heartbeats
            // share nothing at this layer.
            Model.JsonClass.SubmitUserLocationData InputValue = BelratorValue.FromJson<SubmitUserLocationData>();
            BLL.Interface.SubmitBill bll = new BLL.Interface.SubmitBill();
            return bll.SubmitUserLocationData(InputValue).ToJson();
        }

        /// <summary>
        /// 获取经纬度数组
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取业务员定位分布")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserLocationMapArea(string BelratorValue)
        {
            // Reading the location map area goes through the same SubmitBill class as the
            // heartbeat write above. Neither endpoint calls the other.
            Model.JsonClass.GetUserLocationMapArea InputValue = BelratorValue.FromJson<GetUserLocationMapArea>();
            BLL.Interface.SubmitBill bll = new BLL.Interface.SubmitBill();
            return bll.GetUserLocationMapArea(InputValue).ToJson();
        }
        #endregion
        #region 七星版本
        /// <summary>
        /// 展示该业务员当天拜访规划中的客户的线路 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "展示该业务员当天拜访规划中的客户的线路 ")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserSignLodeList(string BelratorValue) 
        {
            // Each sign-in and trip method below follows one pattern: a model type named after the
            // method, parsed from the JSON text, then passed to Belrator_UserSignData.
            Model.JsonClass.GetUserSignLodeList InputValue = BelratorValue.FromJson<GetUserSignLodeList>();
            BLL.Interface.Belrator_UserSignData bll = new BLL.Interface.Belrator_UserSignData();
            return bll.GetUserSignLodeList(InputValue).ToJson();
        }
        /// <summary>
        /// 获取用户行程数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取用户签到行程数据：自动、手动、全部 ")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBaiduSignTripBySignType(string BelratorValue)
        {
            Model.JsonClass.GetBaiduSignTripBySignType InputValue = BelratorValue.FromJson<GetBaiduSignTripBySignType>();
            BLL.Interface.Belrator_UserSignData bll = new BLL.Interface.Belrator_UserSignData();
            return bll.GetBaiduSignTripBySignType(InputValue).ToJson();
        }
        /// <summary>
        /// 获取用户签到点数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "关于轨迹查询中，自动签到、手动签到、全部")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBaiduSignBySignType(string BelratorValue)
        {
            // Unlike its neighbours in this region, this model type carries a RootObject suffix
            // instead of the method's own name, so the naming pattern described above does not
            // hold for this one call.
            Model.JsonClass.GetBaiduSignBySignTypeRootObject InputValue = BelratorValue.FromJson<GetBaiduSignBySignTypeRootObject>();
            BLL.Interface.Belrator_UserSignData bll = new BLL.Interface.Belrator_UserSignData();
            return bll.GetBaiduSignBySignType(InputValue).ToJson();
        }
        /// <summary>
        /// 获取用户签到点详情数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "轨迹查询：获取用户签到点详情数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSignDetailBySignID(string BelratorValue)
        {
            // Which sign point is looked up depends only on the parsed model's content. This
            // detail call and the list calls above are independent, and no data is cached between
            // them.
            Model.JsonClass.GetSignDetailBySignID InputValue = BelratorValue.FromJson<GetSignDetailBySignID>();
            BLL.Interface.Belrator_UserSignData bll = new BLL.Interface.Belrator_UserSignData();
            return bll.GetSignDetailBySignID(InputValue).ToJson();
        }

        #endregion

        #region 7.6+功能

        #region 获取帮助说明
        /// <summary>
        /// 获取功能帮助
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "7.6 系统：获取功能帮助说明内容（7.6+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetFunctionHelpDescription(string BelratorValue)
        {
            // Help text is read through Belrator_FunctionHelpDescriptionBLL and serialized like
            // the data endpoints, so clients parse it as JSON rather than plain text.
            GetFunctionHelpDescriptionObject InputValue = BelratorValue.FromJson<GetFunctionHelpDescriptionObject>();
            BLL.Interface.Belrator_FunctionHelpDescriptionBLL bll = new BLL.Interface.Belrator_FunctionHelpDescriptionBLL();
            return bll.GetFunctionHelpDescription(InputValue).ToJson();
        }
        #endregion

        #region 提交开单，商品库存控制
        /// <summary>
        /// 提交开单，商品库存控制
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "开单：提交开单商品校验库存控制接口（7.6+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string BillSubmitOfInventoryControl(string BelratorValue)
        {
            // This method only parses and forwards, so any decision about whether the stock covers
            // a submitted bill is made inside Belrator_BillSubmitOfInventoryControlBLL.
            BillSubmitOfInventoryControlObject InputValue = BelratorValue.FromJson<BillSubmitOfInventoryControlObject>();
            BLL.Interface.Belrator_BillSubmitOfInventoryControlBLL bll = new BLL.Interface.Belrator_BillSubmitOfInventoryControlBLL();
            return bll.BillSubmitOfInventoryControl(InputValue).ToJson();
        }
        #endregion

        #region 关于平台代码部分
        /// <summary>
        /// 客户端获取当天拜访客户上提交日报信息
        /// </summary>
        [WebMethod(Description = "获取当日商品销售数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDaySalePTypeList(string BelratorValue)
        {
            // Unlike the other methods in this file, this one inspects the parsed request before
            // any business call.
            Model.JsonClass.GetDaySalePTypeList aa = BelratorValue.FromJson<GetDaySalePTypeList>();
            // The gate passes only when menuCode equals DailyReport ignoring case, so dailyreport
            // and DAILYREPORT both succeed. The Trim feeds only the emptiness test: " DailyReport"
            // is not empty after trimming, but its untrimmed text fails Equals, so that request is
            // refused. An empty menuCode would also fail Equals, so the first test only
            // short-circuits that case.
            if (aa.menuCode.Trim() == "" || !aa.menuCode.Equals("DailyReport",StringComparison.OrdinalIgnoreCase))
            {
                // A refused request gets an empty string rather than a serialized result object,
                // so clients must handle a response with no JSON in it.
                return "";
            }
            // The business object is created only after the gate passes, so a refused request
            // never constructs GetDaySaleList.
            BLL.Interface.GetDaySaleList obj = new BLL.Interface.GetDaySaleList();

            return obj.GetDaySalePTypeList(aa).ToJson();
        }
        #endregion
        #region 客户...
        /// <summary>
        /// 获取客户有拍照数据的照片类型
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取客户有拍照数据的照片类型")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeHasDataImageType(string BelratorValue)
        {
            // The photo-type lookup is served by UploadImage, and the parsed model is forwarded
            // without checks.
            Model.JsonClass.GetBTypeHasDataImageType InputValue = BelratorValue.FromJson<GetBTypeHasDataImageType>();
            BLL.Interface.UploadImage bll = new BLL.Interface.UploadImage();
            return bll.GetBTypeHasDataImageType(InputValue).ToJson();
        }
        #endregion
        #region  系统：更新下载库存DB包（7.6+）
        /// <summary>
        ///  系统：更新下载库存DB包（7.6+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "系统：更新下载库存DB包（7.6+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DownLoadGoodsStocksDB(string BelratorValue)
        {
            // This endpoint takes the general PubInterModel rather than a model of its own. Any
            // field the stock package download needs must therefore already exist on that common
            // model, which other code may also use.
            Model.JsonClass.PubInterModel InputValue = BelratorValue.FromJson<Model.JsonClass.PubInterModel>();
            BLL.Interface.DownLoadGoodsStocksDBBLL bll = new BLL.Interface.DownLoadGoodsStocksDBBLL();
            return bll.DownLoadGoodsStocksDB(InputValue).ToJson();
        }
        #endregion

        #region 库存报表相关接口
        /// <summary>
        /// There is no summary block here; the Description text is the only documentation the help
        /// page shows for this endpoint.
        /// </summary>
        [WebMethod(Description = "获取有库存的货位信息列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockHasQtyCargoList(string BelratorValue)
        {
            // The parsed request goes to GetStockReport, and this method does no filtering of its
            // own.
            Model.JsonClass.GetStockHasQtyCargoList InputValue = BelratorValue.FromJson<GetStockHasQtyCargoList>();
            BLL.Interface.GetStockReport bll = new BLL.Interface.GetStockReport();
            return bll.GetStockHasQtyCargoList(InputValue).ToJson();
        }
        #endregion
        #region 平台报表数据接口
        [WebMethod(Description = "平台：获取用户平台报表字段数据（7.7+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserPlatformReportFieldData(string BelratorValue)
        {
            // Platform report field data has its own request type and its own business class;
            // neither is used by any other endpoint in this file.
            GetUserPlatformReportFieldDataObject InputValue = BelratorValue.FromJson<GetUserPlatformReportFieldDataObject>();
            BLL.Interface.GetUserPlatformReportFieldDataBLL bll = new BLL.Interface.GetUserPlatformReportFieldDataBLL();
            return bll.GetUserPlatformReportFieldData(InputValue).ToJson();
        }
        #endregion
        #endregion
        #region 2022-09-16版本日报新增
        /// <summary>
        /// 2022-09-16 日报添加提交数据
        /// 支持插入第三方数据UID
        /// 支持插入日报类型，默认0客户日报，1日报，2助销日报
        /// 支持插入400客户电话
        /// 0日报不再做Android和my663版本的数据显示，也就是说日报可以不用抄送和审批了
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交日报数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitDailyData(string BelratorValue)
        {
            // Daily submissions, reads of one's own report and reads of another user's report all
            // go through BLL.Interface.Daily, each with its own model. The daily type codes and
            // optional fields described above are carried in SubmitDailyData and are not read by
            // this method.
            SubmitDailyData InputValue = BelratorValue.FromJson<SubmitDailyData>();
            BLL.Interface.Daily bll = new BLL.Interface.Daily();
            return bll.SubmitDailyData(InputValue).ToJson();
        }

        /// <summary>
        /// 获取我的日报，以及当日统计
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取我的日报及当日统计")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMyDailyReportOfOneDay(string BelratorValue)
        {
            // One's own report and another user's report are served by separate Daily methods with
            // separate models. This method reads no field of its model.
            GetMyDailyReportOfOneDay InputValue = BelratorValue.FromJson<GetMyDailyReportOfOneDay>();
            BLL.Interface.Daily bll = new BLL.Interface.Daily();
            return bll.GetMyDailyReportOfOneDay(InputValue).ToJson();
        }


        /// <summary>
        /// 获取他人日报数据，以及当日统计
        /// 选择不同的业务员，来此接口请求数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取的他人日报数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetOtherDailyOfOneDay(string BelratorValue)
        {
            // The chosen user's identity travels inside GetOtherDailyOfOneDay. This method reads
            // none of that model's fields and leaves the lookup to the Daily class.
            GetOtherDailyOfOneDay InputValue = BelratorValue.FromJson<GetOtherDailyOfOneDay>();
            BLL.Interface.Daily bll = new BLL.Interface.Daily();
            return bll.GetOtherDailyOfOneDay(InputValue).ToJson();
        }
        #endregion
    }
}
