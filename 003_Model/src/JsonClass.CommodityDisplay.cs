using App.Singletons;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;


namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// 信息提交结算
        /// </summary>
        public partial class SubmitBsGatheringModel : PubInterModel
        {
            /// <summary>
            /// 业务唯一ID
            /// </summary>
            public string SysID { get; set; }

            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 结算状态：1结算、0未结
            /// </summary>
            public string BsGatheringStatus { get; set; }
        }



        #region 成本调整单查询模型
        /// <summary>
        /// Query model for cost adjustment bills. PageSize is a public field, not a property, and
        /// Newtonsoft.Json serializes public fields too. Each new instance takes its default from
        /// EmbeddedDataReader.ReadInt32(24). If the incoming JSON has a PageSize member, that value
        /// replaces the default, because deserialization runs the constructor first. CountNub is a
        /// plain int, so a missing member leaves it at 0. AuditType is an enum: Newtonsoft.Json
        /// writes it as its numeric value unless a string converter is configured, so renumbering
        /// AuditTypeEnum changes the wire format.
        /// </summary>
        public class CostApprovalRequestModel : PubInterModel
        {
            /// <summary>
            /// 每页数量
            /// </summary>
            public int PageSize = EmbeddedDataReader.ReadInt32(24);
            /// <summary>
            /// 查询数量
            /// </summary>
            public int CountNub { get; set; }
            /// <summary>
            /// 单据名称
            /// </summary>
            public string MoneyName { get; set; }
            /// <summary>
            /// 经手人
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 调整人
            /// </summary>
            public string TypeID { get; set; }
            /// <summary>
            /// 记账人
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 审批人
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 制单人
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BillBeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string BillEndDate { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string UseBeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string UseEndDate { get; set; }
            /// <summary>
            /// 审批分类
            /// </summary>
            public string MyApprovalType { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public string Status { get; set; }
            /// <summary>
            /// 审批类型
            /// </summary>
            public AuditTypeEnum AuditType { get; set; }
        }
        #endregion

        #region 单据审批状态查询模型
        /// <summary>
        /// 单据审批状态查询模型
        /// </summary>
        public partial class BillStatusRequestModel : PubInterModel
        {
            /// <summary>
            /// 单据ID列集
            /// </summary>
            public string BillIDs { get; set; }
        }
        #endregion

        #region 工作流查询模型
        /// <summary>
        /// 工作流查询模型
        /// </summary>
        public class WorkflowRequestModel : PubInterModel
        {
            /// <summary>
            /// 每页数量
            /// </summary>
            public int PageSize = EmbeddedDataReader.ReadInt32(28);
            /// <summary>
            /// 查询数量
            /// </summary>
            public int CountNub { get; set; }
            /// <summary>
            /// 单据名称
            /// </summary>
            public string TitleName { get; set; }
            /// <summary>
            /// 单据分类
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 所在项目
            /// </summary>
            public string TeamID { get; set; }
            /// <summary>
            /// 制单人
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BillBeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string BillEndDate { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public string Status { get; set; }
            /// <summary>
            /// 审批分类
            /// </summary>
            public string MyApprovalType { get; set; }
            /// <summary>
            /// 审批类型
            /// </summary>
            public AuditTypeEnum AuditType { get; set; }
        }

        #endregion

        #region 门店配送申请单列表入参模型

        /// <summary>
        /// 门店配送申请单列表入参模型
        /// </summary>
        public partial class GetStoreDeliveryApplyOfBillListModel : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 查询方式
            /// </summary>
            public string QueryMode { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 门店
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 制单人
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 申请部门
            /// </summary>
            public string KTypeIDApply { get; set; }
            /// <summary>
            /// 出货部门
            /// </summary>
            public string KTypeIDOut { get; set; }
            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 摘要
            /// </summary>
            public string Explain { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 排序字段
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// 排序方式
            /// </summary>
            public string SortType { get; set; }
            /// <summary>
            /// 搜索分类
            /// </summary>
            public string SearchType { get; set; }
            /// <summary>
            /// 搜索内容
            /// </summary>
            public string SearchValue { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }

        #endregion

        #region 门店配送申请单表头入参模型

        /// <summary>
        /// 门店配送申请单表头入参模型
        /// </summary>
        public partial class GetStoreDeliveryApplyOfBillHeadModel : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
        }

        #endregion

        #region 门店配送申请单表体入参模型

        /// <summary>
        /// 门店配送申请单表体入参模型
        /// </summary>
        public partial class GetStoreDeliveryApplyOfBillBodyModel : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
        }

        #endregion

        #region 门店铺货单列表入参模型

        /// <summary>
        /// 门店铺货单列表入参模型
        /// </summary>
        public partial class GetStoreDeliveryOfBillList : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 查询方式
            /// </summary>
            public string QueryMode { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 门店
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 出货部门
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 申货部门
            /// </summary>
            public string DTypeID { get; set; }
            /// <summary>
            /// 制单人
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 往来单位
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 挂账状态
            /// </summary>
            public string AccountState { get; set; }
            /// <summary>
            /// 配送状态
            /// </summary>
            public string CallStatus { get; set; }
            /// <summary>
            /// 摘要
            /// </summary>
            public string Explain { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 排序字段
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// 排序方式
            /// </summary>
            public string SortType { get; set; }
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }

        #endregion

        #region 门店铺货单表头入参模型

        /// <summary>
        /// 门店铺货单表头入参模型
        /// </summary>
        public partial class GetStoreDeliveryOfBillHead : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 挂账状态
            /// </summary>
            public string AccountState { get; set; }
        }

        #endregion

        #region 门店铺货单表体入参模型

        /// <summary>
        /// 门店铺货单表体入参模型
        /// </summary>
        public partial class GetStoreDeliveryOfBillBody : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 挂账状态
            /// </summary>
            public string AccountState { get; set; }
        }

        #endregion

        #region 门店铺货验货-数据提交入参模型

        /// <summary>
        /// 门店铺货验货-数据提交入参模型
        /// </summary>
        public partial class SubmitStoreDeliveryBillCheck : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 表头
            /// </summary>
            public DeliveryCheckBillIndex BillIndex { get; set; }

            /// <summary>
            /// 表体
            /// </summary>
            public List<DeliveryCheckBillBody> BillBody { get; set; }
        }

        /// <summary>
        /// 表头
        /// </summary>
        public class DeliveryCheckBillIndex
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 来源单据类型
            /// </summary>
            public string SourceBillType { get; set; }

            /// <summary>
            /// 来源单据ID
            /// </summary>
            public string SourceBillID { get; set; }

            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }

            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            /// 验货方式
            /// </summary>
            public string CheckMode { get; set; }

            /// <summary>
            /// 摘要
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 表体
        /// </summary>
        public class DeliveryCheckBillBody
        {
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 来源表体ID
            /// </summary>
            public string SourceDetailID { get; set; }

            /// <summary>
            /// 商品
            /// </summary>
            public string PTypeID { get; set; }

            /// <summary>
            /// 商品编码
            /// </summary>
            public int PTypeRecID { get; set; }

            /// <summary>
            /// 单位
            /// </summary>
            public string UnitID { get; set; }

            /// <summary>
            /// 件装量
            /// </summary>
            public string UnitNum { get; set; }

            /// <summary>
            /// 验货件数
            /// </summary>
            public string CheckUnitQty { get; set; }

            /// <summary>
            /// 验货数量
            /// </summary>
            public string CheckBaseQty { get; set; }

            /// <summary>
            /// 摘要
            /// </summary>
            public string Comment { get; set; }
        }
        #endregion

        #region 商品最近一次单价信息入参模型

        /// <summary>
        /// 商品最近一次单价信息入参模型
        /// </summary>
        public partial class PGetPTypeStockCostPrice : PubInterModel
        {
            /// <summary>
            /// Operator ID for the request. It is sent as a string like the other Grasp IDs in this
            /// file, so any format check happens on the receiving side.
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 门店
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// One entry per product whose latest cost price is wanted. The property and the
            /// element type share the name PTypeList. JSON maps by property name, so renaming the
            /// class does not change the payload, but renaming the property does. A null list and
            /// an empty list reach the handler differently: the member is absent or null in one
            /// case and [] in the other.
            /// </summary>
            public List<PTypeList> PTypeList { get; set; }
        }

        /// <summary>
        /// 商品列表
        /// </summary>
        public partial class PTypeList
        {
            /// <summary>
            /// 商品
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 成本方式
            /// </summary>
            public string CostMode { get; set; }
            /// <summary>
            /// 核算部门
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 库位
            /// </summary>
            public string KWTypeID { get; set; }
            /// <summary>
            /// 批号
            /// </summary>
            public string CargoID { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string BaseQty { get; set; }
            /// <summary>
            /// 成本单价
            /// </summary>
            public string CostPrice { get; set; }
        }

        #endregion

        #region 修改结算单 - 修改单据摘要入参模型
        /// <summary>
        /// 修改结算单 - 修改单据摘要入参模型
        /// </summary>
        public partial class EditBillSummaryByAccountBill : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 单据类型：STATYPE010------------结算单
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 数据类型：：0表体；1表尾同时填写
            /// </summary>
            public string DataType { get; set; }

            /// <summary>
            /// 描述
            /// </summary>
            public string Content { get; set; }
        }
        #endregion

        #region 修改结算单 - 新增单据附件入参模型
        /// <summary>
        /// 修改结算单 - 新增单据附件入参模型
        /// </summary>
        public partial class EditBillAccessoryByAccountBill : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 单据类型：STATYPE010------------结算单
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 附件
            /// </summary>
            public List<BillImageDataList> BillImageDataList { get; set; }
        }

        /// <summary>
        /// 附件列表
        /// </summary>
        public class BillImageDataList
        {
            /// <summary>
            /// 行ID
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 文件Base64编码
            /// </summary>
            public string ImageData { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        #endregion

        #region 修改结算单 - 删除单据附件入参模型
        /// <summary>
        /// 修改结算单 - 删除单据附件入参模型
        /// </summary>
        public partial class DeleteBillAccessoryByAccountBill : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 单据类型：STATYPE010------------结算单
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 需要删除的附件编码
            /// </summary>
            public string FileIDs { get; set; }
        }
        #endregion

        /// <summary>
        /// 获取经销协议单据列表 入参模型
        /// </summary>
        public class GetDistributionAgreementBillList : PubInterModel
        {

            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 查询方式：1、按协议期间查询；2、按付款期间查询
            /// </summary>
            public string QueryMode { get; set; }

            /// <summary>
            /// 起始开始日期（单据日期）
            /// </summary>
            public string BeginDateOfBegin { get; set; }

            /// <summary>
            /// 截止开始日期（单据日期）
            /// </summary>
            public string EndDateOfBegin { get; set; }

            /// <summary>
            /// 起始截止日期（单据日期）
            /// </summary>
            public string BeginDateOfEnd { get; set; }

            /// <summary>
            /// 截止截止日期（单据日期）
            /// </summary>
            public string EndDateOfEnd { get; set; }
            /// <summary>
            /// 供应商编码
            /// </summary>
            public int BTypeRecID { get; set; }

            /// <summary>
            /// 经手人编码
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// 备注：用于搜索
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 获取经销协议单据详情
        /// </summary>
        public class GetDistributionAgreementBillBody : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }

            /// <summary>
            /// 查询方式
            /// </summary>
            public string QueryMode { get; set; }
        }

        #region 根据供应商获取商品经销价格

        /// <summary>
        /// 根据供应商获取商品经销价格
        /// </summary>
        public class GetPTypeDistributionAgreementPrice : PubInterModel
        {
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeRecID { get; set; }
            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeRecID { get; set; }
            /// <summary>
            /// 商品编码集合：隔开
            /// </summary>
            public string PTypeRecIDs { get; set; }
        }

        #endregion

        #region 指定库存进行盘点检查入参模型

        /// <summary>
        /// 指定库存进行盘点检查入参模型
        /// </summary>
        public partial class GetStockCheckStatus : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 委托部门编码
            /// </summary>
            public int KTypeRecID { get; set; }
        }

        #endregion
        #region 库存盘点新增盘点入参模型

        /// <summary>
        /// 库存盘点新增盘点入参模型
        /// </summary>
        public partial class SubmitStockCheckNewCheck : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 门店部门编码
            /// </summary>
            public string KTypeRecID { get; set; }
            /// <summary>
            /// 盘点日期：YYYY-MM-DD
            /// </summary>
            public string CheckDate { get; set; }
            /// <summary>
            /// 盘点方式：1--按商品类型；2--按供应商；3--按商品
            /// </summary>
            public string CheckMode { get; set; }
        }
        #endregion

        #region 日志表模型

        /// <summary>
        /// 日志表模型
        /// </summary>
        public partial class Belrator_LogModel : PubInterModel
        {
            /// <summary>
            /// 操作时间
            /// </summary>
            public string CreateTime { get; set; }
            /// <summary>
            /// 日志类型：1操作日志,2异常日志
            /// </summary>
            public string LogType { get; set; }
            /// <summary>
            /// 模块类型
            /// </summary>
            public string ModuleType { get; set; }
            /// <summary>
            /// 数据分类
            /// </summary>
            public string DataCode { get; set; }
            /// <summary>
            /// 操作人
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 操作数据
            /// </summary>
            public string DataID { get; set; }
            /// <summary>
            /// 主机地址
            /// </summary>
            public string IP { get; set; }
            /// <summary>
            /// 内容
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        #endregion

        #region 业务单据商品单价审核入参模型

        /// <summary>
        /// 业务单据商品单价审核入参模型
        /// </summary>
        public partial class BillPTypeCheckGoodsNumber : PubInterModel
        {
            /// <summary>
            /// 商品编码
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 批号
            /// </summary>
            public string GoodsNumber { get; set; }
            /// <summary>
            /// 生产日期
            /// </summary>
            public string ProduceDate { get; set; }
            /// <summary>
            /// 失效日期
            /// </summary>
            public string ValidDate { get; set; }
        }

        #endregion

        #region 报单还货回车接口入参模型
        /// <summary>
        /// 报单还货回车接口入参模型
        /// </summary>
        public partial class SubmitDispatchGiveBackBillList : PubInterModel
        {
            /// <summary>
            /// Operator performing the give-back. It is a string with no default, so an omitted
            /// member stays null.
            /// </summary>
            public string GraspUserID { get; set; }

            /// <summary>
            /// 归还的单据ID串，用,隔开
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 退货商品选择方式：1.按商品点选；2.按单据商品点选；3.按单据点选；默认为3.按单据点选
            /// </summary>
            public string BackPTypeMode { get; set; }
            /// <summary>
            /// 退货商品清单，BackPTypeMode 为1和2是填写
            /// </summary>
            public string BackPTypeItems { get; set; }
            /// <summary>
            /// Source bills to return, each identified by type and ID. BillID above already carries
            /// a comma-separated ID string. Both can arrive in one request, and this model does not
            /// say which one the handler prefers. Keep them consistent when building a request.
            /// </summary>
            public List<DispatchGiveBackBillListModel> DispatchGiveBackBillList { get; set; }
        }
        /// <summary>
        /// Element of DispatchGiveBackBillList. Both members are strings that name a source bill by
        /// its Grasp bill type and bill ID. An element with either one null still deserializes
        /// without error.
        /// </summary>
        public class DispatchGiveBackBillListModel
        {
            /// <summary>
            /// 来源单据类型
            /// </summary>
            public string GraspBillType { get; set; }
            /// <summary>
            /// 来源单据ID
            /// </summary>
            public string GraspBillID { get; set; }
        }
        #endregion

        #region 获取司机销售账入参
        /// <summary>
        /// 获取司机销售账入参
        /// </summary>
        public partial class GetUserDispatchAccountReportModel : PubInterModel
        {
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeID { get; set; }

            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// 配送员
            /// </summary>
            public string DeliveryUserID { get; set; }

            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 获取配送员明细查询入参
        /// <summary>
        /// 获取配送员明细查询入参
        /// </summary>
        public partial class GetUserDispatchAccountDetailReportModel : PubInterModel
        {
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeID { get; set; }

            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// 配送员
            /// </summary>
            public string DeliveryUserID { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            /// 费用分类编码
            /// </summary>
            public string ATypeID { get; set; }

            /// <summary>
            /// 查询条件状态
            /// </summary>
            public string ConditionFilterStatus { get; set; }

            /// <summary>
            /// 回款状态;'.'.表示全部,空表示未收,1表示已收.'.'
            /// </summary>
            public string BillGatheringStatus { get; set; }

            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
        }
        #endregion

        #region 司机销售账数据模型
        /// <summary>
        /// One row of the driver sales account report, with one row per delivery user. All amounts
        /// are strings, so totals such as UncollectedTotal are not computed here. They arrive
        /// already formatted, and any arithmetic on them must parse them first, for example
        /// "120.50" into a decimal. Parsing with the invariant culture avoids the decimal separator
        /// changing with the server locale.
        /// </summary>
        public class DispatchAccountReportModel
        {
            /// <summary>
            /// 销售金额
            /// </summary>
            public string SaleTotal { get; set; }

            /// <summary>
            /// 配送员
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// 配送员编码
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// 退货金额(含价格折让)
            /// </summary>
            public string BackTotal { get; set; }

            /// <summary>
            /// 每单货款
            /// </summary>
            public string ReceivableTotal { get; set; }

            /// <summary>
            /// 实收货款
            /// </summary>
            public string CollectionTotal { get; set; }

            /// <summary>
            /// 应收未收
            /// </summary>
            public string UncollectedTotal { get; set; }
        }
        #endregion

        #region 营业日报入参
        /// <summary>
        /// 营业日报入参
        /// </summary>
        public partial class GetBusinessDayReportModel : PubInterModel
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
            /// 门店编码
            /// </summary>
            public string STypeID { get; set; }
        }
        #endregion

        #region 帮助中心链接入参
        /// <summary>
        /// 帮助中心链接入参
        /// </summary>
        public class FunctionHelpLinkModel : PubInterModel
        {
            /// <summary>
            /// 应用分类 AP、平台;CRM;OA、协同;WMS、仓储;TMS、物流;TSC、服务;EAM;DMS、经销;MES、制造;NXSMAIL、邮件
            /// </summary>
            public string ApplicationType { get; set; }

            /// <summary>
            /// 功能编码
            /// </summary>
            public string FunctionID { get; set; }
        }
        #endregion

        #region 获取商品陈列计划列表模型入参模型

        /// <summary>
        /// 获取商品陈列计划列表模型入参模型
        /// </summary>
        public partial class GetCommodityDisplayPlanListModel : PubInterModel
        {
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeRecID { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 归属供应商编码
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 费用方式
            /// </summary>
            public string ChargeType { get; set; }
            /// <summary>
            /// 检查方式
            /// </summary>
            public string InspectionType { get; set; }
            /// <summary>
            /// 是否停用：1--是；0--否；空为全部
            /// </summary>
            public string HasStop { get; set; }
            /// <summary>
            /// 搜索分类
            /// </summary>
            public string SearchType { get; set; }
            /// <summary>
            /// 搜索内容
            /// </summary>
            public string SearchValue { get; set; }
        }

        #endregion

        #region 获取商品陈列计划数据详情模型入参模型

        /// <summary>
        /// 获取商品陈列计划数据详情模型入参模型
        /// </summary>
        public partial class GetCommodityDisplayPlanDataModel : PubInterModel
        {
            /// <summary>
            /// 陈列计划单据
            /// </summary>
            public string DisplayBillID { get; set; }
        }

        #endregion

        #region 商品陈列计划详情返回模型
        /// <summary>
        /// 商品陈列计划详情返回模型
        /// </summary>
        public class CommodityDisplayPlanDataBackModel
        {
            /// <summary>
            /// Header rows of the display plan, kept as a list even though a single plan ID is
            /// queried. Callers normally read the first element and should handle an empty list
            /// when the plan is not found.
            /// </summary>
            public List<DisplayPlanBillData> DisplayPlanBillData { get; set; }

            /// <summary>
            /// Suppliers attached to the plan. DataTable is serialized by Newtonsoft.Json's
            /// built-in DataTable converter as an array of row objects whose member names are the
            /// column names. Renaming a column in the query that fills it therefore changes the
            /// JSON the client sees.
            /// </summary>
            public DataTable DisplayPlanOfBType { get; set; }

            /// <summary>
            /// Products on the plan. This is a DataTable, so its JSON shape follows the columns of
            /// the source query, not a fixed class.
            /// </summary>
            public DataTable DisplayPlanPTypeBody { get; set; }

            /// <summary>
            /// Charges grouped by expense type. This matters when ChargeType is 1 ("by expense
            /// type"). It is a DataTable, so its shape follows the query columns.
            /// </summary>
            public DataTable DisplayPlanChargeATypeData { get; set; }

            /// <summary>
            /// Charges listed per product. This matters when ChargeType is 2 ("by product"). It is
            /// a DataTable, so its shape follows the query columns.
            /// </summary>
            public DataTable DisplayPlanChargePTypeData { get; set; }
        }

        /// <summary>
        /// Header of one display plan. Every value, including counts, totals and dates, is a
        /// string, so the client gets whatever text the query produced. By the comments below,
        /// ChargeSumTotal is the overall charge, next to the by-type total ChargeATypeTotal and the
        /// by-product total ChargePTypeTotal. This class does not enforce that the overall figure
        /// equals those parts; for example, 300 by type plus 200 by product would be 500 only if
        /// the producer sums it so.
        /// </summary>
        public class DisplayPlanBillData
        {
            /// <summary>
            /// 单据编码
            /// </summary>
            public string DisplayBillID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 计划号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 陈列编码
            /// </summary>
            public string DisplayCode { get; set; }
            /// <summary>
            /// 陈列名称
            /// </summary>
            public string DisplayName { get; set; }
            /// <summary>
            /// 陈列开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 陈列截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 陈列门店编码
            /// </summary>
            public string STypeRecID { get; set; }
            /// <summary>
            /// 陈列门店编码
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 陈列门店名称
            /// </summary>
            public string STypeName { get; set; }
            /// <summary>
            /// 适用门店商圈范围
            /// </summary>
            public string BTypeScope { get; set; }
            /// <summary>
            /// 适用门店人群范围
            /// </summary>
            public string UserScope { get; set; }
            /// <summary>
            /// 陈列说明
            /// </summary>
            public string DisplayExplain { get; set; }
            /// <summary>
            /// 文件地址
            /// </summary>
            public string AccessoryUrl { get; set; }
            /// <summary>
            /// 陈列月份
            /// </summary>
            public string DisplayMonths { get; set; }
            /// <summary>
            /// 每月陈列合同次数
            /// </summary>
            public string ChargeTimesByMonthly { get; set; }
            /// <summary>
            /// 费用方式:1--按费用类型；2--按商品
            /// </summary>
            public string ChargeType { get; set; }
            /// <summary>
            /// 商品费用项目
            /// </summary>
            public string ChargePTypeItems { get; set; }
            /// <summary>
            /// 按费用类型费用总计
            /// </summary>
            public string ChargeATypeTotal { get; set; }
            /// <summary>
            /// 按商品费用数量
            /// </summary>
            public string ChargePTypeUnitQty { get; set; }
            /// <summary>
            /// 按商品费用总计
            /// </summary>
            public string ChargePTypeTotal { get; set; }
            /// <summary>
            /// 费用总计
            /// </summary>
            public string ChargeSumTotal { get; set; }
            /// <summary>
            /// 检查方式:1--按检查计划；2--按实施次数
            /// </summary>
            public string InspectionType { get; set; }
            /// <summary>
            /// 每月检查合同次数:按每月次数方式时
            /// </summary>
            public string InspectionTimesByMonthly { get; set; }
            /// <summary>
            /// 检查控制：1--检查次数必须达到合同次数才能申请费用；2--检查次数不影响申请费用，但要自动记录每次费用申请是否达到合同次数；详细见 T_BelratorParameter参数表中DisplayPlanInspectionControl
            /// </summary>
            public string InspectionControl { get; set; }
            /// <summary>
            /// 费用控制：1-- 按次数计费：只能申请合同次数的费用总额；2--按费用计费：能申请合同次数*每次检查的费用总额
            /// </summary>
            public string ChargeControl { get; set; }
            /// <summary>
            /// 费用控制：1-- 按次数计费：只能申请合同次数的费用总额；2--按费用计费：能申请合同次数*每次检查的费用总额
            /// </summary>
            public string OneChargeByInspectionTimes { get; set; }
            /// <summary>
            /// 操作员编码
            /// </summary>
            public string CreateLoginID { get; set; }
            /// <summary>
            /// 操作员
            /// </summary>
            public string CreateLoginName { get; set; }

            /// <summary>
            /// 操作时间
            /// </summary>
            public string CreateTime { get; set; }
            /// <summary>
            /// 摘要
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// 附件类型
            /// </summary>
            public string FileType { get; set; }

            /// <summary>
            /// 附件名称
            /// </summary>
            public string FileName { get; set; }
        }

        #endregion


        #region 签商品陈列计划 - 新增陈列协议

        /// <summary>
        /// 签商品陈列计划 - 新增陈列协议
        /// </summary>
        public partial class SubmitSignAnCommodityDisplayAgreementModel : PubInterModel
        {
            /// <summary>
            /// 陈列协议：新增传空为新增
            /// </summary>
            public string AgreementBillID { get; set; }

            /// <summary>
            /// 陈列计划单据：必传
            /// </summary>
            public string DisplayBillID { get; set; }

            /// <summary>
            /// 门店：必传
            /// </summary>
            public string STypeRecID { get; set; }

            /// <summary>
            /// 供应商：必传
            /// </summary>
            public string BTypeRecID { get; set; }

            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }


            /// <summary>
            /// 陈列月份
            /// </summary>
            public List<MonthStageList> MonthStageList { get; set; }


            /// <summary>
            /// 附件
            /// </summary>
            public List<AccessoryList> AccessoryList { get; set; }
        }

        /// <summary>
        /// One month stage of a display agreement. MonthNum identifies the month and is paired with
        /// its own begin and end dates. The class name equals the property name on
        /// SubmitSignAnCommodityDisplayAgreementModel, and only the property name appears in the
        /// JSON.
        /// </summary>
        public class MonthStageList
        {
            /// <summary>
            /// 月份
            /// </summary>
            public string MonthNum { get; set; }

            /// <summary>
            /// 陈列开始日期
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 陈列截止日期
            /// </summary>
            public string EndDate { get; set; }

        }

        /// <summary>
        /// One attachment sent with a new display agreement. ImageBase64 holds the whole file as
        /// Base64 text, so each entry adds about four thirds of the file size to the request body.
        /// For example, a 3 MB image becomes about 4 MB of JSON. RowNum orders the attachments and
        /// is a string.
        /// </summary>
        public class AccessoryList
        {
            /// <summary>
            /// 行编号
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 附件名称
            /// </summary>
            public string FileName { get; set; }
            /// <summary>
            /// 文件Base64编码
            /// </summary>
            public string ImageBase64 { get; set; }
        }
        #endregion

        #region 获取商品陈列协议列表模型入参模型

        /// <summary>
        /// 获取商品陈列协议列表模型入参模型
        /// </summary>
        public partial class GetCommodityDisplayAgreementListModel : PubInterModel
        {
            /// <summary>
            /// 查询数量
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeRecID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 陈列供应商
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 陈列商品编码
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 门店业务员
            /// </summary>
            public string CreateLoginID { get; set; }
            /// <summary>
            /// 费用方式
            /// </summary>
            public string ChargeType { get; set; }
            /// <summary>
            /// 协议状态
            /// </summary>
            public string AgreementStatus { get; set; }
            /// <summary>
            /// 费用状态
            /// </summary>
            public string ChargeStatus { get; set; }
            /// <summary>
            /// 搜索分类
            /// </summary>
            public string SearchType { get; set; }
            /// <summary>
            /// 搜索内容
            /// </summary>
            public string SearchValue { get; set; }
        }
        #endregion

        #region 获取商品陈列协议数据详情模型入参模型

        /// <summary>
        /// 获取商品陈列协议数据详情模型入参模型
        /// </summary>
        public partial class GetCommodityDisplayAgreementDataModel : PubInterModel
        {
            /// <summary>
            /// Display agreement to load. There is no XML comment here. Judging by the other
            /// models, an empty value is used when the agreement does not exist yet, but this class
            /// itself does not enforce that.
            /// </summary>
            public string AgreementBillID { get; set; }
            /// <summary>
            /// Display plan the agreement belongs to. It is sent together with AgreementBillID, and
            /// both are plain strings without defaults.
            /// </summary>
            public string DisplayBillID { get; set; }
        }

        #endregion

        #region 陈列协议详情返回模型
        /// <summary>
        /// 陈列协议详情返回模型
        /// </summary>
        public class DisplayAgreementBillData
        {
            /// <summary>
            /// 陈列协议ID
            /// </summary>
            public string AgreementBillID { get; set; }
            /// <summary>
            /// 陈列计划单据ID
            /// </summary>
            public string DisplayBillID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 计划号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 陈列编码
            /// </summary>
            public string DisplayCode { get; set; }
            /// <summary>
            /// 陈列名称
            /// </summary>
            public string DisplayName { get; set; }
            /// <summary>
            /// 陈列开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 陈列截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 陈列门店编码
            /// </summary>
            public string STypeRecID { get; set; }
            /// <summary>
            /// 陈列门店编码
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 陈列门店名称
            /// </summary>
            public string STypeName { get; set; }
            /// <summary>
            /// 陈列供应商编码
            /// </summary>
            public string BTypeRecID { get; set; }
            /// <summary>
            /// 陈列供应商编码
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 陈列供应商名称
            /// </summary>
            public string BTypeName { get; set; }
            /// <summary>
            /// 陈列说明
            /// </summary>
            public string DisplayExplain { get; set; }
            /// <summary>
            /// 费用方式
            /// </summary>
            public string ChargeType { get; set; }
            /// <summary>
            /// 陈列月份
            /// </summary>
            public string DisplayMonths { get; set; }
            /// <summary>
            /// 每月陈列合同次数
            /// </summary>
            public string ChargeTimesByMonthly { get; set; }
            /// <summary>
            /// 每月检查合同次数
            /// </summary>
            public string InspectionTimesByMonthly { get; set; }
            /// <summary>
            /// 检查方式
            /// </summary>
            public string InspectionType { get; set; }
            /// <summary>
            /// 费用控制方式
            /// </summary>
            public string ChargeControl { get; set; }
            /// <summary>
            /// 检查控制方式
            /// </summary>
            public string InspectionControl { get; set; }
            /// <summary>
            /// 1-- 按次数计费：只能申请合同次数的费用总额；2--按费用计费
            /// </summary>
            public string OneChargeByInspectionTimes { get; set; }
            /// <summary>
            /// 已费用次数
            /// </summary>
            public string AlreadyChargeTimes { get; set; }
            /// <summary>
            /// 已检查次数
            /// </summary>
            public string AlreadyInspectionTimes { get; set; }
            /// <summary>
            /// 按费用类型费用总计
            /// </summary>
            public string AlreadyChargeATypeTotal { get; set; }
            /// <summary>
            /// 已费用总计
            /// </summary>
            public string AlreadyChargeSumTotal { get; set; }
            /// <summary>
            /// 按商品费用总计
            /// </summary>
            public string AlreadyChargePTypeTotal { get; set; }
            /// <summary>
            /// 协议状态
            /// </summary>
            public string AgreementStatus { get; set; }
            /// <summary>
            /// 费用状态
            /// </summary>
            public string ChargeStatus { get; set; }
            /// <summary>
            /// 操作员编码
            /// </summary>
            public string CreateLoginID { get; set; }
            /// <summary>
            /// 操作时间
            /// </summary>
            public string CreateTime { get; set; }
            /// <summary>
            /// 操作员
            /// </summary>
            public string CreateLoginName { get; set; }
            /// <summary>
            /// 协议状态
            /// </summary>
            public string UserStop { get; set; }
            /// <summary>
            /// 是否已经停用
            /// </summary>
            public string IsStop { get; set; }
            /// <summary>
            /// 摘要
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// Summary of the most recent inspection on an agreement. BillDate holds the last
        /// inspection time as a string, so compare it only after parsing. When no inspection
        /// exists, the producer decides whether this object is null or has empty members.
        /// </summary>
        public class LastInspectionData
        {
            /// <summary>
            /// 上次检查时间
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 操作员编码
            /// </summary>
            public string CreateLoginID { get; set; }
            /// <summary>
            /// 操作员
            /// </summary>
            public string CreateLoginName { get; set; }
            /// <summary>
            /// 检查结论
            /// </summary>
            public string InspectionConformity { get; set; }
            /// <summary>
            /// 检查小结
            /// </summary>
            public string InspectionSummary { get; set; }
        }

        #endregion

        /// <summary>
        /// 获取陈列协议合同费用申请单行信息
        /// </summary>
        public partial class GetCommodityDisplayAgreementChargeBillDataModel : PubInterModel
        {
            /// <summary>
            /// 费用申请单
            /// </summary>
            public string ChargeBillID { get; set; }
            /// <summary>
            /// 陈列计划单据
            /// </summary>
            public string DisplayBillID { get; set; }
        }

        #region 费用申请单信息行模型

        /// <summary>
        /// Header of one charge application under a display agreement. Store, supplier, department
        /// and maker each appear three times: as RecID, ID and Name. Write models such as
        /// ChargeBillIndexModel carry only the RecID, so the ID and Name values are for display.
        /// The three charge totals are strings and are not checked against each other here.
        /// </summary>
        public class ChargeBillIndex
        {
            /// <summary>
            /// 费用申请单
            /// </summary>
            public string ChargeBillID { get; set; }

            /// <summary>
            /// 陈列协议
            /// </summary>
            public string AgreementBillID { get; set; }

            /// <summary>
            /// 计划名称
            /// </summary>
            public string DisplayName { get; set; }

            /// <summary>
            /// 批次
            /// </summary>
            public string MonthNum { get; set; }
            /// <summary>
            /// 合同次数
            /// </summary>
            public string ChargeTimes { get; set; }
            /// <summary>
            /// 费用日期
            /// </summary>
            public string BillDate { get; set; }

            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            /// 操作时间
            /// </summary>
            public string CreateTime { get; set; }

            /// <summary>
            /// 操作员
            /// </summary>
            public string CreateLoginID { get; set; }

            /// <summary>
            /// 操作员
            /// </summary>
            public string CreateLoginName { get; set; }


            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeRecID { get; set; }
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 门店
            /// </summary>
            public string STypeName { get; set; }

            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeRecID { get; set; }

            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeID { get; set; }

            /// <summary>
            /// 供应商名称
            /// </summary>
            public string BTypeName { get; set; }

            /// <summary>
            /// 部门
            /// </summary>
            public string KTypeRecID { get; set; }

            /// <summary>
            /// 部门
            /// </summary>
            public string KTypeID { get; set; }

            /// <summary>
            /// 部门
            /// </summary>
            public string KTypeName { get; set; }


            /// <summary>
            /// 制单人
            /// </summary>
            public string ETypeRecID { get; set; }

            /// <summary>
            /// 制单人
            /// </summary>
            public string ETypeName { get; set; }

            /// <summary>
            /// 制单人
            /// </summary>
            public string ETypeID { get; set; }

            /// <summary>
            /// 门店费用-费用分类
            /// </summary>
            public string ChargeATypeTotal { get; set; }

            /// <summary>
            /// 门店费用-商品
            /// </summary>
            public string ChargePTypeTotal { get; set; }

            /// <summary>
            /// 门店费用-合计
            /// </summary>
            public string ChargeSumTotal { get; set; }

            /// <summary>
            /// 门店费用-商品数量
            /// </summary>
            public string ChargePTypeUnitQty { get; set; }

            /// <summary>
            /// 附件
            /// </summary>
            public string AccessoryUrl { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }
        #endregion

        /// <summary>
        /// 获取陈列协议合同费用申请单表头信息
        /// </summary>
        public partial class GetCommodityDisplayAgreementChargeBodyDataModel : PubInterModel
        {
            /// <summary>
            /// 陈列协议ID
            /// </summary>
            public string AgreementBillID { get; set; }

            /// <summary>
            /// 合同次数
            /// </summary>
            public string ChargeTimes { get; set; }
        }

        #region 提交商品陈列兑现申请-费用申请单
        /// <summary>
        /// 提交商品陈列兑现申请-费用申请单
        /// </summary>
        public partial class SubmitCommodityDisplayAgreementChargeBillModel : PubInterModel
        {
            /// <summary>
            /// 费用申请单
            /// </summary>
            public ChargeBillIndexModel ChargeBillIndex { get; set; }

            /// <summary>
            /// 费用申请单
            /// </summary>
            public List<ChargeBillATypeData> ChargeBillATypeData { get; set; }
            /// <summary>
            /// 费用申请单
            /// </summary>
            public List<ChargeBillPTypeData> ChargeBillPTypeData { get; set; }
        }

        /// <summary>
        /// Header submitted for a charge application. An empty ChargeBillID goes with a new bill,
        /// following the pattern used for AgreementBillID. References use RecID only, unlike the
        /// read model ChargeBillIndex. ImageBase64 carries a single attachment inline as Base64,
        /// which makes the request body larger by about a third of the file size.
        /// </summary>
        public class ChargeBillIndexModel
        {
            /// <summary>
            /// 费用申请单
            /// </summary>
            public string ChargeBillID { get; set; }

            /// <summary>
            /// 陈列协议
            /// </summary>
            public string AgreementBillID { get; set; }

            /// <summary>
            /// 陈列计划单据
            /// </summary>
            public string DisplayBillID { get; set; }
            /// <summary>
            /// 批次
            /// </summary>
            public string MonthNum { get; set; }
            /// <summary>
            /// 陈列合同次数
            /// </summary>
            public string ChargeTimes { get; set; }
            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 费用分类单据编码
            /// </summary>
            public string ATypeBillCode { get; set; }
            /// <summary>
            /// 商品单据编码
            /// </summary>
            public string PTypeBillCode { get; set; }
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeRecID { get; set; }

            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeRecID { get; set; }

            /// <summary>
            /// 部门
            /// </summary>
            public string KTypeRecID { get; set; }
            /// <summary>
            /// 制单人
            /// </summary>
            public string ETypeRecID { get; set; }

            /// <summary>
            /// 门店费用-费用分类
            /// </summary>
            public string ChargeATypeTotal { get; set; }

            /// <summary>
            /// 门店费用-商品
            /// </summary>
            public string ChargePTypeTotal { get; set; }

            /// <summary>
            /// 门店费用-合计
            /// </summary>
            public string ChargeSumTotal { get; set; }

            /// <summary>
            /// 门店费用-商品数量
            /// </summary>
            public string ChargePTypeUnitQty { get; set; }

            /// <summary>
            /// 附件
            /// </summary>
            public string ImageBase64 { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

        }

        /// <summary>
        /// One expense-type line of a submitted charge application. ChargeATypeTotal is a string
        /// amount, and the header's ChargeATypeTotal is meant to reflect these lines. No sum is
        /// checked in this class.
        /// </summary>
        public class ChargeBillATypeData
        {
            /// <summary>
            /// 费用申请单
            /// </summary>
            public string ChargeBillID { get; set; }

            /// <summary>
            /// 行编号
            /// </summary>
            public string RowNum { get; set; }

            /// <summary>
            /// 费用分类
            /// </summary>
            public string ATypeRecID { get; set; }
            /// <summary>
            /// 门店费用-费用分类合计
            /// </summary>
            public string ChargeATypeTotal { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// One product line of a submitted charge application. UnitQty, ChargePTypePrice and
        /// ChargePTypeTotal are strings, so a line such as 10 × 2.5 = 25 is not recomputed here.
        /// Whoever builds or checks the line must parse them. UnitNum is the pack size that goes
        /// with UnitID.
        /// </summary>
        public class ChargeBillPTypeData
        {
            /// <summary>
            /// 费用申请单
            /// </summary>
            public string ChargeBillID { get; set; }

            /// <summary>
            /// 行ID
            /// </summary>
            public string RowNum { get; set; }

            /// <summary>
            /// 商品编号
            /// </summary>
            public string PTypeRecID { get; set; }

            /// <summary>
            /// 单位
            /// </summary>
            public string UnitID { get; set; }

            /// <summary>
            /// 件装量
            /// </summary>
            public string UnitNum { get; set; }
            /// <summary>
            /// 门店费用-商品数量
            /// </summary>
            public string UnitQty { get; set; }
            /// <summary>
            /// 门店费用-商品单价
            /// </summary>
            public string ChargePTypePrice { get; set; }
            /// <summary>
            /// 门店费用-商品金额
            /// </summary>
            public string ChargePTypeTotal { get; set; }
        }
        #endregion

        #region 提交商品陈列检查 - 检查信息
        /// <summary>
        /// 提交商品陈列检查 - 检查信息
        /// </summary>
        public partial class SubmitCommodityDisplayAgreementInspectionBillModel : PubInterModel
        {
            /// <summary>
            /// 检查信息
            /// </summary>
            public InspectionBillIndex InspectionBillIndex { get; set; }

            /// <summary>
            /// Photos taken during the inspection, one Base64 image per entry. Each element repeats
            /// InspectionBillID, which for a new inspection may be empty until the bill is saved.
            /// </summary>
            public List<InspectionBillImageData> InspectionBillImageData { get; set; }

            /// <summary>
            /// Product counts recorded during the inspection. The JSON member is named
            /// ChargeBillPTypeData to match the charge submission model. Its element type, however,
            /// is InspectionBillChargeBillPTypeData, which has ImageTypeID and no price or total.
            /// </summary>
            public List<InspectionBillChargeBillPTypeData> ChargeBillPTypeData { get; set; }
        }

        /// <summary>
        /// Header of a display inspection. InspectionConformity is the conclusion and
        /// InspectionSummary the free-text summary. Both are strings with no allowed values defined
        /// in this class. MonthNum and ChargeTimes tie the inspection to a stage and contract count
        /// of the agreement.
        /// </summary>
        public class InspectionBillIndex
        {
            /// <summary>
            /// 陈列计划检查ID
            /// </summary>
            public string InspectionBillID { get; set; }

            /// <summary>
            /// 陈列协议
            /// </summary>
            public string AgreementBillID { get; set; }

            /// <summary>
            /// 陈列计划编码
            /// </summary>
            public string DisplayBillID { get; set; }

            /// <summary>
            /// 批次
            /// </summary>
            public string MonthNum { get; set; }

            /// <summary>
            /// 提供次数
            /// </summary>
            public string ChargeTimes { get; set; }
            /// <summary>
            /// 单据编码
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeRecID { get; set; }

            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeRecID { get; set; }
            /// <summary>
            /// 检查结论
            /// </summary>
            public string InspectionConformity { get; set; }
            /// <summary>
            /// 检查小结
            /// </summary>
            public string InspectionSummary { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 上传拜访照片
        /// </summary>
        public class InspectionBillImageData
        {
            /// <summary>
            /// 陈列计划检查ID
            /// </summary>
            public string InspectionBillID { get; set; }

            /// <summary>
            /// 类型ID
            /// </summary>
            public string ImageTypeID { get; set; }

            /// <summary>
            /// 顺序
            /// </summary>
            public string RowNum { get; set; }
            /// <summary>
            /// 选择附件
            /// </summary>
            public string FileName { get; set; }
            /// <summary>
            /// 附件图片
            /// </summary>
            public string ImageBase64 { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 检查商品数据
        /// </summary>
        public class InspectionBillChargeBillPTypeData
        {
            /// <summary>
            /// 陈列计划检查ID
            /// </summary>
            public string InspectionBillID { get; set; }

            /// <summary>
            /// 行编号
            /// </summary>
            public string RowNum { get; set; }

            /// <summary>
            /// 类型ID
            /// </summary>
            public string ImageTypeID { get; set; }

            /// <summary>
            /// 商品编码
            /// </summary>
            public string PTypeRecID { get; set; }

            /// <summary>
            /// 单位
            /// </summary>
            public string UnitID { get; set; }

            /// <summary>
            /// 件装量
            /// </summary>
            public string UnitNum { get; set; }

            /// <summary>
            /// 数量
            /// </summary>
            public string UnitQty { get; set; }
        }
        #endregion
        /// <summary>
        /// 查询供应商有效协议数量入参模型
        /// </summary>
        public partial class GetBTypeValidDisplayAgreementCountModel : PubInterModel
        {
            /// <summary>
            /// 当前操作员ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 门店编码
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 供应商编码
            /// </summary>
            public int[] BTypeRecIDs { get; set; }
            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeRecID { get; set; }
        }

        #region 查询供应商有效协议数量出参模型
        /// <summary>
        /// 查询供应商有效协议数量出参模型
        /// </summary>
        public partial class BackBTypeValidDisplayAgreementCountModel
        {
            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeRecID { get; set; }
            /// <summary>
            /// 供应商编码
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 陈列协议数量
            /// </summary>
            public string AgreementCount { get; set; }
            /// <summary>
            /// 陈列协议列表
            /// </summary>
            public DataTable AgreementBillList { get; set; }
        }
        /// <summary>
        /// Fields of one display agreement in the supplier count result.
        /// BackBTypeValidDisplayAgreementCountModel.AgreementBillList is typed DataTable, not List
        /// of this class. That property's JSON therefore comes from the table's columns, and
        /// changing this class does not change that output.
        /// </summary>
        public class AgreementBillList
        {
            /// <summary>
            /// 陈列协议单据
            /// </summary>
            public string AgreementBillID { get; set; }
            /// <summary>
            /// 陈列计划单据
            /// </summary>
            public string DisplayBillID { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 陈列编码
            /// </summary>
            public string DisplayCode { get; set; }
            /// <summary>
            /// 陈列名称
            /// </summary>
            public string DisplayName { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 费用方式
            /// </summary>
            public string ChargeType { get; set; }
            /// <summary>
            /// 陈列月份
            /// </summary>
            public string DisplayMonths { get; set; }
            /// <summary>
            /// 每月陈列合同次数
            /// </summary>
            public string ChargeTimesByMonthly { get; set; }
            /// <summary>
            /// 每月检查合同次数
            /// </summary>
            public string InspectionTimesByMonthly { get; set; }
            /// <summary>
            /// 检查方式
            /// </summary>
            public string InspectionType { get; set; }
            /// <summary>
            /// 已申请次数
            /// </summary>
            public string AlreadyChargeTimes { get; set; }
            /// <summary>
            /// 操作员编码
            /// </summary>
            public string CreateLoginID { get; set; }
            /// <summary>
            /// 操作员
            /// </summary>
            public string CreateLoginName { get; set; }
            /// <summary>
            /// 操作时间
            /// </summary>
            public string CreateTime { get; set; }
            /// <summary>
            /// 摘要
            /// </summary>
            public string Comment { get; set; }
        }
        #endregion

        /// <summary>
        /// 消息推送配置详情
        /// </summary>
        public partial class GetMessagePushConfigDataOutputDto
        {
            /// <summary>
            /// 主键SysID
            /// </summary>
            public int SysID { get; set; }
            /// <summary>
            /// Sort position of the push type. It is an int, so a missing JSON member deserializes
            /// to 0.
            /// </summary>
            public int PushTypeSortNum { get; set; }
            /// <summary>
            /// 操作分类
            /// </summary>
            public string PushType { get; set; }
            /// <summary>
            /// 分类名称
            /// </summary>
            public string PushTypeName { get; set; }
            /// <summary>
            /// 使用状态
            /// </summary>
            public int PushTypeState { get; set; }
            /// <summary>
            /// Sort position of the push topic within its type. An omitted value becomes 0 and
            /// sorts first.
            /// </summary>
            public int PushNameSortNum { get; set; }
            /// <summary>
            /// 主题
            /// </summary>
            public string PushName { get; set; }
            /// <summary>
            /// 状态
            /// </summary>
            public int PushNameState { get; set; }
            /// <summary>
            /// Has no JsonIgnore, so unlike Receiver and ReceiverName it is written to and read
            /// from JSON.
            /// </summary>
            public string Explain { get; set; }
            /// <summary>
            /// Also serialized. Receiver and ReceiverName below are excluded from JSON by
            /// JsonIgnore, so they must be filled on the server and never come from a request body.
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 接收人编码
            /// </summary>
            [JsonIgnore]
            public string Receiver { get; set; }
            /// <summary>
            /// 接收人名称
            /// </summary>
            [JsonIgnore]
            public string ReceiverName { get; set; }
        }
    }
}
