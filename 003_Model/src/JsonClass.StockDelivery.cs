/*
 * Defines request and payload shapes as classes nested inside JsonClass, most of them deriving
 * from JsonClass.PubInterModel and adding filter fields such as date bounds, IDs, codes, sort
 * settings and counters. Nearly every value is a string, so dates, quantities, money, coordinates
 * and flags travel as text: nothing here parses, validates, sums or cross-checks them. Unset
 * strings stay null, while the few int properties default to 0. Submit payloads nest a header
 * object and row lists, and the generic print model builds a tree of master fields and grids that
 * ends in a DataTable. BillBodyList differs from the rest because its OrderID and BillNumberID
 * start as empty strings instead of null.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Model
{
    public partial class JsonClass
    {
        #region 盘点任务（Start）20250106
        public partial class BillBodyGetPTypeSerialObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// Adds two text properties to the base model; BillBodyList declares properties with
            /// these same two names, so values can be matched between the two types by name.
            /// </summary>
            public string GoodsOrder { get; set; }
            public string StockUniqueID { get; set; }
        }
        /// <summary>
        /// Filter object keyed by STypeID, KTypeID, PTypeID, KWTypeID and CargoIDs, each a string
        /// that stays null until set, so callers control whether a filter is null, empty or a
        /// value.
        /// </summary>
        public class GetPTypeStockCargoQtyObject : JsonClass.PubInterModel
        {
            public GetPTypeStockCargoQtyObject() { }
            public string STypeID { get; set; }
            public string KTypeID { get; set; }
            public string PTypeID { get; set; }
            /// <summary>
            /// Unlike its single-ID siblings, this name is plural but the type is still one string
            /// with no list type, so any joining format for several IDs comes from whoever builds
            /// and reads it.
            /// </summary>
            public string CargoIDs { get; set; }
            public string KWTypeID { get; set; }
        }
        #endregion

        #region 考核积分（Start）20250106
        /// <summary>
        /// SignDate is free text, so its date format is whatever the caller writes;
        /// GetOneUserSignDataObject below repeats SignDate and SignType and adds UserID.
        /// </summary>
        public class GetUserSignDataUserListObject : JsonClass.PubInterModel
        {
            public GetUserSignDataUserListObject() { }
            public string SignDate { get; set; }
            public string SignType { get; set; }
        }
        public class GetOneUserSignDataObject : JsonClass.PubInterModel
        {
            public GetOneUserSignDataObject() { }
            public string UserID { get; set; }
            public string SignDate { get; set; }
            public string SignType { get; set; }
        }
        public partial class SubmitExchangePrizeBillObject : JsonClass.PubInterModel
        {
            public SubmitExchangePrizeBillObject() { }
            /// <summary>
            /// The bill ID can appear three times in this payload: here, in BillIndex.BillID and in
            /// every Voucher_BillBody.BillID. Nothing in these classes keeps them equal, so the
            /// builder must set them to the same value.
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// BillIndex and BillBody both start null rather than empty, so code reading a freshly
            /// constructed instance must check for null before dereferencing the header or
            /// iterating the rows.
            /// </summary>
            public Voucher_BillIndex BillIndex { get; set; }
            public List<Voucher_BillBody> BillBody { get; set; }
        }
        /// <summary>
        /// Header record nested in SubmitExchangePrizeBillObject; unlike the request classes it
        /// does not derive from JsonClass.PubInterModel, so it carries only the fields listed here.
        /// </summary>
        public class Voucher_BillIndex
        {
            public Voucher_BillIndex() { }
            public string BillID { get; set; }
            public string BillType { get; set; }
            public string DeviceID { get; set; }
            public string CreateTime { get; set; }
            public string BillCode { get; set; }
            public string BillDate { get; set; }
            public string UserID { get; set; }
            public string ETypeID { get; set; }
            /// <summary>
            /// Totals are stored as given: nothing sums the Qty of the body rows into BillSumQty,
            /// so rows with Qty "2" and "3" need BillSumQty "5" written by the builder, or the
            /// header and rows disagree.
            /// </summary>
            public string BillSumQty { get; set; }
            public string BillSumTotal { get; set; }
            public string Explain { get; set; }
            public string Comment { get; set; }
            public string SignByWorkBenchID { get; set; }
        }
        public class Voucher_BillBody
        {
            public Voucher_BillBody() { }
            public string BillID { get; set; }
            /// <summary>
            /// RowNum is text, so an ordinal string sort puts "10" before "2"; order rows
            /// numerically after parsing if their sequence matters.
            /// </summary>
            public string RowNum { get; set; }
            public string TicketID { get; set; }
            public string TicketCode { get; set; }
            public string Qty { get; set; }
            public string Comment { get; set; }
        }
        #endregion

        public partial class GetBTypeBusinessReportObject : JsonClass.PubInterModel
        {
            public GetBTypeBusinessReportObject() { }
            /// <summary>
            /// STypeIDs is plural while BTypeID is singular; both are single strings, and this
            /// class imposes no separator or format on the plural one.
            /// </summary>
            public string STypeIDs { get; set; }
            public string BTypeID { get; set; }
            public string BTypeType { get; set; }
            /// <summary>
            /// Both date bounds are plain strings, with no check that BeginDate is not after
            /// EndDate and no fixed date format.
            /// </summary>
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
        }
        public partial class GetBTypeVisitDetailData : JsonClass.PubInterModel
        {
            public GetBTypeVisitDetailData() { }
            public string BTypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string CountNub { get; set; }
        }
        public class GetWorkBenchBTypeColligateDataObject : JsonClass.PubInterModel
        {
            public GetWorkBenchBTypeColligateDataObject() { }
            public string BTypeID { get; set; }
        }
        public class GetBTypeLendPTypeReportObject : JsonClass.PubInterModel
        {
            public GetBTypeLendPTypeReportObject() { }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }
            public string KTypeID { get; set; }
            public string ETypeID { get; set; }
            public string PTypeID { get; set; }
            /// <summary>
            /// HasZero is a string rather than a bool, so which values count as true or false is
            /// decided by the code that reads it.
            /// </summary>
            public string HasZero { get; set; }
            public string CountNub { get; set; }
        }
        /// <summary>
        /// Declares no members of its own, so an instance carries only what JsonClass.PubInterModel
        /// provides; it is still a distinct type from the other empty request models.
        /// </summary>
        public class GetUserCloudPrintTeamPrinterListObj : JsonClass.PubInterModel
        {
            public GetUserCloudPrintTeamPrinterListObj() { }
        }
        #region 实体打印获取打印数据
        /// <summary>
        /// Outer class used as a container: Root is the top-level object and the only one deriving
        /// from JsonClass.PubInterModel, holding one BillIndexModel, a list of BillBodyListModel
        /// rows and a list of BillPayListModel rows.
        /// </summary>
        public class BillSubmitGraspCloudPrintModel
        {
            public BillSubmitGraspCloudPrintModel() { }
            public class Root : JsonClass.PubInterModel
            {
                public Root() { }
                /// <summary>
                /// PrinterIDs and PrintCount are strings, so a count such as "2" is never parsed or
                /// range-checked here.
                /// </summary>
                public string PrinterIDs { get; set; }
                public string PrintCount { get; set; }
                public BillSubmitGraspCloudPrintModel.BillIndexModel BillIndex { get; set; }
                /// <summary>
                /// Both lists start null, not empty; a bill with no payment lines needs BillPayList
                /// set to an empty list if readers iterate it without a null check.
                /// </summary>
                public List<BillSubmitGraspCloudPrintModel.BillBodyListModel> BillBodyList { get; set; }
                public List<BillSubmitGraspCloudPrintModel.BillPayListModel> BillPayList { get; set; }

            }
            /// <summary>
            /// Header of the print bill; it carries both IDs (BillNumberID, BTypeID, STypeIDMain)
            /// and the matching codes and names, and nothing here keeps an ID consistent with its
            /// code and name.
            /// </summary>
            public class BillIndexModel
            {
                public BillIndexModel() { }
                public string BillNumberID { get; set; }
                public string BillType { get; set; }
                public string STypeIDMain { get; set; }
                public string BTypeID { get; set; }
                public string BillCode { get; set; }
                public string BillDate { get; set; }
                public string ArriveDate { get; set; }
                public string BTypeCode { get; set; }
                public string BTypeName { get; set; }
                public string DeptCode { get; set; }
                public string DeptName { get; set; }
                public string ETypeCode { get; set; }
                public string ETypeName { get; set; }
                public string STypeCodeMain { get; set; }
                public string STypeNameMain { get; set; }
                public string KTypeCodeMain { get; set; }
                public string KTypeNameMain { get; set; }
                public string KTypeCodeIn { get; set; }
                public string KTypeNameIn { get; set; }
                public string BTypeAddress { get; set; }
                public string BTypeTel { get; set; }
                public string LinkMan { get; set; }
                public string LinkManPhone { get; set; }
                public string BankName { get; set; }
                public string BankAccount { get; set; }
                public string UserName { get; set; }
                /// <summary>
                /// Money fields are preformatted text with no arithmetic between them: a BillTotal
                /// of "100.00" and a BillPreferential of "5.00" stay exactly as set, and nothing
                /// derives BillArrears from them.
                /// </summary>
                public string BillTotal { get; set; }
                public string BillArrears { get; set; }
                public string BillPreferential { get; set; }
                public string SaleChangeTotal { get; set; }
                public string Explain { get; set; }
                public string Comment { get; set; }

            }
            public class BillBodyListModel
            {
                public BillBodyListModel() { }
                public string RowNum { get; set; }
                public string PTypeCode { get; set; }
                public string PTypeName { get; set; }
                public string KTypeCodeMain { get; set; }
                public string KTypeNameMain { get; set; }
                public string KTypeCodeIn { get; set; }
                public string KTypeNameIn { get; set; }
                public string UsedType { get; set; }
                public string BarCode { get; set; }
                public string RetailPrice { get; set; }
                public string UnitName { get; set; }
                public string UnitQty { get; set; }
                public string UnitPrice { get; set; }
                /// <summary>
                /// Total, Discount, DistUnitPrice and DistTotal are independent strings; nothing
                /// multiplies UnitQty by UnitPrice or applies Discount, so each value must be
                /// computed before it is set.
                /// </summary>
                public string Total { get; set; }
                public string Discount { get; set; }
                public string DistUnitPrice { get; set; }
                public string DistTotal { get; set; }
                public string Standard { get; set; }
                public string Type { get; set; }
                public string Area { get; set; }
                public string GoodsNumber { get; set; }
                public string ProduceDate { get; set; }
                public string ValidDate { get; set; }
                public string Comment { get; set; }
                /*20231217*/
                public string TaxRate { get; set; }
                /// <summary>
                /// These tax fields sit beside the untaxed price fields as separate strings, so a
                /// row can hold a UnitPrice and a TaxUnitPrice that do not agree with TaxRate
                /// unless the builder computes them together.
                /// </summary>
                public string TaxUnitPrice { get; set; }
                public string Tax { get; set; }
                public string TaxTotal { get; set; }
            }
            /// <summary>
            /// One payment line of the printed bill; PayTotal is text and is not summed against
            /// BillIndexModel.BillTotal.
            /// </summary>
            public class BillPayListModel
            {
                public BillPayListModel() { }
                public string PayCode { get; set; }
                public string PayName { get; set; }
                public string PayTotal { get; set; }
                public string Comment { get; set; }
            }
        }
        #endregion

        #region 通用打印
        /// <summary>
        /// Generic print tree: Root holds a reportName, a flat list of masterFields and a list of
        /// grids, and each grid holds column definitions plus a detailDataUrl and an inline
        /// detailData. Property names here are lower camel case, unlike the rest of the file, and
        /// any key produced from them by name keeps that case.
        /// </summary>
        public class CloudPrintModel
        {
            public CloudPrintModel() { }
            public class MasterFieldsItem
            {
                public MasterFieldsItem() { }
                /// <summary>
                /// Each master entry is three strings held in a list rather than a keyed map, so
                /// duplicate dataField entries are not prevented and lookups by dataField must scan
                /// the list.
                /// </summary>
                public string name { get; set; }
                public string dataField { get; set; }
                public string value { get; set; }
            }
            public class DetailFieldsItem
            {
                public DetailFieldsItem() { }
                public string name { get; set; }
                /// <summary>
                /// Unlike MasterFieldsItem it has no value property; any per-row data for a grid
                /// lives in DetailData.itemList.
                /// </summary>
                public string dataField { get; set; }
            }
            public class DetailData
            {
                public DetailData() { }
                /// <summary>
                /// itemCount is not tied to itemList: a table with 3 rows and itemCount left unset
                /// still reports 0, so the builder must set the count from the table.
                /// </summary>
                public int itemCount { get; set; }
                /// <summary>
                /// A DataTable's columns are defined at run time by whoever fills it, not by this
                /// class, and the property is null until assigned.
                /// </summary>
                public DataTable itemList { get; set; }
            }
            public class GridListItem
            {
                public GridListItem() { }
                public List<DetailFieldsItem> detailFields { get; set; }
                /// <summary>
                /// detailDataUrl and detailData are independent properties; nothing here requires
                /// one or forbids both.
                /// </summary>
                public string detailDataUrl { get; set; }
                public DetailData detailData { get; set; }
            }
            public class Root
            {
                public Root() { }
                public string reportName { get; set; }
                public List<MasterFieldsItem> masterFields { get; set; }
                public List<GridListItem> gridList { get; set; }
            }
        }
        #endregion

        #region 20230508配送发货单（Start）
        #region 未分派订单
        /// <summary>
        /// Filter for unallocated bills; the allocated and delivered variants below repeat these
        /// fields and add their own, such as BTypeID, AreaID and DeliveredState.
        /// </summary>
        public class GetStockDeliveryOfUnallocatedBillObject : JsonClass.PubInterModel
        {
            public GetStockDeliveryOfUnallocatedBillObject() { }
            public string BillType { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string KTypeID { get; set; }
            public string BillCode { get; set; }
            public string CountNub { get; set; }
        }
        #endregion

        #region 已分派订单
        /// <summary>
        /// Adds BTypeID, AreaID and DeliveredState to the unallocated filter; all stay null when
        /// unset.
        /// </summary>
        public class GetStockDeliveryOfAllocatedBillObject : JsonClass.PubInterModel
        {
            public GetStockDeliveryOfAllocatedBillObject() { }
            public string BillType { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }
            public string KTypeID { get; set; }
            public string AreaID { get; set; }
            public string BillCode { get; set; }
            public string DeliveredState { get; set; }
            public string CountNub { get; set; }
        }
        #endregion

        #region 开始配送-已分派订单（上传）
        //提交开始配送
        public class SubmitStockDeliveryByAllocatedObject : JsonClass.PubInterModel
        {
            public SubmitStockDeliveryByAllocatedObject() { }
            public string BillType { get; set; }
            public string AreaID { get; set; }
            /// <summary>
            /// In the type position, BillData resolves to the nested BillData class, not to this
            /// property of the same name. Each element pairs a BillID with a BillCode, and nothing
            /// checks that both refer to the same bill.
            /// </summary>
            public List<BillData> BillData { get; set; }
        }
        /// <summary>
        /// Shared by SubmitStockDeliveryByAllocatedObject and SubmitStockDeliveryByDeliveryObject;
        /// BillDataObject further down has the same two properties but is a separate type, so
        /// values must be copied between them field by field.
        /// </summary>
        public class BillData
        {
            public BillData() { }
            public string BillID { get; set; }
            public string BillCode { get; set; }
        }
        #endregion
        #region 已配送订单
        /// <summary>
        /// Same filter set as the unallocated request plus BTypeID, without AreaID or
        /// DeliveredState.
        /// </summary>
        public class GetStockDeliveryOfDeliveredBillObject : JsonClass.PubInterModel
        {
            public GetStockDeliveryOfDeliveredBillObject() { }
            public string BillType { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }
            public string KTypeID { get; set; }
            public string BillCode { get; set; }
            public string CountNub { get; set; }
        }
        #endregion
        #region 标记已送达（上传）
        //提交标记已送达
        public class SubmitStockDeliveryByDeliveryObject : JsonClass.PubInterModel
        {
            public SubmitStockDeliveryByDeliveryObject() { }
            public string BillType { get; set; }
            /// <summary>
            /// Reuses the BillData row type but, unlike the allocated submit, carries no AreaID.
            /// </summary>
            public List<BillData> BillData { get; set; }
        }
        //自派配送提交开始配送（包含去掉开始配送的订单）
        public class SubmitStockDeliveryByAllocatedUserObject : JsonClass.PubInterModel
        {
            public SubmitStockDeliveryByAllocatedUserObject() { }
            public string BillType { get; set; }
            public string AllocatedMode { get; set; }//分派方式，1：主管派单，2：订单进入
            /// <summary>
            /// AllocatedUserID and AllocatedTime are text; the time is stored in whatever format
            /// the caller writes.
            /// </summary>
            public string AllocatedUserID { get; set; }
            public string AllocatedTime { get; set; }
            public List<BillDataObject> BillData { get; set; }
        }
        /// <summary>
        /// Same shape as BillData, but a distinct type used only by
        /// SubmitStockDeliveryByAllocatedUserObject here.
        /// </summary>
        public class BillDataObject
        {
            public BillDataObject() { }
            public string BillID { get; set; }
            public string BillCode { get; set; }
        }
        #endregion
        #region 派单员派单（显示全部下属负责地区ID派单，不显示工作板ID派单中已经派的订单）-------------------------------------------------------
        /// <summary>
        /// Adds AllocatedUserID, DeliveryManAllocateState and DeliveredState to the usual bill
        /// filters; both state fields are strings, so their accepted values come from the readers.
        /// </summary>
        public class GetStockDeliveryOfAreaAllocatedBillObject : JsonClass.PubInterModel
        {
            public GetStockDeliveryOfAreaAllocatedBillObject() { }
            public string BillType { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }
            public string KTypeID { get; set; }
            public string AllocatedUserID { get; set; }
            public string BillCode { get; set; }
            public string DeliveryManAllocateState { get; set; }//派单员派单，1：未派单，2：已派单
            public string DeliveredState { get; set; }
            public string CountNub { get; set; }
        }
        #endregion-------------------------------------------------------
        #endregion

        #region 未完成原因（Start）20250106
        /// <summary>
        /// Carries IDs next to their display text (ModuleID with ModuleName, ReasonID with Reason);
        /// nothing here looks one up from the other, so both must be set consistently.
        /// </summary>
        public class SubmitWorkBenchUnfinishedReasonObject : JsonClass.PubInterModel
        {
            public SubmitWorkBenchUnfinishedReasonObject() { }
            public string BTypeID { get; set; }
            public string TeamID { get; set; }
            public string ModuleID { get; set; }
            public string ModuleName { get; set; }
            public string ReasonID { get; set; }
            public string Reason { get; set; }
            public string Comment { get; set; }
        }
        #endregion

        #region 低于最低销售价时需要密码验证（Start）20250106----------------------------------------
        public partial class SaleBillBelowMinSalePriceOfPasswordModel : JsonClass.PubInterModel
        {
            public SaleBillBelowMinSalePriceOfPasswordModel() { }
            public string Password { get; set; }
        }
        #endregion

        #region 配送发货（Start）20230709
        #region 发货签收
        public partial class GetSaleBillDispatchData : JsonClass.PubInterModel
        {
            /// <summary>
            /// One of four types in this file with BillTypeAndDraft; the others are
            /// SubmitSaleBillDispatchData, GetDispatchBillListModel and
            /// GetDispatchBillStatusListModel. StatusMode and BillStatus are separate strings with
            /// no rule linking them.
            /// </summary>
            public GetSaleBillDispatchData() { }
            public string BillType { get; set; }
            public string STypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BTypeID { get; set; }
            public string KTypeID { get; set; }
            public string ETypeID { get; set; }
            public string BillCode { get; set; }
            public string BillStatus { get; set; }
            public string MySelfBill { get; set; }
            public string CountNub { get; set; }
            public string StatusMode { get; set; }
            public string BillTypeAndDraft { get; set; }
        }
        #region 签收、取消签收、核验、取消核验、回实物仓
        public partial class SubmitSaleBillDispatchData : JsonClass.PubInterModel
        {
            public SubmitSaleBillDispatchData() { }
            public string OperationType { get; set; }//1：签收，2：取消签收，3：核验，4：取消核验，5：回实物仓
            /// <summary>
            /// Here the property named BillData is a list of DispatchData, not of the BillData
            /// class used by the delivery submits.
            /// </summary>
            public List<DispatchData> BillData { get; set; }
            public string BillTypeAndDraft { get; set; }
        }
        /// <summary>
        /// Pairs a bill's ID and code with two text state fields; it does not derive from
        /// JsonClass.PubInterModel.
        /// </summary>
        public class ReturnResData
        {
            public ReturnResData() { }
            public string BillID { get; set; }
            public string BillCode { get; set; }
            public string State { get; set; }
            public string StateDetail { get; set; }
        }
        #endregion

        #region 生成收款单
        public partial class SubmitSaleBillDispatchGatheringData : JsonClass.PubInterModel
        {
            public SubmitSaleBillDispatchGatheringData() { }
            public string BillType { get; set; }
            public string BillID { get; set; }
            public string BillGatheringBillID { get; set; }
            /// <summary>
            /// BillGatheringTotal is not checked against the GatheringData rows: a total of "100"
            /// with rows of "60" and "30" is accepted as set, so the builder must keep them equal.
            /// </summary>
            public string BillGatheringTotal { get; set; }
            public string BillGatheringAccount { get; set; }
            public string BillGatheringComment { get; set; }
            public List<GatheringData> GatheringData { get; set; }
        }
        /// <summary>
        /// One account line of the gathering; AccountTotal is text and is never summed here.
        /// </summary>
        public class GatheringData
        {
            public GatheringData() { }
            public string AccountIID { get; set; }
            public string AccountTotal { get; set; }
            public string Comment { get; set; }
        }
        #endregion

        #region 取消配送发货单
        public partial class SubmitSaleBillDispatchCancel : JsonClass.PubInterModel
        {
            public SubmitSaleBillDispatchCancel() { }
            public string BillType { get; set; }
            public string BillID { get; set; }
            public string CancelStep { get; set; }//取消步骤，1：取消配送发货单，2：作废发货单
        }
        #endregion

        public partial class DispatchData
        {
            /// <summary>
            /// Row type for SubmitSaleBillDispatchData; BTypeRecID is an int, so an unset value is
            /// 0 and cannot be told apart from an explicit 0, unlike the string fields beside it,
            /// which stay null.
            /// </summary>
            public DispatchData() { }
            public string BillType { get; set; }
            public string BillID { get; set; }
            public string BillCode { get; set; }
            public int BTypeRecID { get; set; }
            public string BillDate { get; set; }
        }
        #endregion
        #endregion

        #region 签到
        public partial class GetAttendanceTeamListModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// This class and the next two declare no members, so their instances carry only the
            /// base model's fields.
            /// </summary>
            public GetAttendanceTeamListModel() { }
        }
        public partial class GetAttendanceAuditVehicleListModel : JsonClass.PubInterModel
        {
            public GetAttendanceAuditVehicleListModel() { }
        }
        public partial class GetMoneyTypeListModel : JsonClass.PubInterModel
        {
            public GetMoneyTypeListModel() { }
        }
        public partial class GetAttendanceTeamSetAndTimeListModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// This class and the three below each add a single string to the base model, TeamID,
            /// TypeID or ParID, null until set.
            /// </summary>
            public GetAttendanceTeamSetAndTimeListModel() { }
            public string TeamID { get; set; }
        }
        public partial class GetMoneyTypeAuditUserListModel : JsonClass.PubInterModel
        {
            public GetMoneyTypeAuditUserListModel() { }
            public string TypeID { get; set; }
        }
        public partial class GetAttendanceAuditTypeListModel : JsonClass.PubInterModel
        {
            public GetAttendanceAuditTypeListModel() { }
            public string ParID { get; set; }
        }
        public partial class GetAttendanceAuditTypeSetModel : JsonClass.PubInterModel
        {
            public GetAttendanceAuditTypeSetModel() { }
            public string TeamID { get; set; }
        }
        #endregion

        #region 隐患字段
        public class GetBTypeHideConfigDetailModel : JsonClass.PubInterModel
        {
            public GetBTypeHideConfigDetailModel() { }
            /// <summary>
            /// The same XiWaMaxTime string property also appears on
            /// GetFunctionHelpDescriptionObject.
            /// </summary>
            public string XiWaMaxTime { get; set; }
        }
        #endregion

        #region new20230416增加会员卡功能
        public partial class GetGetVipCardTypeListObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// Declares no members of its own beyond the base model.
            /// </summary>
            public GetGetVipCardTypeListObject() { }
        }
        #endregion
        #region 单据总表（Start）
        public partial class GetBillReportOfBillListObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// The three int paging values start at 0, which is the same as the int default; the
            /// string CountNub further down stays null instead.
            /// </summary>
            public int RowCount { get; set; } = 0;
            public int Page { get; set; } = 0;
            public int PageIndex { get; set; } = 0;

            public GetBillReportOfBillListObject() { }
            /// <summary>
            /// Business is a string filter; GetBillReportOfBillHeadObject and
            /// GetBillReportOfBillBodyObject carry it too, alongside BillType, BillID and
            /// AccountState.
            /// </summary>
            public string Business { get; set; }

            public string BillType { get; set; }
            public string BillCode { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string ArriveBeginDate { get; set; }
            public string ArriveEndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }
            public string DTypeID { get; set; }
            public string ETypeID { get; set; }
            /// <summary>
            /// KTypeIDs is plural while PTypeID is singular; both are single strings with no
            /// separator defined here.
            /// </summary>
            public string KTypeIDs { get; set; }
            public string PTypeID { get; set; }
            public string OrderState { get; set; }
            public string AccountState { get; set; }
            public string Explain { get; set; }
            public string Comment { get; set; }
            /// <summary>
            /// SortParam and SortType are free text; which columns and directions are accepted is
            /// decided by the code that reads them.
            /// </summary>
            public string SortParam { get; set; }
            public string SortType { get; set; }
            public string CountNub { get; set; }
            /// <summary>
            /// Six generic text slots with no meaning fixed by this class.
            /// </summary>
            public string UserField1 { get; set; }
            public string UserField2 { get; set; }
            public string UserField3 { get; set; }
            public string UserField4 { get; set; }
            public string UserField5 { get; set; }
            public string UserField6 { get; set; }

        }
        /// <summary>
        /// Head and body requests have identical members but are separate types, so one cannot be
        /// passed where the other is expected.
        /// </summary>
        public class GetBillReportOfBillHeadObject : JsonClass.PubInterModel
        {
            public GetBillReportOfBillHeadObject() { }
            public string Business { get; set; }
            public string BillType { get; set; }
            public string BillID { get; set; }
            public string AccountState { get; set; }
        }
        public class GetBillReportOfBillBodyObject : JsonClass.PubInterModel
        {
            public GetBillReportOfBillBodyObject() { }
            public string Business { get; set; }
            public string BillType { get; set; }
            public string BillID { get; set; }
            public string AccountState { get; set; }
        }

        public partial class GetBillListByQCodeModel : JsonClass.PubInterModel
        {
            /// <summary>
            /// Carries both BillCode and BillID; nothing here requires either one or checks that
            /// they match.
            /// </summary>
            public GetBillListByQCodeModel() { }
            public string BillType { get; set; }
            public string BillCode { get; set; }
            public string BillID { get; set; }
        }
        #endregion

        #region 配送单总表（Start）
        public partial class GetDispatchBillListModel : JsonClass.PubInterModel
        {
            public GetDispatchBillListModel() { }
            /// <summary>
            /// IsBusiness here is a different property from Business on the bill-report requests.
            /// </summary>
            public string IsBusiness { get; set; }
            public string BillCode { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }
            public string DTypeID { get; set; }
            public string ETypeID { get; set; }
            public string KTypeIDs { get; set; }
            public string PTypeID { get; set; }
            public string Explain { get; set; }
            public string BillTypes { get; set; }
            public string Comment { get; set; }
            public string DispatchState { get; set; }
            public string CarLoadBillID { get; set; }
            public string HasCarLoadBill { get; set; }
            /// <summary>
            /// Coordinates are kept as text, so their decimal separator and precision stay exactly
            /// as the caller formatted them.
            /// </summary>
            public string DispatchLongitude { get; set; }
            public string DispatchLatitude { get; set; }
            public string AuditState { get; set; }
            public string SortParam { get; set; }
            public string SortType { get; set; }
            public string CountNub { get; set; }
            public string BillTypeAndDraft { get; set; }
        }
        #endregion
        #region 客情拜访（零元开户报表）
        public partial class GetCustomerVisitReportModel : JsonClass.PubInterModel
        {
            public GetCustomerVisitReportModel() { }
            /// <summary>
            /// Month is a string with no format fixed here.
            /// </summary>
            public string Month { get; set; }
            public string UserID { get; set; }
            public string BTypeID { get; set; }
            public string Status { get; set; }

            public string SortParam { get; set; }
            public string SortType { get; set; }
            public string CountNub { get; set; }
        }
        #endregion
        #region 装车单据（Start）
        public partial class GetDispatchCarLoadBillListModel : JsonClass.PubInterModel
        {
            public GetDispatchCarLoadBillListModel() { }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            /// <summary>
            /// Driver and discharger are filtered by separate user ID strings, both null until set.
            /// </summary>
            public string DriverUserID { get; set; }
            public string DischargerUserID { get; set; }
            public string DispatchStatus { get; set; }
            public string CountNub { get; set; }
        }
        #endregion
        #region 配送单据汇总（Start）
        public partial class GetDispatchBillStatusListModel : JsonClass.PubInterModel
        {
            public GetDispatchBillStatusListModel() { }
            /// <summary>
            /// DispatchStatus here is a different property from DispatchState on
            /// GetDispatchBillListModel.
            /// </summary>
            public string DispatchStatus { get; set; }
            public string STypeID { get; set; }
            public string CountNub { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BillTypes { get; set; }
            public string BTypeID { get; set; }
            public string KTypeID { get; set; }
            public string ETypeID { get; set; }
            public string DTypeID { get; set; }
            public string PTypeID { get; set; }
            public string BillCode { get; set; }
            public string Comment { get; set; }
            public string BillTypeAndDraft { get; set; }
        }
        #endregion
        #region 订单抢浆打印核验（Start）20230914
        public partial class SubmitGraspBillPrintSuccess : JsonClass.PubInterModel
        {
            /// <summary>
            /// Identifies a bill by BillType and BillID only.
            /// </summary>
            public SubmitGraspBillPrintSuccess() { }
            public string BillType { get; set; }
            public string BillID { get; set; }
        }
        #endregion

        #region 定位数据-定位管理
        public class SubmitUserLocationData : JsonClass.PubInterModel
        {
            public SubmitUserLocationData() { }
            /// <summary>
            /// Position, accuracy and stay time are all strings, so units and formats come from the
            /// caller and are not checked.
            /// </summary>
            public string Longitude { get; set; }
            public string Latitude { get; set; }
            public string Accuracy { get; set; }
            public string Address { get; set; }
            public string StayTime { get; set; }
        }

        public class GetUserLocationMapArea : JsonClass.PubInterModel
        {
            public GetUserLocationMapArea() { }
            /// <summary>
            /// UserIDs is one string; this class imposes no separator or format for several IDs.
            /// </summary>
            public string UserIDs { get; set; }
        }
        #endregion
        #region 签到
        public class GetUserSignLodeList : JsonClass.PubInterModel
        {
            public GetUserSignLodeList() { }
            public string UserID { get; set; }
            public string SignDate { get; set; }
        }
        public class GetBaiduSignTripBySignType : JsonClass.PubInterModel
        {
            /// <summary>
            /// Combines a user, a date range and a SignType string; the bounds are not compared
            /// with each other.
            /// </summary>
            public GetBaiduSignTripBySignType() { }
            public string UserID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string SignType { get; set; }
        }
        public class GetSignDetailBySignID : JsonClass.PubInterModel
        {
            public GetSignDetailBySignID() { }
            public string UserID { get; set; }
            public string SignID { get; set; }
        }
        #endregion

        #region WEB请求操作指引
        public class GetFunctionHelpDescriptionObject : JsonClass.PubInterModel
        {
            public GetFunctionHelpDescriptionObject() { }
            /// <summary>
            /// SysID and ServerRow are ints that default to 0, while the remaining fields are
            /// strings that default to null.
            /// </summary>
            public int SysID { get; set; }
            public int ServerRow { get; set; }
            public string FunctionName { get; set; }
            public string TitleName { get; set; }
            public string Description { get; set; }
            public string XiWaMaxTime { get; set; }
            public string Comment { get; set; }
        }
        #endregion

        #region 平台报表（Start）
        public class GetUserPlatformReportFieldDataObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// Carries both FieldList, with a title and explanation per field, and ResData, with
            /// only FieldID and FieldData; nothing links a ResData row to a FieldList row except an
            /// equal FieldID.
            /// </summary>
            public GetUserPlatformReportFieldDataObject() { }
            public string STypeID { get; set; }
            public List<FieldList> FieldList { get; set; }
            public List<ResData> ResData { get; set; }
        }
        public class FieldList
        {
            public FieldList() { }
            public string FieldID { get; set; }
            public string ExplainTitle { get; set; }
            public string FieldData { get; set; }
            public string ExplainContent { get; set; }
        }
        public class ResData
        {
            public ResData() { }
            public string FieldID { get; set; }
            public string FieldData { get; set; }
        }
        #endregion

        #region new20241201增加盘点订单功能------------------------------------------------------
        /// <summary>
        /// Submit payload holding two separate lists, BillBodyList rows with IDs and unit data and
        /// BodyList rows with names and quantities; nothing here pairs a row of one list with a row
        /// of the other.
        /// </summary>
        public class BillSubmitOfInventoryControlObject : JsonClass.PubInterModel
        {
            public BillSubmitOfInventoryControlObject() { }
            public string BillType { get; set; }
            /// <summary>
            /// ControlAllowedSubmit, IfEditBill and BatchCheckMode are strings, so their accepted
            /// values are decided by the readers; EditBillID has no tie to IfEditBill in this
            /// class.
            /// </summary>
            public string ControlAllowedSubmit { get; set; }
            public string IfEditBill { get; set; }
            public string EditBillID { get; set; }
            public string OrderCode { get; set; }
            public string BatchCheckMode { get; set; }
            public List<BillBodyList> BillBodyList { get; set; }
            public List<BodyList> BodyList { get; set; }
        }
        public class BillBodyList
        {
            /// <summary>
            /// Starts as "" rather than null, unlike the other string properties of this row.
            /// </summary>
            public string BillNumberID { get; set; } = "";
            /// <summary>
            /// Backing field for OrderID, initialised to "" so an unset OrderID reads "" instead of
            /// null.
            /// </summary>
            private string _OrderID = "";
            public BillBodyList() { }
            public string UsedType { get; set; }
            public string GroupPType { get; set; }
            public string KTypeID { get; set; }
            public string CargoID { get; set; }
            public string KWTypeID { get; set; }
            public string PTypeID { get; set; }
            public string GoodsNumber { get; set; }
            public string ProduceDate { get; set; }
            public string ValidDate { get; set; }
            public string GoodsOrder { get; set; }
            public string CostPrice { get; set; }
            public string StockUniqueID { get; set; }
            public string UnitID { get; set; }
            public string UintNum { get; set; }
            public string UintName { get; set; }
            public string UintRate { get; set; }
            public string UnitQty { get; set; }
            public string PTypeUseBatch { get; set; }
            /// <summary>
            /// The accessors pass values straight through: assigning null stores null, so the ""
            /// default only holds until something sets the property.
            /// </summary>
            public string OrderID
            {
                get
                {
                    return _OrderID;
                }
                set
                {
                    _OrderID = value;
                }
            }
        }
        public class BodyList
        {
            public BodyList() { }
            public string PTypeID { get; set; }
            public string PTypeCode { get; set; }
            public string PTypeName { get; set; }
            public string Standard { get; set; }
            public string Type { get; set; }
            public string Area { get; set; }
            public string KTypeID { get; set; }
            public string KTypeCode { get; set; }
            public string KTypeName { get; set; }
            public string CargoID { get; set; }
            public string CargoCode { get; set; }
            public string CargoName { get; set; }
            public string KWTypeID { get; set; }
            public string KWTypeName { get; set; }
            public string GoodsNumber { get; set; }
            public string ProduceDate { get; set; }
            public string ValidDate { get; set; }
            /// <summary>
            /// BaseQty, StockQty and DifferenceQty are independent strings: with BaseQty "10" and
            /// StockQty "8", DifferenceQty stays null unless the builder sets it, and this class
            /// fixes no sign convention.
            /// </summary>
            public string BaseQty { get; set; }
            public string StockQty { get; set; }
            public string DifferenceQty { get; set; }
        }
        #endregion------------------------------------------------------


        #region new上传客户门头图----------------------------
        public partial class SubmitAddOrEditBtype : JsonClass.PubInterModel
        {
            public SubmitAddOrEditBtype() { }
            public string isAddOrEdit { get; set; }//0：上传，1：重拍
            /// <summary>
            /// btypeID and isAddOrEdit are lower camel case next to STypeID, so code that matches
            /// property names case-sensitively treats btypeID and BTypeID as different names.
            /// </summary>
            public string btypeID { get; set; }
            public string btypeName { get; set; }
            public string address { get; set; }
            public string lodeID { get; set; }
            public string STypeID { get; set; }
        }
        public partial class GetBTypeHasDataImageType : JsonClass.PubInterModel//用于是销售还是终端
        {
            public GetBTypeHasDataImageType() { }
            /// <summary>
            /// BTypeRecID is an int, so an unset value is 0 rather than null.
            /// </summary>
            public int BTypeRecID { get; set; }
        }
        /*new20250116*/
        public partial class GetStockHasQtyCargoList : JsonClass.PubInterModel
        {
            public GetStockHasQtyCargoList() { }
            /// <summary>
            /// Adds only STypeID and KTypeID to the base model, both null until set.
            /// </summary>
            public string STypeID { get; set; }
            public string KTypeID { get; set; }
        }
        #endregion
    }   
}
