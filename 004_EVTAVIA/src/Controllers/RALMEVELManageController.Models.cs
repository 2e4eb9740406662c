using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.Http;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;
using DBUtility;
using Model;
using BLL;
using BaseHash;
using Singletons;
using static EVTAVIA.Controllers.WLTManageController;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 天猫云管家管理类
    /// </summary>
    public partial class RALMEVELManageController : BaseController
    {
        #region 获取系统参数
        /// <summary>
        /// 获取系统参数
        /// </summary>
         /// <param name="TypeValues">1:遍历所有、2：按ID遍历
         ///<date>2012-11-04</date>
        public string GetSysdataValues(string TypeValues)
        {
            DataTable dt = new DataTable();
            try
            {
                string strSql = string.Format(string.Concat(StringTable.Get(1022989), TypeValues.Replace(StringTable.Get(50600), StringTable.Get(119141)), StringTable.Get(1023141)), new object[IntConstants.Get(157092)]);
                using (DbContext dbContext = new DbHelper(AppConfig.GetAppConfigValue("ConnectionString"), new CommHelper().GetCallClassName(this)))
                {
                    dt = dbContext.ExecuteQueryCmd(strSql, null, null, null, CommandType.Text);
                }
                return new CommHelperOA().ResToJson(dt);
            }
            catch (Exception)
            {
                return new CommHelperOA().ResToJson(dt);
            }
        }
        #endregion

        #region 调用天猫的单据储存过程

        /// <summary>
        /// 天猫云管家的客户的减库存审核的单据
        /// </summary>
        /// <date>2012-12-15</date>
        public string GetSoftWareInfo()
        {
            WebResResult webResult = new WebResResult();
            DispatchBillPubClass dispatchBillPub = new DispatchBillPubClass();
            DataTable dt = dispatchBillPub.SelectSoftWareAllSaleBill(new CommHelper().GetCallClassName(this));
            if (Convert.ToInt32(dt.Rows.Count) > IntConstants.Get(157100))
            {
                webResult.Status = IntConstants.Get(157104);
                webResult.Data = new CommHelperOA().ResToJson(dt, Convert.ToInt32(dt.Rows.Count));
            }
            else
            {
                webResult.Status = IntConstants.Get(157112);
                webResult.Message = StringTable.Get(505609);
            }

            return new CommHelperOA().ResToJson(webResult);
        }

        /// <summary>
        /// 查询最新的版本
        /// </summary>
        /// <date>2013-08-01</date>
        public string GetappVersion()
        {
            string returnJson = new RALMEVELMenu().selectappVersionurl();
            return new CommHelperOA().ResToJson(returnJson);
        }

        /// <summary>
        /// 根据系统ID获取手机定制的菜单
        /// </summary>
        /// <date>2013-01-05</date>
        public string GetWebMenuMainList()
        {
            WebResResult webResult = new WebResResult();
            string strSql = string.Empty;
            try
            {
                string sysID = EscapeSql(Request["SysID"] ?? string.Empty).Replace("{", "{{").Replace("}", "}}");
                strSql = string.Format(string.Concat(StringTable.Get(1023206), sysID, StringTable.Get(1023666)), new object[IntConstants.Get(157116)]);
                using (DbContext dbContext = new DbHelper(AppConfig.GetAppConfigValue("ConnectionString"), new CommHelper().GetCallClassName(this)))
                {
                    webResult.Data = new CommHelperOA().ResToJson(dbContext.ExecuteQueryCmd(strSql, null, null, null, CommandType.Text));
                }
                return new CommHelperOA().ResToJson(webResult);
            }
            catch (Exception)
            {
                return new CommHelperOA().ResToJson(webResult);
            }
        }

        #endregion
        #region OA代码不删除业务2024-10-29
        /// <summary>
        /// 检索价格
        /// </summary>
        public class PriceList
        {
            /// <summary>
            /// 价格类型
            /// </summary>
            public string PriceType { get; set; }

            /// <summary>
            /// 价格名称
            /// </summary>
            public string FullName { get; set; }
            public string WLTStatus { get; set; }
            public string WLTTypeId { get; set; }
        }

        /// <summary>
        /// 检索UserCode
        /// </summary>
        public class RepeatUserCodeModel
        {
            /// <summary>
            /// 送货客户
            /// </summary>
            public string SubmitCustomer { get; set; }

            /// <summary>
            /// 客户名称
            /// </summary>
            public string CustomerName { get; set; }

            /// <summary>
            /// 客户简拼
            /// </summary>
            public string UserCode { get; set; }
        }

        /// <summary>
        /// 检索电话
        /// </summary>
        public class PhoneNumberModel
        {
            /// <summary>
            /// 送货客户
            /// </summary>
            public string SubmitCustomer { get; set; }

            /// <summary>
            /// 客户名称
            /// </summary>
            public string CustomerName { get; set; }

            /// <summary>
            /// 客户电话
            /// </summary>
            public string PhoneNum { get; set; }
        }
        /// <summary>
        /// 接口返回JSON格式类
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// 0成功；8错误；9警告
            /// </summary>
            public int Code { get; set; }

            /// <summary>
            /// 消息
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// 数据
            /// </summary>
            public object Data { get; set; }
            public string msg { get; set; }
            public int ret { get; set; }
            public List<CloudPrinter> printerList { get; set; }
        }

        /// <summary>
        /// 蓝牙打印样式类
        /// </summary>
        public class BluetoothPrintStyle
        {
            /// <summary>
            /// 操作类型
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// 样式ID
            /// </summary>
            public string SysID { get; set; }

            /// <summary>
            /// 样式名称
            /// </summary>
            public string StyleName { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 纸张ID
            /// </summary>
            public string PaperID { get; set; }

            /// <summary>
            /// 换行符数量
            /// </summary>
            public string LineSpacing { get; set; }

            /// <summary>
            /// 填充符数量
            /// </summary>
            public string Padding { get; set; }

            /// <summary>
            /// 顶部空行数
            /// </summary>
            public string TopMargin { get; set; }

            /// <summary>
            /// 底部空行数
            /// </summary>
            public string BottomMargin { get; set; }

            /// <summary>
            /// 表格
            /// </summary>
            public string PrintTable { get; set; }

            /// <summary>
            /// 组合
            /// </summary>
            public string PrintCombination { get; set; }

            /// <summary>
            /// 表格固定行数
            /// </summary>
            public string BodyFixedRows { get; set; }

            /// <summary>
            /// 蓝牙打印样式JSON
            /// </summary>
            public string StyleJson { get; set; }
            public string AttributeValue { get; set; }
            public string ColumnWidth { get; set; }
            public string DocumentType { get; set; }
            public string Enabled { get; set; }
            public string FontID { get; set; }
            public string FontSize { get; set; }
            public string LineCount { get; set; }
            public string OperateType { get; set; }
            public string ParentSysID { get; set; }
            public string PreDeviationValue { get; set; }
            public string PrintStyle { get; set; }
        }

        /// <summary>
        /// 单据自定义字段类
        /// </summary>
        public class BillUserField
        {
            /// <summary>
            /// 抓取的数组字段ID
            /// </summary>
            /// <date>2019-05-24</date>
            public string graspField { get; set; }

            /// <summary>
            /// 自定义字段名称
            /// </summary>
            /// <date>2019-05-24</date>
            public string fieldName { get; set; }

            /// <summary>
            /// 自定义字段类型
            /// </summary>
            /// <date>2019-05-24</date>
            public string dataType { get; set; }

            /// <summary>
            /// 是否必填项
            /// </summary>
            /// <date>2019-05-24</date>
            public bool mustInput { get; set; }

            /// <summary>
            /// 是否必填项（0否 1是）
            /// </summary>
            /// <date>2019-05-24</date>
            public int GetMustInput
            {
                get
                {
                    return this.mustInput ? 1 : 0;
                }
            }
            public string ControlName { get; set; }
            public string ControlText { get; set; }
            public string ControlType { get; set; }
            public string ControlValue { get; set; }
        }

        /// <summary>
        /// 通过商品ID串批量获取商品
        /// </summary>
        public class GetAllPtypeByPtypeIds_Request
        {
            /// <summary>
            /// 商品ID串集合
            /// </summary>
            [JsonProperty("ptypeid")]
            public string ptypeid { get; set; }
            public string ptypeIds { get { return ptypeid; } set { ptypeid = value; } }
        }

        /// <summary>
        /// 通过仓库ID串批量获取仓库
        /// </summary>
        public class GetAllStockByKtypeIds_Request
        {
            /// <summary>
            /// 仓库ID串集合
            /// </summary>
            [JsonProperty("ktypeid")]
            public string ktypeid { get; set; }
            public string ktypeIds { get { return ktypeid; } set { ktypeid = value; } }
        }

        /// <summary>
        /// 通过往来单位ID串批量获取往来单位
        /// </summary>
        public class GetAllBtypeByBtypeIds_Request
        {
            /// <summary>
            /// 往来单位ID串集合
            /// </summary>
            [JsonProperty("btypeid")]
            public string btypeid { get; set; }
            public string btypeIds { get { return btypeid; } set { btypeid = value; } }
        }

        /// <summary>
        /// 通过员工ID串批量获取员工
        /// </summary>
        public class GetAllEmployeeByEtypeIds_Request
        {
            /// <summary>
            /// 员工ID串集合
            /// </summary>
            [JsonProperty("etypeid")]
            public string etypeid { get; set; }
            public string etypeIds { get { return etypeid; } set { etypeid = value; } }
        }

        /// <summary>
        /// 根据商品ID获取商品可选单位
        /// </summary>
        public class GetPtypeUnit_Request
        {
            /// <summary>
            /// 商品ID
            /// </summary>
            [JsonProperty("ptypeid")]
            public string ptypeid { get; set; }
            public string brandCode { get; set; }
        }

        /// <summary>
        /// 获取新关联单据号
        /// </summary>
        public class GetNewCode_Request
        {
            /// <summary>
            /// 促销方式
            /// </summary>
            [JsonProperty("promoType")]
            public string promoType { get; set; }
        }

        /// <summary>
        /// 获取促销活动单据详情
        /// </summary>
        public class GetPromoRuleDetail_Request
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
            public string promCode { get; set; }
        }

        /// <summary>
        /// 新增或修改促销活动单
        /// </summary>
        public class UpdatePromoRule_Request
        {
            /// <summary>
            /// 操作类型
            /// </summary>
            public string ActionType { get; set; }

            /// <summary>
            /// 促销类型
            /// </summary>
            public decimal PromoType { get; set; }

            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }

            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            /// 促销方案名称
            /// </summary>
            public string PromoName { get; set; }

            /// <summary>
            /// 促销开始日期
            /// </summary>
            public DateTime StartDate { get; set; }

            /// <summary>
            /// 促销结束日期
            /// </summary>
            public DateTime EndDate { get; set; }

            /// <summary>
            /// 限期天数
            /// </summary>
            public decimal PromoDays { get; set; }

            /// <summary>
            /// 允许参加日期
            /// </summary>
            public string PromoDayDetail { get; set; }

            /// <summary>
            /// 促销开始时间
            /// </summary>
            public string StartTime { get; set; }

            /// <summary>
            /// 促销结束时间
            /// </summary>
            public string EndTime { get; set; }

            /// <summary>
            /// 选购商品数量
            /// </summary>
            public decimal PromoPtypeQty { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// 选购商品数量
            /// </summary>
            public decimal SumQty { get; set; }

            /// <summary>
            /// 销售完成才算
            /// </summary>
            public string SaleItemID { get; set; }

            /// <summary>
            /// 赠送商品数量
            /// </summary>
            public decimal GiftQty { get; set; }

            /// <summary>
            /// 赠品兑换方式
            /// </summary>
            public string GiftMode { get; set; }

            /// <summary>
            /// 满足促销商品
            /// </summary>
            public List<ptypeData> PtypeData { get; set; }

            /// <summary>
            /// 赠送商品
            /// </summary>
            public List<ptypeData> PtypeGiftData { get; set; }

            /// <summary>
            /// 满足往来单位
            /// </summary>
            public List<btypeData> BtypeData { get; set; }

            /// <summary>
            /// 满足仓库
            /// </summary>
            public List<stockData> StockData { get; set; }

            /// <summary>
            /// 满足员工
            /// </summary>
            public List<employeeData> EmployeeData { get; set; }
            public string ADUser { get; set; }
            public string CompTaxrate { get; set; }
            public string CustomerScope { get; set; }
            public List<PromoDateStep> DateStep { get; set; }
            public string EffectEndDate { get; set; }
            public string EffectStartDate { get; set; }
            public string GiftType { get; set; }
            public string IsHVIPCustomer { get; set; }
            public string IsOnlyEleCusResult { get; set; }
            public string IsUse { get; set; }
            public string MaxSum { get; set; }
            public string MaxSum_float { get; set; }
            public string Name { get; set; }
            public string ODescription { get; set; }
            public string ProductScope { get; set; }
            public string PromoRule { get; set; }
            public string Ruleid { get; set; }
            public string SaleActivity { get; set; }
            internal IEnumerable<PromoBtypeItem> btypedata => BtypeData;
            internal IEnumerable<PromoEmployeeItem> employeedata => EmployeeData;
            internal IEnumerable<PromoPtypeItem> ptypedata => PtypeData;
            public List<PromoBrandItem> ptypedata2 { get; set; }
            internal IEnumerable<PromoStockItem> stockdata => StockData;
        }

        /// <summary>
        /// 商品数据
        /// </summary>
        public class ptypeData : PromoPtypeItem
        {
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTYPEID { get; set; }

            /// <summary>
            /// 商品名称
            /// </summary>
            public string FULLNAME { get; set; }

            /// <summary>
            /// 商品简码
            /// </summary>
            public string USERCODE { get; set; }

            /// <summary>
            /// 单价
            /// </summary>
            public string PRICE { get; set; }

            /// <summary>
            /// 单位折扣
            /// </summary>
            public string PROMODISCOUNT { get; set; }

            /// <summary>
            /// 单位ID
            /// </summary>
            public string UNITID { get; set; }

            /// <summary>
            /// 箱装
            /// </summary>
            public string UNITNUM { get; set; }

            /// <summary>
            /// 单位名称
            /// </summary>
            public string UNITNAME { get; set; }

            /// <summary>
            /// 换算率
            /// </summary>
            public string UNITRATE { get; set; }

            /// <summary>
            /// 数量
            /// </summary>
            public string QTY { get; set; }

            /// <summary>
            /// 赠送数量
            /// </summary>
            public string GIFTQTY { get; set; }

            /// <summary>
            /// 满足最低数量
            /// </summary>
            public string MINIQTY { get; set; }

            /// <summary>
            /// 满足最高数量
            /// </summary>
            public string MAXQTY { get; set; }

            /// <summary>
            /// 最后一行
            /// </summary>
            public string LASTROW { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string COMMENT { get; set; }
            public List<PromoValue> values { get; set; }
        }

        /// <summary>
        /// 往来单位数据
        /// </summary>
        public class btypeData : PromoBtypeItem
        {
            /// <summary>
            /// 往来单位ID
            /// </summary>
            public string BTYPEID { get; set; }

            /// <summary>
            /// 往来单位名称
            /// </summary>
            public string FULLNAME { get; set; }

            /// <summary>
            /// 往来单位简拼
            /// </summary>
            public string USERCODE { get; set; }

            /// <summary>
            /// 商品数量合计
            /// </summary>
            public decimal SONNUM { get; set; }
            public List<PromoValue> values { get; set; }
        }

        /// <summary>
        /// 仓库数据
        /// </summary>
        public class stockData : PromoStockItem
        {
            /// <summary>
            /// 仓库ID
            /// </summary>
            public string KTYPEID { get; set; }

            /// <summary>
            /// 仓库名称
            /// </summary>
            public string FULLNAME { get; set; }

            /// <summary>
            /// 仓库简拼
            /// </summary>
            public string USERCODE { get; set; }

            /// <summary>
            /// 商品数量合计
            /// </summary>
            public decimal SONNUM { get; set; }
            public List<PromoValue> values { get; set; }
        }

        /// <summary>
        /// 员工数据
        /// </summary>
        public class employeeData : PromoEmployeeItem
        {
            /// <summary>
            /// 员工ID
            /// </summary>
            public string ETYPEID { get; set; }

            /// <summary>
            /// 员工名称
            /// </summary>
            public string FULLNAME { get; set; }

            /// <summary>
            /// 员工简拼
            /// </summary>
            public string USERCODE { get; set; }

            /// <summary>
            /// 商品数量合计
            /// </summary>
            public decimal SONNUM { get; set; }
        }

        /// <summary>
        /// 手工新增或修改工作日报样式
        /// </summary>
        public class WorkDailyStyle
        {
            /// <summary>
            /// 操作类型
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// 样式ID
            /// </summary>
            public string StyleID { get; set; }

            /// <summary>
            /// 样式名称
            /// </summary>
            public string StyleName { get; set; }

            /// <summary>
            /// 自定义样式JSON
            /// </summary>
            public string StyleJson { get; set; }

            /// <summary>
            /// 审核人员
            /// </summary>
            public string CheckUserList { get; set; }
            public string DailyFields { get; set; }
            public string SuperName { get; set; }
            public string Text { get; set; }
            public string UserID { get; set; }
            public string UsersOfStyle { get; set; }
        }

        /// <summary>
        /// 工作日报字段类型
        /// </summary>
        /// <date>2021-05-17</date>
        public class WorkDailyField
        {
            /// <summary>
            /// 自定义业务数据
            /// </summary>
            /// <date>2021-05-17</date>
            public string FieldID { get; set; }

            /// <summary>
            /// 字段类型
            /// </summary>
            /// <date>2021-05-17</date>
            public string FieldType { get; set; }

            /// <summary>
            /// 字段标题
            /// </summary>
            /// <date>2021-05-17</date>
            public string FieldTitle { get; set; }

            /// <summary>
            /// 字段提示
            /// </summary>
            /// <date>2021-05-17</date>
            public string FieldHint { get; set; }

            /// <summary>
            /// 是否必填
            /// </summary>
            /// <date>2021-05-17</date>
            public string MustInput { get; set; }
            public string IsNeedActualSeconds { get; set; }
            public string ModuleID { get; set; }
            public string ModuleIdenty { get; set; }
            public string ModuleUrl { get; set; }
            public string StyleID { get; set; }
        }

        /// <summary>
        /// 用户平台样式
        /// </summary>
        public class DailyStyleOfUser
        {
            /// <summary>
            /// 客户端登录名
            /// </summary>
            public string LoginID { get; set; }

            /// <summary>
            /// 是否查询班组使用的平台样式(0否 1是)
            /// </summary>
            public string IsTeam { get; set; }
            public string UserDeptGuid { get; set; }
            public string UserId { get; set; }
        }

        /// <summary>
        /// 手工新增或修改用户平台样式
        /// </summary>
        public class UserPaltformStyle
        {
            /// <summary>
            /// 操作类型
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// 样式ID
            /// </summary>
            public string StyleID { get; set; }

            /// <summary>
            /// 样式名称
            /// </summary>
            public string StyleName { get; set; }

            /// <summary>
            /// 自定义样式JSON
            /// </summary>
            public string StyleJson { get; set; }

            /// <summary>
            /// 审核人员
            /// </summary>
            public string CheckUserList { get; set; }
            public string StyleState { get; set; }
            public string StyleType { get; set; }
            public string UserPlatformStyleOfUser { get; set; }
        }

        /// <summary>
        /// 用户平台样式
        /// </summary>
        public class UserPlatformStyleOfUser
        {
            /// <summary>
            /// 客户端登录名
            /// </summary>
            public string LoginID { get; set; }

            /// <summary>
            /// 是否查询班组使用的平台样式(0否 1是)
            /// </summary>
            public string IsTeam { get; set; }
            public string IsCanRedact { get; set; }
            public string StyleName { get; set; }
        }

        public class UserModel
        {
            /// <summary>
            /// 操作类型
            /// </summary>
            public string type { get; set; }

            /// <summary>
            /// 登录人ID
            /// </summary>
            public string LoginID { get; set; }

            /// <summary>
            /// 登录账号
            /// </summary>
            public string LoginCode { get; set; }

            /// <summary>
            /// 手机号
            /// </summary>
            public string Mobile { get; set; }

            /// <summary>
            /// 微信通行证的openID
            /// </summary>
            public string TxcOpenid { get; set; }

            /// <summary>
            /// 用户名称
            /// </summary>
            public string LoginName { get; set; }

            /// <summary>
            /// 密码
            /// </summary>
            public string PassWord { get; set; }

            /// <summary>
            /// 账户类型
            /// </summary>
            public string Typeid_ { get; set; }

            /// <summary>
            /// 账户类型
            /// </summary>
            public string TypeName { get; set; }

            /// <summary>
            /// 员工班组ID
            /// </summary>
            public string DispatchTeamID { get; set; }

            /// <summary>
            /// 所属配送商
            /// </summary>
            public string DistributionLoginID { get; set; }

            /// <summary>
            /// 允许停用的自动同步
            /// </summary>
            public string LimitAutoSync { get; set; }

            /// <summary>
            /// 客户端权限分组ID
            /// </summary>
            public string LimitGroupID { get; set; }

            /// <summary>
            /// 业务员ID
            /// </summary>
            public string EmployeeID { get; set; }

            /// <summary>
            /// 业务员名称
            /// </summary>
            public string EmployeeName { get; set; }

            /// <summary>
            /// 关联班组
            /// </summary>
            public string UserTeam { get; set; }

            /// <summary>
            /// 关联平台样式
            /// </summary>
            public string UserPlatform { get; set; }

            /// <summary>
            /// 销售出库默认仓库ID
            /// </summary>
            public string DefSTypeID { get; set; }

            /// <summary>
            /// 销售出库默认仓库名称
            /// </summary>
            public string DefSTypeName { get; set; }

            /// <summary>
            /// 转出OutStock仓库ID
            /// </summary>
            public string OutStock { get; set; }

            /// <summary>
            /// 转出OutStock仓库名称
            /// </summary>
            public string OutStockName { get; set; }

            /// <summary>
            /// 转入InStock仓库ID
            /// </summary>
            public string InStock { get; set; }

            /// <summary>
            /// 转入InStock仓库名称
            /// </summary>
            public string InStockName { get; set; }

            /// <summary>
            /// 退货仓库SaleBackInKType仓库ID
            /// </summary>
            public string SaleBackInKType { get; set; }

            /// <summary>
            /// 退货仓库SaleBackInKType仓库名称
            /// </summary>
            public string SaleBackInKTypeName { get; set; }

            /// <summary>
            /// 代配转移出仓库ID
            /// </summary>
            public string DefmoveoutStock { get; set; }

            /// <summary>
            /// 代配转移出仓库名称
            /// </summary>
            public string DefmoveoutStockName { get; set; }

            /// <summary>
            /// 代配转移入仓库ID
            /// </summary>
            public string DefmoveinStock { get; set; }

            /// <summary>
            /// 代配转移入仓库名称
            /// </summary>
            public string DefmoveinStockName { get; set; }

            /// <summary>
            /// 收款账户Type1ID
            /// </summary>
            public string DefAtypeID { get; set; }

            /// <summary>
            /// 收款账户Type1名称
            /// </summary>
            public string DefAtypeName { get; set; }

            /// <summary>
            /// 折抵账户Type1ID
            /// </summary>
            public string DefDtypeID { get; set; }

            /// <summary>
            /// 折抵账户Type1名称
            /// </summary>
            public string DefDtypeName { get; set; }

            /// <summary>
            /// 启用时间
            /// </summary>
            public string BeginTime { get; set; }

            /// <summary>
            /// 停用时间
            /// </summary>
            public string EndTime { get; set; }

            /// <summary>
            /// 备注说明
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// 开启配送关联自动打印
            /// </summary>
            public string PrintTeam { get; set; }
        }

        /// <summary>
        /// 用户列表类
        /// </summary>
        public class UserList
        {
            /// <summary>
            /// 登录人ID
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// 用户名称
            /// </summary>
            public string UserName { get; set; }
        }

        /// <summary>
        /// 退款类
        /// </summary>
        public class GraspPay
        {
            /// <summary>
            /// 支付宝账号
            /// </summary>
            public string PayAccountName { get; set; }

            public string Business_ID { get; set; }

            /// <summary>
            /// 退款密码
            /// </summary>
            public string RefundPassword { get; set; }

            /// <summary>
            /// 银行账户ID
            /// </summary>
            public string GraspATypeID { get; set; }
        }

        /// <summary>
        /// 支付宝、微信查询状态类
        /// </summary>
        public class StatusData
        {
            /// <summary>
            /// 业务ID
            /// </summary>
            public string Business_ID { get; set; }
            
            /// <summary>
            /// 单据内码
            /// </summary>
            public string TradeBillID { get; set; }
        }

        public class PayStatusData
        {
            /// <summary>
            /// 单据内码
            /// </summary>
            public string TradeBillID { get; set; }
            
            /// <summary>
            /// 交易状态
            /// </summary>
            public string PayStatus { get; set; }

            /// <summary>
            /// 交易状态码
            /// </summary>
            public string StatusCode { get; set; }

            /// <summary>
            /// 总金额
            /// </summary>
            public string Total_Fee { get; set; }

            /// <summary>
            /// 支付方式
            /// </summary>
            public string Pay_Type { get; set; }

            /// <summary>
            /// 交易时间
            /// </summary>
            public string Time_End { get; set; }

            /// <summary>
            /// 交易流水号
            /// </summary>
            public string Trade_No { get; set; }
        }

        /// <summary>
        /// 条码规则规则类
        /// </summary>
        public class ListRuledata
        {
            /// <summary>
            /// 开始截取位置
            /// </summary>
            public string BeginPosition { get; set; }

            /// <summary>
            /// 结束截取位置
            /// </summary>
            public string EndPosition { get; set; }

            /// <summary>
            /// 对应项目
            /// </summary>
            public string ItemID { get; set; }

            /// <summary>
            /// 含小数点
            /// </summary>
            public string HasPoint { get; set; }

            /// <summary>
            /// 几位小数
            /// </summary>
            public string Decimals { get; set; }

            /// <summary>
            /// 用于编辑的项的唯一标志
            /// </summary>
            public string SysID { get; set; }

            /// <summary>
            /// 固定值时的值
            /// </summary>
            public string FixedValue { get; set; }
        }

        /// <summary>
        /// 组合商品的容积重量信息记录表
        /// </summary>
        public class BelratorPTypeUnitVolumeWeightModel
        {
            /// <summary>
            /// 本记录行的唯一标识ID
            /// </summary>
            public string PTypeRecID { get; set; }

            /// <summary>
            /// 本记录行中的商品对应的单位ID
            /// </summary>
            public string UnitID { get; set; }

            /// <summary>
            /// 换算数量
            /// </summary>
            public string UnitNum { get; set; }

            /// <summary>
            /// 单位锁定
            /// </summary>
            public int UnitLock { get; set; }

            /// <summary>
            /// 容积数值
            /// </summary>
            public string VolumeValue { get; set; }

            /// <summary>
            /// 容积单位
            /// </summary>
            public string VolumeMeasureUnit { get; set; }

            /// <summary>
            /// 重量数值
            /// </summary>
            public string WeightValue { get; set; }

            /// <summary>
            /// 重量单位
            /// </summary>
            public string WeightMeasureUnit { get; set; }
        }

        /// <summary>
        /// 客制化的单据类型对象
        /// </summary>
        public class SelectableBillType
        {
            /// <summary>
            /// 单据名称
            /// </summary>
            public string label { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string value { get; set; }
        }

        public class SysData
        {
            public Int32 SysID { get; set; }

            public String SortNum { get; set; }

            public String ValueType { get; set; }

            public String FullName { get; set; }

            public String CfgName { get; set; }

            public String CfgValue { get; set; }

            public String ENumValue { get; set; }

            public String Comment { get; set; }
        }
        #endregion

        /// <summary>
        /// 获取百分比规则单据列表数据请求体
        /// </summary>
        /// <date>2023-03-29</date>
        public class GetPercentageRuleDataListModel
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <date>2023-03-29</date>
            public GetPercentageRuleDataListModel()
            {
                this.PercentageName = string.Empty;
                this.PercentageType = PercentageTypeEnum.Sale;
                this.PercentageWay = string.Empty;
                this.ETypeID = string.Empty;
                this.Comment = string.Empty;
                this.Page = Convert.ToInt32(1);
                this.PageSize = Convert.ToInt32(20);
            }

            /// <summary>
            /// 百分比单据名称
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageName { get; set; }


            /// <summary>
            /// 业务类型 2销售业务 3采购业务 4开单提成
            /// </summary>
            /// <date>2020-02-12</date>
            public PercentageTypeEnum PercentageType { get; set; }

            /// <summary>
            /// 百分比方案
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageWay { get; set; }


            /// <summary>
            /// 员工部门ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string ETypeID { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            /// <date>2020-02-16</date>
            public string Comment { get; set; }

            /// <summary>
            /// 当前页
            /// </summary>
            /// <date>2020-02-16</date>
            public int Page { get; set; }

            /// <summary>
            /// 每页记录条数
            /// </summary>
            /// <date>2020-02-16</date>
            public int PageSize { get; set; }
        }

        /// <summary>
        /// 百分比规则单据列表数据响应体
        /// </summary>
        /// <date>2023-03-29</date>
        public class GetPercentageRuleDataResModel
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <date>2023-03-29</date>
            public GetPercentageRuleDataResModel()
            {
                this.ParticipateMember = new List<string>();
                this.SalePercentageTotalRatio = Convert.ToDecimal(0);
                this.BackPercentageTotalRatio = Convert.ToDecimal(0);
            }

            /// <summary>
            /// 序号
            /// </summary>
            /// <date>2020-02-16</date>
            public int RowNum { get; set; }

            /// <summary>
            /// 本记录行的唯一标识ID
            /// </summary>
            /// <date>2020-02-16</date>
            public int SysID { get; set; }

            /// <summary>
            /// 百分比单据ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageBillID { get; set; }

            /// <summary>
            /// 百分比单据名称
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageName { get; set; }

            /// <summary>
            /// 业务类型 2销售业务 3采购业务 4开单提成
            /// </summary>
            /// <date>2020-02-12</date>
            public int PercentageType { get; set; }

            /// <summary>
            /// 项目将采用默认的提成方案(0否 1是)
            /// </summary>
            /// <date>2020-02-16</date>
            public bool MustCollection { get; set; }

            /// <summary>
            /// 初始默认提成方案
            /// </summary>
            /// <date>2020-02-16</date>
            public string DefPercentageWay { get; set; }

            /// <summary>
            /// 初始默认提成方案描述
            /// </summary>
            /// <date>2020-02-16</date>
            public string DefPercentageContent { get; set; }

            /// <summary>
            /// 百分比方案
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageWay { get; set; }

            /// <summary>
            /// 百分比的比率
            /// </summary>
            /// <date>2020-02-16</date>
            public int PercentageRatio { get; set; }


            /// <summary>
            /// 参与计算的人员
            /// </summary>
            /// <date>2020-02-16</date>
            public List<string> ParticipateMember { get; set; }

            /// <summary>
            /// 退单据单据计算提成(0否 1是)
            /// </summary>
            /// <date>2020-02-16</date>
            public bool BackParticipate { get; set; }

            /// <summary>
            /// 赠品参与提成计算(0否 1是)
            /// </summary>
            /// <date>2020-02-16</date>
            public bool GiftParticipate { get; set; }

            /// <summary>
            /// （0）数量按照数量列计算销量 （1）数量都按照小单位进行计算
            /// </summary>
            /// <date>2020-02-16</date>
            public int QtyWayUnit { get; set; }

            /// <summary>
            /// 取值所对应的成本数据类型
            /// </summary>
            /// <date>2020-02-16</date>
            public string CostingMethod { get; set; }

            /// <summary>
            /// 开单时的价格类型
            /// </summary>
            /// <date>2020-02-16</date>
            public string OrderBillReferencePriceType { get; set; }


            /// <summary>
            /// 开单时的价格类型
            /// </summary>
            /// <date>2020-02-16</date>
            public string ReferencePriceType { get; set; }

            /// <summary>
            /// 提成比率之和
            /// </summary>
            /// <date>2023-09-20 11:17</date>
            public decimal SalePercentageTotalRatio { get; set; }

            /// <summary>
            /// 提成比率之和
            /// </summary>
            /// <date>2023-09-20 11:17</date>
            public decimal BackPercentageTotalRatio { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            /// <date>2020-02-16</date>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 规则类
        /// </summary>
        /// <date>2023-03-29</date>
        public class RuleData
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <date>2020-02-16</date>
            public RuleData()
            {
                this.OperationType = RuleOperationType.Add;
                this.SysID =Convert.ToInt32(0);
                this.MustCollection = false;
                this.CostingMethod = new AppConfig().CostingMethodMovingAverageMethod.ToString();
                this.PercentageName = string.Empty;
                this.ReferencePriceType = string.Empty;
                this.OrderBillReferencePriceType = string.Empty;
                this.Comment = string.Empty;
                this.RuleOfUserList = new List<RuleOfUserData>();
            }

            /// <summary>
            /// 因为新增和修改都调用了该接口, 该操作类型为页面添加的自定义操作类型(1:为新增避免冲突性 2:为修改)
            /// </summary>
            /// <date>2020-02-16</date>
            public RuleOperationType OperationType { get; set; }

            /// <summary>
            /// 本记录行的唯一标识ID
            /// </summary>
            /// <date>2020-02-16</date>
            public int SysID { get; set; }

            /// <summary>
            /// 百分比单据ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageBillID { get; set; }

            /// <summary>
            /// 百分比单据名称
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageName { get; set; }

            /// <summary>
            /// 业务类型 2销售业务 3采购业务 4开单提成
            /// </summary>
            /// <date>2020-02-12</date>
            public PercentageTypeEnum PercentageType { get; set; }

            /// <summary>
            /// 项目将采用默认的提成方案(0否 1是)
            /// </summary>
            /// <date>2020-02-16</date>
            public bool MustCollection { get; set; }

            /// <summary>
            /// 百分比方案
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageWay { get; set; }

            /// <summary>
            /// 百分比的比率
            /// </summary>
            /// <date>2020-02-16</date>
            public int PercentageRatio { get; set; }

            /// <summary>
            /// 参与计算的人员
            /// </summary>
            /// <date>2020-02-16</date>
            public List<string> ParticipateMember { get; set; }

            /// <summary>
            /// 退单据单据计算提成(0否 1是)
            /// </summary>
            /// <date>2020-02-16</date>
            public bool BackParticipate { get; set; }

            /// <summary>
            /// 赠品参与提成计算(0否 1是)
            /// </summary>
            /// <date>2020-02-16</date>
            public bool GiftParticipate { get; set; }

            /// <summary>
            /// （0）数量按照数量列计算销量 （1）数量都按照小单位进行计算
            /// </summary>
            /// <date>2020-02-16</date>
            public int QtyWayUnit { get; set; }

            /// <summary>
            /// 取值所对应的成本数据类型
            /// </summary>
            /// <date>2020-02-16</date>
            public string CostingMethod { get; set; }

            /// <summary>
            /// 开单时的价格类型
            /// </summary>
            /// <date>2020-02-16</date>
            public string ReferencePriceType { get; set; }

            /// <summary>
            /// 开单时的价格类型
            /// </summary>
            /// <date>2020-02-16</date>
            public string OrderBillReferencePriceType { get; set; }

            /// <summary>
            /// 提成比率之和
            /// </summary>
            /// <date>2023-09-20 11:17</date>
            public decimal SalePercentageTotalRatio { get; set; }

            /// <summary>
            /// 提成比率之和
            /// </summary>
            /// <date>2023-09-20 11:17</date>
            public decimal BackPercentageTotalRatio { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            /// <date>2020-02-16</date>
            public string Comment { get; set; }

            /// <summary>
            /// 规则人员数据
            /// </summary>
            /// <date>2020-02-16</date>
            public List<RuleOfUserData> RuleOfUserList { get; set; }
        }

        /// <summary>
        /// 规则人员
        /// </summary>
        /// <date>2023-03-29</date>
        public class RuleOfUserData
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <date>2020-02-16</date>
            public RuleOfUserData()
            {
                this.DataType = Convert.ToInt32(PercentageDataTypeEnum.Employee);
            }

            /// <summary>
            /// 本记录行的唯一标识ID
            /// </summary>
            /// <date>2020-02-16</date>
            public int SysID { get; set; }

            /// <summary>
            /// 百分比单据ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageBillID { get; set; }

            /// <summary>
            /// 数据类型 1员工 2业务类别
            /// </summary>
            /// <date>2020-02-16</date>
            public int DataType { get; set; }

            /// <summary>
            /// 权限ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string RightID { get; set; }

            /// <summary>
            /// 序号
            /// </summary>
            /// <date>2020-02-16</date>
            public int RowNum { get; set; }
        }

        /// <summary>
        /// 获取提成员工数据请求体
        /// </summary>
        /// <date>2023-03-29</date>
        public class RuleSelectorOfSalesmanReqModel
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <date>2020-02-16</date>
            public RuleSelectorOfSalesmanReqModel()
            {
                this.PercentageBillID = string.Empty;
                this.PercentageType = PercentageTypeEnum.Sale;
                this.FullName = string.Empty;
                this.ParID = string.Empty;
                this.Page = Convert.ToInt32(1);
                this.PageSize = BLL.Interface.BaseInterfaceBLL.NewPageSize;
            }

            /// <summary>
            /// 百分比单据ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string PercentageBillID { get; set; }

            /// <summary>
            /// 业务类型 2销售业务 3采购业务 4开单提成
            /// </summary>
            /// <date>2020-02-12</date>
            public PercentageTypeEnum? PercentageType { get; set; }

            /// <summary>
            /// 权限名称
            /// </summary>
            /// <date>2020-02-16</date>
            public string FullName { get; set; }

            /// <summary>
            /// 上级权限ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string ParID { get; set; }

            /// <summary>
            /// 当前页(小于则不分页)
            /// </summary>
            /// <date>2020-02-16</date>
            public int Page { get; set; }

            /// <summary>
            /// 每页记录条数
            /// </summary>
            /// <date>2020-02-16</date>
            public int PageSize { get; set; }
        }

        /// <summary>
        /// 获取提成员工数据响应体
        /// </summary>
        /// <date>2023-03-29</date>
        public class RuleSelectorOfSalesmanResModel
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <date>2020-02-16</date>
            public RuleSelectorOfSalesmanResModel()
            {
            }

            /// <summary>
            /// 序号
            /// </summary>
            /// <date>2020-02-16</date>
            public int RowNum { get; set; }

            /// <summary>
            /// 数据类型 1员工 2业务类别
            /// </summary>
            /// <date>2020-02-16</date>
            public int DataType { get; set; }

            /// <summary>
            /// 本记录行的唯一标识ID
            /// </summary>
            /// <date>2020-02-16</date>
            public int SysID { get; set; }

            /// <summary>
            /// 权限分类 0部门 1岗位 2员工
            /// </summary>
            /// <date>2020-02-16</date>
            public int SysType { get; set; }

            /// <summary>
            /// 父ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string ParID { get; set; }

            /// <summary>
            /// 权限ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string RightID { get; set; }

            /// <summary>
            /// 权限名称
            /// </summary>
            /// <date>2020-02-16</date>
            public string FullName { get; set; }

            /// <summary>
            /// 是否禁用复选框
            /// </summary>
            /// <date>2020-02-16</date>
            public bool _disabled { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            /// <date>2020-02-16</date>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 当前提成方案信息
        /// </summary>
        /// <date>2020-02-16</date>
        public class CurrentRuleOfUser
        {
            /// <summary>
            /// 数据类型 1员工 2业务类别
            /// </summary>
            /// <date>2020-02-16</date>
            public int DataType { get; set; }

            /// <summary>
            /// 权限ID
            /// </summary>
            /// <date>2020-02-16</date>
            public string RightID { get; set; }
            public decimal CenterID { get; set; }
            public int RuleType { get; set; }
            public string UserID { get; set; }
        }
    }
}
