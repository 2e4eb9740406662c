using System.Collections.Generic;
using App.Singletons;
using Newtonsoft.Json;

namespace Model
{
    /// <summary>
    /// Json解析对象扩展
    /// </summary>
    public partial class JsonClass
    {
        //自定义接口

        #region 常用业务方法

        #region 获取有库存的货品的数量
        /// <summary>
        /// 获取有库存的货品的数量
        /// </summary>
        public partial class GetStockHasQtyCargoList : JsonClass.PubInterModel
        {
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 仓库ID
            /// </summary>
            public string KWTypeID { get; set; }
            /// <summary>
            /// 查询条件
            /// </summary>
            public string CargoCondition { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #endregion

        #region 日报接口

        /// <summary>
        /// 发送消息(业务未读消息)
        /// </summary>
        public class SendMessageOpenBill : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 打开账户
            /// </summary>
            public string AccountBill { get; set; }
        }
        /// <summary>
        /// 日报录单接口
        /// </summary>
        public class SubmitDailyData : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 修改标识
            /// </summary>
            public string BillModify { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 类型编号
            /// </summary>
            public string StyleID { get; set; }
            /// <summary>
            /// 日报记录类型ID
            /// </summary>
            public int BTypeRecID { get; set; }
            /// <summary>
            /// 日期1
            /// </summary>
            public string Date1 { get; set; }
            /// <summary>
            /// 日期2
            /// </summary>
            public string Date2 { get; set; }
            /// <summary>
            /// 文本1
            /// </summary>
            public string SingleText1 { get; set; }
            /// <summary>
            /// 文本2
            /// </summary>
            public string SingleText2 { get; set; }
            /// <summary>
            /// 文本3
            /// </summary>
            public string SingleText3 { get; set; }
            /// <summary>
            /// 文本4
            /// </summary>
            public string SingleText4 { get; set; }
            /// <summary>
            /// 文本5
            /// </summary>
            public string SingleText5 { get; set; }
            /// <summary>
            /// 数字1
            /// </summary>
            public string NumberText1 { get; set; }
            /// <summary>
            /// 数字2
            /// </summary>
            public string NumberText2 { get; set; }
            /// <summary>
            /// 数字3
            /// </summary>
            public string NumberText3 { get; set; }
            /// <summary>
            /// 数字4
            /// </summary>
            public string NumberText4 { get; set; }
            /// <summary>
            /// 数字5
            /// </summary>
            public string NumberText5 { get; set; }
            /// <summary>
            /// 多行文本1 
            /// </summary>
            public string MultiText1 { get; set; }
            /// <summary>
            /// 多行文本2
            /// </summary>
            public string MultiText2 { get; set; }
            /// <summary>
            /// 多行文本3
            /// </summary>
            public string MultiText3 { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Explain { get; set; }
            /// <summary>
            /// 图片 
            /// </summary>
            public List<ImageList1> ImageList { get; set; }
        }
        /// <summary>
        /// 日报的图片信息
        /// </summary>
        public class ImageList1
        {
            /// <summary>
            /// 序号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 导入图片数据
            /// </summary>
            public string ImageData { get; set; }
        }
        /// <summary>
        /// 获取我的某一天日报记录:(报单接口)
        /// </summary>
        public partial class GetMyDailyReportOfOneDay : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 报单类型
            /// </summary>
            public string StyleID { get; set; }
        }

        /// <summary>
        /// 获取同事的某一天的日报:(URI:api/DailyReport/GetOtherDailyOfOneDay)
        /// </summary>
        public class GetOtherDailyOfOneDay : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 日报类型 ，为空取全部
            /// </summary>
            public string StyleID { get; set; }
            /// <summary>
            /// 员工ID,为空取全部
            /// </summary>
            public string UserIDs { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 获取日报录单:(URI:api/DailyReport/GetOneDailyData)
        /// </summary>
        public class GetOneDailyData : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillID { get; set; }
        }

        /// <summary>
        /// 查询日报列表:(URI:api/DailyReport/GetDailyReport)
        /// </summary>
        public partial class GetDailyReport : JsonClass.PubInterModel
        {
            /// <summary>
            /// 报单类型(第一层过滤) 为空取全部
            /// </summary>
            public string StyleID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 组织机构(第二层过滤) 为空取全部
            /// </summary>
            public string UserIDs { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 按个人统计查询: (URI:api/DailyReport/GetPersonDailyList)
        /// </summary>
        public partial class GetPersonDailyList : JsonClass.PubInterModel
        {
           
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 报单类型 为空取全部
            /// </summary>
            public string StyleID { get; set; }
            /// <summary>
            /// 单据员工ID 为空取全部
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 移动缺省账户与运单结算账户缓存

        /// <summary>
        /// 获取账户数据
        /// </summary>
        public class GetBillGatherData : JsonClass.PubInterModel
        {
            /// <summary>
            /// 修改单据标记
            /// </summary>
            public string IfEditBill { get; set; } = EmbeddedStringReader.ReadString(4);
            /// <summary>
            /// 经营类型
            /// </summary>
            public string Business { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 账户状态
            /// </summary>
            public string AccountState { get; set; }
            /// <summary>
            /// 收款方式
            /// </summary>
            public string BillGatherWay { get; set; }
        }
        #endregion

        #region 拎货宝接口
        /// <summary>
        /// 拎货宝月报表接口
        /// </summary>
        public class GetGraspHHMonthPeriod : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; } //操作人ID
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 起始日期(该月第一天)
            /// </summary>
            public string BeginDate { get; set; } //起始日期
            /// <summary>
            /// 截止日期(该月最后一天)
            /// </summary>
            public string EndDate { get; set; } //截止日期
        }
        #endregion
        #region 拎货 收款/实付 碰一下收付款 QrCode
        /// <summary>
        /// 拎货获取统一收款二维码或拎货宝账户付款
        /// </summary>
        public partial class GetGraspPayQrCode : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据关系 0-一对一 1-合单
            /// </summary>
            public string CollectionType { get; set; }
            /// <summary>
            /// 交易单据ID，第一位标识：1 拎货宝 2 单据收款（逗号隔开最多6单）
            /// </summary>
            public string TradeBillID { get; set; }
            /// <summary>
            /// 付款账户ID 可空
            /// </summary>
            public string PayAccountID { get; set; }
            /// <summary>
            /// 经营公司 可空
            /// </summary>
            public string Business_ID { get; set; }
            /// <summary>
            /// 业务类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 往来单位ID
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 单据ID 可空
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据编号 可空
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 拎货单据ID 可空
            /// </summary>
            public string GraspBillID { get; set; }
            /// <summary>
            /// 收款金额
            /// </summary>
            public string Total_Fee { get; set; }
            /// <summary>
            /// 合计金额
            /// </summary>
            public string BillTotal { get; set; }
            /// <summary>
            /// 交易备注
            /// </summary>
            public string TradeComment { get; set; }
        }

        /// <summary>
        /// 多单合单账户分摊信息
        /// </summary>
        public partial class SubmitGraspPayMultiBillShare : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据合单前缀 hb+10位随机数组成
            /// </summary>
            public string TradeBillID { get; set; }
            /// <summary>
            /// 分摊账户合计记录行
            /// </summary>
            public List<BillShareBillData> BillDatas { get; set; }
        }

        /// <summary>
        /// 账户分摊合计记录行
        /// </summary>
        public class BillShareBillData
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 拎货单据ID
            /// </summary>
            public string GraspBillID { get; set; }
            /// <summary>
            /// 往来单位ID
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 合计金额
            /// </summary>
            public string BillTotal { get; set; }
        }
        /// <summary>
        /// 获取拎货宝微信收付款二维码的支付成功状态
        /// </summary>
        public partial class GetGraspPayQrCodePayStatus : JsonClass.PubInterModel
        {
            /// <summary>
            /// 拎货二维码交易单据ID
            /// </summary>
            public string TradeBillID { get; set; }
            /// <summary>
            /// 付款账户ID
            /// </summary>
            public string PayAccountID { get; set; }
            /// <summary>
            /// 经营公司ID
            /// </summary>
            public string Business_ID { get; set; }
        }

        /// <summary>
        /// 拎货宝微信扫一扫收款
        /// </summary>
        public partial class SubmitGraspPayScan : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据关系 0-一对一 1-合单
            /// </summary>
            public string CollectionType { get; set; }
            /// <summary>
            /// 交易单据ID，第一位标识：1 拎货宝 2 单据收款（逗号隔开）
            /// </summary>
            public string TradeBillID { get; set; }
            /// <summary>
            /// 付款账户ID
            /// </summary>
            public string PayAccountID { get; set; }
            /// <summary>
            /// 经营公司
            /// </summary>
            public string Business_ID { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 往来单位ID
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 拎货单据ID
            /// </summary>
            public string GraspBillID { get; set; }
            /// <summary>
            /// 条码值
            /// </summary>
            public string Auth_Code { get; set; }
            /// <summary>
            /// 收款金额
            /// </summary>
            public string Total_Fee { get; set; }
            /// <summary>
            /// 交易备注
            /// </summary>
            public string TradeComment { get; set; }
        }

        /// <summary>
        /// 获取当前拎货宝账户信息
        /// </summary>
        public class GetGraspPayAccountData : JsonClass.PubInterModel
        {
            /// <summary>
            /// 经营公司ID
            /// </summary>
            public string Business_ID { get; set; }
            /// <summary>
            /// 交易日期
            /// </summary>
            public string Date { get; set; }
            /// <summary>
            /// 交易单据ID
            /// </summary>
            public string TradeBillID { get; set; }
            /// <summary>
            /// 支付类型
            /// </summary>
            public string Pay_Type { get; set; }
            /// <summary>
            /// 交易状态
            /// </summary>
            public string Status { get; set; }

        }

        /// <summary>
        /// 拎货宝微信扫一扫收款退款
        /// </summary>
        public partial class SubmitGraspPayScanRefund : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 原交易单据ID
            /// </summary>
            public string TradeBillID { get; set; }

        }
        #endregion
        #region-----回传支付结果
        /// <summary>
        /// 回传微信支付结果
        /// </summary>
        public class CallBackGraspPayResult
        {
            /// <summary>
            /// 版本标识
            /// </summary>
            public string CodeWord { get; set; }
            /// <summary>
            /// 连接标识
            /// </summary>
            public string ConnectionKey { get; set; }
            /// <summary>
            /// 租户编码
            /// </summary>
            public string ZTCode { get; set; }
            /// <summary>
            /// 经营公司
            /// </summary>
            public string Business_ID { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string TradeBillID { get; set; }
            /// <summary>
            /// 支付状态
            /// </summary>
            public string PayStatus { get; set; }
            /// <summary>
            /// 回传结果状态码
            /// </summary>
            public string StatusCode { get; set; }
            /// <summary>
            /// 支付金额
            /// </summary>
            public string Total_Fee { get; set; }
            /// <summary>
            /// 付款方式
            /// </summary>
            public string Pay_Type { get; set; }
            /// <summary>
            /// 第三方交易流水号
            /// </summary>
            public string Trade_No { get; set; }
            /// <summary>
            /// 交易完成时间
            /// </summary>
            public string Time_End { get; set; }
        }
        #endregion

        #region 生产制造业务单据拎货接口

        #region 业务单据假分页
        /// <summary>
        /// 生产制造业务单据拎货（假分页）/前端列表显示用（BillQueryOfBillList）
        /// </summary>
        public class GetManufactureBillQueryOfBillList : JsonClass.PubInterModel
        {
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据状态
            /// </summary>
            public string BillStatus { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 员工ID
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 生产制造业务单据拎货获取单据头信息（BillQueryOfBillHead）/前端读取单据用
        /// </summary>
        public class GetManufactureBillQueryOfBillHead : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
        }

        /// <summary>
        /// 生产制造业务单据拎货获取单据身体信息（BillQueryOfBillBody）/前端读取单据用
        /// </summary>
        public class GetManufactureBillQueryOfBillBody : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 查询行数
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 投料单提交(SubmitPickBillData)
        /// <summary>
        /// 投料单提交接口(SubmitPickBillData)
        /// /前端提交生成单据使用
        /// </summary>
        public class SubmitPickBillData : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据头信息
            /// </summary>
            public PickBillIndex BillIndex { get; set; }
            /// <summary>
            /// 单据身体信息
            /// </summary>
            public List<PickBillBody> BillBody { get; set; }
        }

        /// <summary>
        /// 投料单头对象
        /// </summary>
        public class PickBillIndex
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 拣料方式:1=品类首缺省2=客户首缺省
            /// </summary>
            public string PcikMode { get; set; }
            /// <summary>
            /// 转出仓库和仓位（首个）
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// Display name that travels with KTypeID above. The property name is the JSON key, so
            /// renaming it changes what clients must send.
            /// </summary>
            public string KTypeName { get; set; }
            /// <summary>
            /// 客商（首个）
            /// </summary>
            public string DTypeID { get; set; }
            /// <summary>
            /// Display name paired with DTypeID. Keep it alongside the ID, because the bill head
            /// carries both the ID and its name.
            /// </summary>
            public string DTypeName { get; set; }
            /// <summary>
            /// 营业员：员工ID
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// Display name paired with ETypeID. As with the other name fields, the JSON key is the
            /// property name, so it must match what the front end posts.
            /// </summary>
            public string ETypeName { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 合计数量
            /// </summary>
            public string SumQty { get; set; }
            /// <summary>
            /// 合计金额
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 账户名称
            /// </summary>
            public string DlyAccount { get; set; }
            /// <summary>
            /// First bill image, carried as a plain string. CompletionBillIndex, BillIndexPick and
            /// BillIndexGM use the same image field names, so keep them aligned if one changes.
            /// </summary>
            public string BillImage { get; set; }
            /// <summary>
            /// Second bill image. It follows the BillImage, BillImage2, BillImage3 naming used by
            /// every bill head in this file.
            /// </summary>
            public string BillImage2 { get; set; }
            /// <summary>
            /// Third bill image.
            /// </summary>
            public string BillImage3 { get; set; }
            /// <summary>
            /// Signature captured for the bill, carried as a string like the image fields.
            /// </summary>
            public string BillSignature { get; set; }
            /// <summary>
            /// Bill explanation text. It is separate from Comment below, and both are sent.
            /// </summary>
            public string Explain { get; set; }
            /// <summary>
            /// Bill remark text.
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 业务类型
            /// </summary>
            public string BTypeID { get; set; }//业务类型
            /// <summary>
            /// 转出工厂ID 
            /// </summary>
            public string BTypeRecID { get; set; } //转出工厂ID 
        }

        /// <summary>
        /// 投料单身体对象
        /// </summary>
        public class PickBillBody
        {
            /// <summary>
            /// 单据ID（为投料单头单据ID）
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 行ID
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 明细类型
            /// </summary>
            public string DetailType { get; set; }
            /// <summary>
            /// 源头单据类型
            /// </summary>
            public string SourceBillType { get; set; }
            /// <summary>
            /// 源头单据ID
            /// </summary>
            public string SourceBillID { get; set; }
            /// <summary>
            /// 源头单据单身明细ID
            /// </summary>
            public string SourceDetailID { get; set; }
            /// <summary>
            /// 转出工厂
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 单位ID
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单位数量
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 换算率
            /// </summary>
            public string UnitRate { get; set; }
            /// <summary>
            /// 换算数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 基本数量
            /// </summary>
            public string BaseQty { get; set; }
            /// <summary>
            /// 同一货品批号、生产日期及有效日期批号从拎货控型获取
            /// </summary>
            public string GoodsNumber { get; set; }
            /// <summary>
            /// 生产日期
            /// </summary>
            public string ProduceDate { get; set; }
            /// <summary>
            /// 有效日期
            /// </summary>
            public string ValidDate { get; set; }
            /// <summary>
            /// 成本价
            /// </summary>
            public string CostPrice { get; set; }
            /// <summary>
            /// 同一货品不同批号区分
            /// </summary>
            public string GoodsOrderID { get; set; }
            /// <summary>
            /// 唯一批次ID（同一商品不同批号、生产日期，其他情况随意）
            /// </summary>
            public string StockUniqueID { get; set; }
            /// <summary>
            /// 选取的货品批次ID
            /// </summary>
            public string GoodsBatchID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        #endregion

        #region 完工单提交(SubmitCompletionBillData)
        /// <summary>
        /// 完工单提交接口(SubmitCompletionBillData)
        /// 前端提交生成单据使用
        /// </summary>
        public class SubmitCompletionBillData : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据头信息
            /// </summary>
            public CompletionBillIndex BillIndex { get; set; }
            /// <summary>
            /// 单据身体信息(产品)
            /// </summary>
            public List<CompletionBillBodyOfProduct> BillBodyOfProduct { get; set; }
            /// <summary>
            /// 单据身体信息（子集材料）
            /// </summary>
            public List<CompletionBillBodyOfPType> BillBodyOfPType { get; set; }
        }

        /// <summary>
        /// 完工单头对象
        /// </summary>
        public class CompletionBillIndex
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 拣料方式:1=品类首缺省2=客户首缺省
            /// </summary>
            public string CompletionMode { get; set; }
            /// <summary>
            /// 转出仓库和仓位（首个）
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 转出仓库和仓位名称（首个）
            /// </summary>
            public string KTypeName { get; set; }
            /// <summary>
            /// 客商（首个）
            /// </summary>
            public string DTypeID { get; set; }
            /// <summary>
            /// 客商名称（首个）
            /// </summary>
            public string DTypeName { get; set; }
            /// <summary>
            /// 营业员：员工ID
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 营业员：员工名称
            /// </summary>
            public string ETypeName { get; set; }
            /// <summary>
            /// 合计数量
            /// </summary>
            public string SumQty { get; set; }
            /// <summary>
            /// 合计金额
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 账户名称
            /// </summary>
            public string DlyAccount { get; set; }
            /// <summary>
            /// First bill image, with the same name and type as the pick bill head so both bills
            /// serialize alike.
            /// </summary>
            public string BillImage { get; set; }
            /// <summary>
            /// Second bill image.
            /// </summary>
            public string BillImage2 { get; set; }
            /// <summary>
            /// Third bill image.
            /// </summary>
            public string BillImage3 { get; set; }
            /// <summary>
            /// Signature captured for the completion bill.
            /// </summary>
            public string BillSignature { get; set; }
            /// <summary>
            /// 说明
            /// </summary>
            public string Explain { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 完工单身体对象（产品）
        /// </summary>
        public class CompletionBillBodyOfProduct
        {
            /// <summary>
            /// 行编号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 源头单据类型
            /// </summary>
            public string SourceBillType { get; set; }
            /// <summary>
            /// 源头单据ID
            /// </summary>
            public string SourceBillID { get; set; }
            /// <summary>
            /// 转出仓库和仓位
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 产品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 产品编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 单位ID
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单位数量
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 换算率
            /// </summary>
            public string UnitRate { get; set; }
            /// <summary>
            /// 换算数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 基本数量
            /// </summary>
            public string BaseQty { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string UnitPrice { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 领料金额
            /// </summary>
            public string StuffTotal { get; set; }
            /// <summary>
            /// 人工金额
            /// </summary>
            public string MenTotal { get; set; }
            /// <summary>
            /// 制造金额
            /// </summary>
            public string ProdureTotal { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 完工单身体对象（子级产品材料）
        /// </summary>
        public class CompletionBillBodyOfPType
        {
            /// <summary>
            /// 行编号
            /// </summary>
            public string ParRowNum { get; set; }
            /// <summary>
            /// 父级成品货品行编号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 明细类型
            /// </summary>
            public string DetailType { get; set; }
            /// <summary>
            /// 源头单据类型
            /// </summary>
            public string SourceBillType { get; set; }
            /// <summary>
            /// 源头单据ID
            /// </summary>
            public string SourceBillID { get; set; }
            /// <summary>
            /// 源头单据单身明细ID
            /// </summary>
            public string SourceDetailID { get; set; }
            /// <summary>
            /// 材料ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 材料编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 单位ID
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单位数量
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 换算率
            /// </summary>
            public string UnitRate { get; set; }
            /// <summary>
            /// 换算数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 基本数量
            /// </summary>
            public string BaseQty { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string UnitPrice { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// Batch number of the material row. Together with ProduceDate and ValidDate it tells
            /// apart stock of the same item, as on PickBillBody.
            /// </summary>
            public string GoodsNumber { get; set; }
            /// <summary>
            /// Production date of the batch, sent as a string.
            /// </summary>
            public string ProduceDate { get; set; }
            /// <summary>
            /// Expiry date of the batch, sent as a string.
            /// </summary>
            public string ValidDate { get; set; }
            /// <summary>
            /// 成本价
            /// </summary>
            public string CostPrice { get; set; }
            /// <summary>
            /// Tells apart rows of the same item with different batch numbers, as on PickBillBody.
            /// </summary>
            public string GoodsOrderID { get; set; }
            /// <summary>
            /// Unique batch ID used when one item has several batch numbers or production dates.
            /// </summary>
            public string StockUniqueID { get; set; }
            /// <summary>
            /// ID of the stock batch chosen for this material row.
            /// </summary>
            public string GoodsBatchID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        #endregion

        #region 业务单据选择的车间获取
        /// <summary>
        /// 业务单据选择的车间获取
        /// </summary>
        public partial class GetWorkShopList : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 查询方式: 1=按ID精确查询2=按编码、名称模糊查询3=通过上级往来单位ID查询
            /// </summary>
            public string QueryMode { get; set; }
            /// <summary>
            /// 查询值
            /// </summary>
            public string SearchType { get; set; }
            /// <summary>
            /// 查询条件
            /// </summary>
            public string SearchValue { get; set; }
            /// <summary>
            /// 业务类型编号
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 车间ID
            /// </summary>
            public string WTypeID { get; set; }
        }
        #endregion

        #region 获取单据头业务类型（BusineTypeList）
        /// <summary>
        /// 获取单据头业务类型（BusineTypeList）
        /// </summary>
        public partial class GetBillHeadBusineTypeList : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 查询条件
            /// </summary>
            public string SearchValue { get; set; }
            /// <summary>
            /// 单据类型：1生产2其它3盘点
            /// </summary>
            public string BillType { get; set; }
        }
        #endregion

        #region 获取商品的最新成本（GetPTypeCostPrice）
        /// <summary>
        /// 获取商品的最新成本（GetPTypeCostPrice）
        /// </summary>
        public partial class GetPTypeCostPriceData : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 成本价格取值方式 1最新销售价 2最新采购价
            /// </summary>
            public string CostMode { get; set; }
            /// <summary>
            /// 商品IDs
            /// </summary>
            public string PTypeIDs { get; set; }
        }
        #endregion

        #region 生产制造子级任务业务单据拎货
        #region 业务单据假分页
        /// <summary>
        /// 生产制造子级生产任务业务单据拎货（假分页）/前端列表显示用（BillQueryOfBillList）
        /// </summary>
        public class GetManufactureTaskBillQueryOfBillList : JsonClass.PubInterModel
        {
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 查询来源：1-车间；2-班组
            /// </summary>
            public string QuerySource { get; set; }
            /// <summary>
            /// 单据状态
            /// </summary>
            public string BillStatus { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 车间ID
            /// </summary>
            public string WTypeID { get; set; }
            /// <summary>
            /// 工序仓库ID
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 产品货品
            /// </summary>
            public string PTypeIDOfProduct { get; set; }
            /// <summary>
            /// 材料货品
            /// </summary>
            public string PTypeIDOfMaterial { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 生产制造子级生产任务业务单据拎货获取单据头信息（BillQueryOfBillHead）/前端读取单据用
        /// </summary>
        public partial class GetManufactureTaskBillQueryOfBillHead : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
        }

        /// <summary>
        /// 生产制造子级生产任务业务单据拎货获取单据身体信息（BillQueryOfBillBody）/前端读取单据用
        /// </summary>
        public partial class GetManufactureTaskBillQueryOfBillBody : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 查询行数
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 领料单提交(SubmitPickBillDataByGraspGM)
        /// <summary>
        /// 领料单提交接口 (SubmitPickBillDataByGraspGM)
        /// 按拎货宝生产子级任务生成
        /// </summary>
        public class SubmitPickBillDataByGraspGM : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据头信息
            /// </summary>
            public BillIndexPick BillIndex { get; set; }
            /// <summary>
            /// 单据身体信息(产品)
            /// </summary>
            public List<BillBodyOfProductPick> BillBodyOfProduct { get; set; }
            /// <summary>
            /// 单据身体信息（子级材料）
            /// </summary>
            public List<BillBodyOfPTypePick> BillBodyOfPType { get; set; }
        }

        /// <summary>
        /// 生产子级任务转换领料单头对象
        /// </summary>
        public class BillIndexPick
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 转出仓库和仓位
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 转出仓库名称
            /// </summary>
            public string KTypeName { get; set; }
            /// <summary>
            /// 转出车间ID
            /// </summary>
            public string WTypeID { get; set; }
            /// <summary>
            /// 转出车间或转出工序名称
            /// </summary>
            public string WorkShopName { get; set; }
            /// <summary>
            /// 业务类型ID
            /// </summary>
            public string BusineTypeID { get; set; }
            /// <summary>
            /// 业务类型名称
            /// </summary>
            public string BusineTypeName { get; set; }
            /// <summary>
            /// 领料部门
            /// </summary>
            public string DTypeID { get; set; }
            /// <summary>
            /// 领料部门名称
            /// </summary>
            public string DTypeName { get; set; }
            /// <summary>
            /// 领料人ID：员工ID
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 领料人名称
            /// </summary>
            public string ETypeName { get; set; }
            /// <summary>
            /// 产品总数
            /// </summary>
            public string SumQtyOfProduct { get; set; }
            /// <summary>
            /// 材料总数
            /// </summary>
            public string SumQtyOfPType { get; set; }
            /// <summary>
            /// 账户名称
            /// </summary>
            public string DlyAccount { get; set; }
            /// <summary>
            /// 图片1
            /// </summary>
            public string BillImage { get; set; }
            /// <summary>
            /// 图片2
            /// </summary>
            public string BillImage2 { get; set; }
            /// <summary>
            /// 图片3
            /// </summary>
            public string BillImage3 { get; set; }
            /// <summary>
            /// 电子签名
            /// </summary>
            public string BillSignature { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

        }
        /// <summary>
        /// 转换领料单单身对象（产品）
        /// </summary>
        public class BillBodyOfProductPick
        {
            /// <summary>
            /// 单据ID（为投料单头单据ID）
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 行ID
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 上游业务类型
            /// </summary>
            public string SourceBillType { get; set; }
            /// <summary>
            /// 上游业务单据ID
            /// </summary>
            public string SourceBillID { get; set; }
            /// <summary>
            /// 货品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 货品编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 默认单位的领用数量
            /// </summary>
            public string PickBaseQty { get; set; }
        }
        /// <summary>
        /// 转换领料单单身对象（子级产品材料）
        /// </summary>
        public class BillBodyOfPTypePick
        {
            /// <summary>
            /// 单据ID（为投料单头单据ID）
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 行ID
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 明细类型
            /// </summary>
            public string DetailType { get; set; }
            /// <summary>
            /// 上游业务类型
            /// </summary>
            public string SourceBillType { get; set; }
            /// <summary>
            /// 上游业务单据ID
            /// </summary>
            public string SourceBillID { get; set; }
            /// <summary>
            /// 上游业务单据身体明细ID
            /// </summary>
            public string SourceDetailID { get; set; }
            /// <summary>
            /// 转出仓库
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 材料ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 材料编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 单位ID
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单位数量
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 换算率
            /// </summary>
            public string UnitRate { get; set; }
            /// <summary>
            /// 换算数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 基本数量
            /// </summary>
            public string BaseQty { get; set; }
            /// <summary>
            /// 同一货品批号具体区分靠批号
            /// </summary>
            public string GoodsNumber { get; set; }
            /// <summary>
            /// 生产日期
            /// </summary>
            public string ProduceDate { get; set; }
            /// <summary>
            /// 有效日期
            /// </summary>
            public string ValidDate { get; set; }
            /// <summary>
            /// 成本价
            /// </summary>
            public string CostPrice { get; set; }
            /// <summary>
            /// 同一货品不同批号区分
            /// </summary>
            public string GoodsOrderID { get; set; }
            /// <summary>
            /// 唯一批次ID（同一商品不同批号、生产日期，其他情况随意）
            /// </summary>
            public string StockUniqueID { get; set; }
            /// <summary>
            /// 指定货品的最终明细批次
            /// </summary>
            public string GoodsBatchID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        #endregion

        #region 完工单提交   (SubmitCompletionBillDataByGraspGM)
        /// <summary>
        /// 完工单提交接口 (SubmitCompletionBillDataByGraspGM)
        /// 按拎货宝生产子级任务生成
        /// </summary>
        public class SubmitCompletionBillDataByGraspGM : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据头信息
            /// </summary>
            public BillIndexGM BillIndex { get; set; }
            /// <summary>
            /// 单据身体信息(产品)
            /// </summary>
            public List<BillBodyOfProduct> BillBodyOfProduct { get; set; }
            /// <summary>
            /// 单据身体信息（子级材料）
            /// </summary>
            public List<BillBodyOfPType> BillBodyOfPType { get; set; }
        }

        /// <summary>
        /// 生产子级任务转换完工单头对象
        /// </summary>
        public class BillIndexGM
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 转入仓库和仓位
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 转入仓库和仓位名称
            /// </summary>
            public string KTypeName { get; set; }
            /// <summary>
            /// 转出车间
            /// </summary>
            public string WTypeID { get; set; }
            /// <summary>
            /// 转出车间或转出组名称
            /// </summary>
            public string WorkShopName { get; set; }
            /// <summary>
            /// 业务类型ID
            /// </summary>
            public string BusineTypeID { get; set; }
            /// <summary>
            /// 业务类型名称
            /// </summary>
            public string BusineTypeName { get; set; }
            /// <summary>
            /// 固定成本（单据固定作业成本：折旧、仪器借用费、房租等固定成本按日走账生成的作业成本单据）
            /// </summary>
            public string FixedCostOfProduct { get; set; }
            /// <summary>
            /// 固定成本（单据固定作业成本：折旧、仪器借用费、房租等固定成本按日走账生成的作业成本单据）
            /// </summary>
            public string FixedCostOfPType { get; set; }
            /// <summary>
            /// 产品总数
            /// </summary>
            public string SumQtyOfProduct { get; set; }
            /// <summary>
            /// 产品总额
            /// </summary>
            public string SumTotalOfProduct { get; set; }
            /// <summary>
            /// 材料总数
            /// </summary>
            public string SumQtyOfPType { get; set; }
            /// <summary>
            /// 材料总额
            /// </summary>
            public string SumTotalOfPType { get; set; }
            /// <summary>
            /// 账户名称
            /// </summary>
            public string DlyAccount { get; set; }
            /// <summary>
            /// 图片1
            /// </summary>
            public string BillImage { get; set; }
            /// <summary>
            /// 图片2
            /// </summary>
            public string BillImage2 { get; set; }
            /// <summary>
            /// 图片3
            /// </summary>
            public string BillImage3 { get; set; }
            /// <summary>
            /// 电子签名
            /// </summary>
            public string BillSignature { get; set; }
            /// <summary>
            /// 说明
            /// </summary>
            public string Explain { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        /// <summary>
        /// 转换完工单单身对象（产品）
        /// </summary>
        public class BillBodyOfProduct
        {
            /// <summary>
            /// 行编号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 上游业务类型
            /// </summary>
            public string SourceBillType { get; set; }
            /// <summary>
            /// 上游业务单据ID
            /// </summary>
            public string SourceBillID { get; set; }
            /// <summary>
            /// 仓位
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 产品ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 产品编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 单位ID
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 单位数量
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 换算率
            /// </summary>
            public string UnitRate { get; set; }
            /// <summary>
            /// 换算数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 基本数量
            /// </summary>
            public string BaseQty { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string UnitPrice { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 车间ID
            /// </summary>
            public string WTypeID { get; set; }
            /// <summary>
            /// 车间名称
            /// </summary>
            public string WorkShopName { get; set; }
        }

        /// <summary>
        /// 转换完工单单身对象（子级产品材料）
        /// </summary>
        public class BillBodyOfPType
        {
            /// <summary>
            /// 行编号
            /// </summary>
            public string ParRowNum { get; set; }
            /// <summary>
            /// 父级成品行编号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// Detail type of the material row, matching DetailType on CompletionBillBodyOfPType.
            /// </summary>
            public string DetailType { get; set; }
            /// <summary>
            /// 上游业务类型
            /// </summary>
            public string SourceBillType { get; set; }
            /// <summary>
            /// 上游业务单据ID
            /// </summary>
            public string SourceBillID { get; set; }
            /// <summary>
            /// 上游业务单据身体明细ID
            /// </summary>
            public string SourceDetailID { get; set; }
            /// <summary>
            /// 材料ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 材料编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 计量单位
            /// </summary>
            public string UnitID { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 换算率
            /// </summary>
            public string UnitRate { get; set; }
            /// <summary>
            /// 折合数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 基本数量
            /// </summary>
            public string BaseQty { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string UnitPrice { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// Batch number of the material row, as on BillBodyOfPTypePick.
            /// </summary>
            public string GoodsNumber { get; set; }
            /// <summary>
            /// Production date of the batch, sent as a string.
            /// </summary>
            public string ProduceDate { get; set; }
            /// <summary>
            /// Expiry date of the batch, sent as a string.
            /// </summary>
            public string ValidDate { get; set; }
            /// <summary>
            /// 成本价
            /// </summary>
            public string CostPrice { get; set; }
            /// <summary>
            /// Tells apart rows of the same item with different batch numbers.
            /// </summary>
            public string GoodsOrderID { get; set; }
            /// <summary>
            /// Unique batch ID used when one item has several batch numbers or production dates.
            /// </summary>
            public string StockUniqueID { get; set; }
            /// <summary>
            /// ID of the stock batch chosen for this material row.
            /// </summary>
            public string GoodsBatchID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

        }
        #endregion
        #endregion
        #endregion

        #region 商品每日销售统计
        /// <summary>
        /// 商品每日销售统计
        /// </summary>
        public partial class GetBTypeDaySaleModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 销售机构
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 仓库ID
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 配送人员
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 财务报表
        /// <summary>
        /// 利润表
        /// </summary>
        public partial class GetIncomeStatementReport : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 销售机构
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 科目级次：为空默认取三级
            /// </summary>
            public string ItemLeveal { get; set; }
            /// <summary>
            /// 隐藏发生类型 1本年发生 2本年及历史发生
            /// </summary>
            public string HideZeroType { get; set; }
            /// <summary>
            /// 隐藏发生的科目：1是 2否
            /// </summary>
            public string HasZero { get; set; }
        }

        /// <summary>
        /// 资产负债表
        /// </summary>
        public partial class GetBalanceSheetReport : JsonClass.PubInterModel
        {
            /// <summary>
            /// Operator ID, as on GetIncomeStatementReport.
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 销售机构
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 科目级次：为空默认取三级
            /// </summary>
            public string ItemLeveal { get; set; }
            /// <summary>
            /// 隐藏发生的科目：1是 2否
            /// </summary>
            public string HasZero { get; set; }
        }
        #endregion

        #region PDA登陆
        /// <summary>
        /// Handheld (PDA) login check request. It identifies the device and the user name logging
        /// in from it.
        /// </summary>
        public class PDACheckedModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 设备唯一序列号IMEI
            /// </summary>
            public string DeviceID { get; set; }
            /// <summary>
            /// 用户登录用户名
            /// </summary>
            public string LoginName { get; set; }
        }
        #endregion

        /// <summary>
        /// 调度相关 -  业务获取(URI:api/DispatchApi/DispatchTeamUser)
        /// </summary>
        public partial class DispatchTeamUser : JsonClass.PubInterModel
        {
            /// <summary>
            /// 调度团BillID
            /// </summary>
            public string DispatchTeamID { get; set; }
            /// <summary>
            /// 查询条件
            /// </summary>
            public string SearchValue { get; set; }
        }

        /// <summary>
        /// 当前配送完成的单子(URI:api/DispatchApi/CarDispatchFinishBillList)
        /// </summary>
        public partial class CarDispatchFinishBillListModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 送货日期 (请转换为datetime格式)
            /// </summary>
            public string DeliveryDate { get; set; }
            /// <summary>
            /// 车辆ID
            /// </summary>
            public string CarID { get; set; }

            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; } = EmbeddedStringReader.ReadString(4);
        }

        /// <summary>
        /// 获取配送轨迹信息接口(获取配送轨迹信息接口)
        /// </summary>
        public partial class GetDispatchCarInfoModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 查询条件：1车牌号 2人员
            /// </summary>
            public string SearchType { get; set; }
            /// <summary>
            /// 查询值
            /// </summary>
            public string SearchValue { get; set; }

            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 是否包含未绑定的GPS：1包含 2不包含 为空不包含
            /// </summary>
            public string HasUnboundGps { get; set; } = EmbeddedStringReader.ReadString(4);
        }

        /// <summary>
        /// 获取配送流程单据流程详情(URI: api / DispatchApi/ GetDispatchBillCourse)
        /// </summary>
        public partial class GetDispatchBillCourse : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据类型(变量:BillType):27配送路单
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID(变量:BillID)
            /// </summary>
            public string BillID { get; set; }
        }

        /// <summary>
        /// 获取配送停止原因（DispatchStopReason）
        /// </summary>
        public partial class DispatchStopReason : JsonClass.PubInterModel
        { }

        /// <summary>
        /// 调度-提交配送恢复接口（SubmitDispatchRecover）
        /// </summary>
        public partial class SubmitDispatchRecover : JsonClass.PubInterModel
        {

            /// <summary>
            /// 单据类型：27 配送路单 删除
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 配送路线单ID
            /// </summary>
            public string BillID { get; set; }
        }

        /// <summary>
        /// 调度-提交配送停止接口（SubmitDispatchStop）
        /// </summary>
        public partial class SubmitDispatchStop : JsonClass.PubInterModel
        {
            /// <summary>
            /// 单据类型：27 配送路单 删除
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 配送路线单ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 原因标题
            /// </summary>
            public string ReasonTitle { get; set; }
            /// <summary>
            /// 内容
            /// </summary>
            public string Content { get; set; }
        }

        /// <summary>
        /// 获取个人配送信息（GetDispatchPercentageByEmployee）
        /// </summary>
        public class GetDispatchPercentageByEmployee : JsonClass.PubInterModel
        {
            /// <summary>
            /// 每页数量
            /// </summary>
            public int PageSize = EmbeddedDataReader.ReadInt32(20);
            /// <summary>
            /// 销售机构
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 配送人ID
            /// </summary>
            public string DispatchUserID { get; set; }
            /// <summary>
            /// 销售单据类型
            /// </summary>
            public string BillTypes { get; set; }
            /// <summary>
            /// 销售单据状态
            /// </summary>
            public string DispatchStatus { get; set; }
            /// <summary>
            /// 查询条件
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public int CountNub { get; set; }
            /// <summary>
            /// 排序字段 DispatchPercentage （操作日期）
            /// </summary>
            public string SortType { get; set; }
        }

        /// <summary>
        /// 汇总信息
        /// </summary>
        public class TotalInfo
        {
            /// <summary>
            /// 销售人员ID：员工ID
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 员工名称
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 已配送单据数
            /// </summary>
            public string AllotBillQty { get; set; }
            /// <summary>
            /// 准时配送数
            /// </summary>
            public string OnTimeDeliveryBillQty { get; set; }
            /// <summary>
            /// 超时配送数
            /// </summary>
            public string TimeOutDeliveryBillQty { get; set; }
            /// <summary>
            /// 未配送
            /// </summary>
            public string UndeliveredBillQty { get; set; }
            /// <summary>
            /// 百分比%
            /// </summary>
            public string DispatchPercentage { get; set; }
            /// <summary>
            /// 配送里程
            /// </summary>
            public string Mileage { get; set; }
        }

        /// <summary>
        /// 调度 -  写入拎货宝单据获取相关单据信息（URI：api / DispatchApi / DispatchWriteGraspBill)
        /// </summary>
        public partial class DispatchWriteGraspBillModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 拎货宝单据ID
            /// </summary>
            public string GraspBillID { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 车辆装载单据ID
            /// </summary>
            public string CarLoadBillID { get; set; }
            /// <summary>
            /// 单据备注
            /// </summary>
            public string Explain { get; set; }
        }

        /// <summary>
        /// 配送运营接口(URI:api/DispatchApi/GetDispatchGiveBackGoodsReportModel)
        /// </summary>
        public partial class GetDispatchGiveBackGoodsReportModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 查询方式：1-按配送人；2-按业务员
            /// </summary>
            public string QueryMode { get; set; }
            /// <summary>
            /// 货品方式：1-母货品；2-子货品；3-母子仓位
            /// </summary>
            public string BackPTypeMode { get; set; }
            /// <summary>
            /// 送货机构
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 仓位ID
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 配送人ID
            /// </summary>
            public string DispatchUserID { get; set; }
            /// <summary>
            /// 隐藏零数量退货货品 ：1是 2否
            /// </summary>
            public string HasZero { get; set; }
            /// <summary>
            /// 查询条数
            /// </summary>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 获取配送回货统计信息(URI:api/DispatchApi/GetDispatchGiveBackIndexModel)
        /// </summary>
        public partial class GetDispatchGiveBackIndexModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 配送日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 查询行数
            /// </summary>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 获取配送回货统计明细信息(URI:api/DispatchApi/GetDispatchGiveBackPTypeBodyModel)
        /// </summary>
        public partial class GetDispatchGiveBackPTypeBodyModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// 操作人ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
        }

    }
}
