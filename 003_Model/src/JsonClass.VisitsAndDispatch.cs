/*
 * Declares plain data shapes nested in the partial class JsonClass, with no behaviour beyond
 * constructors that preset defaults. Most types derive from JsonClass.PubInterModel and carry
 * query or entry parameters for product entry, sales and ledger reports, visit plans and notes,
 * customer records, device registration, member cards, documents, attachments, photos and
 * delivery. Classes without that base act as list elements or returned rows, reached through
 * List<T> properties, as in PTypeRootObject → UnitList → BarCodeData and PriceData, or
 * DispatchBill → BillGathering, ImageLists and DispatchBillList. Quantities, prices, dates and ids
 * are almost all strings; int is used only by NotZero, PTypeRecIDs and some RecID fields. Lists
 * stay null unless a constructor or caller creates them.
 */
using System;
using System.Collections.Generic;
using App.Singletons;

namespace Model
{
    public partial class JsonClass
    {
        //更新缓存
        public partial class UpdateP : JsonClass.PubInterModel
        {
            //最高销售价
            public string TopSalePrice { get; set; }
            //最低销售价
            public string LowSalePrice { get; set; }
            //最脂购进价
            public string TopBuyPrice { get; set; }
        }
        //商品信息录入
        public partial class PTypeRootObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// The empty constructor leaves every string and all three lists null and PTypeRecID at
            /// 0, so a caller must create ImageList, UnitList and BarCodeList before adding items.
            /// </summary>
            public PTypeRootObject()
            {
            }
            //创建人      
            public string UserID { get; set; }
            //商品ID
            public string PTypeID { get; set; }
            //修改时传入
            //更新数据库的主键ID
            public int PTypeRecID { get; set; }
            //修改图片时传
            //单据ID
            public string BillID { get; set; }
            //分类ID
            public string ParID { get; set; }
            //产区
            public string BTypeID { get; set; }
            //商品编码
            public string UserCode { get; set; }
            //商品名称
            public string FullName { get; set; }
            //助记码
            public string NamePy { get; set; }
            //规格
            public string Standard { get; set; }
            //类型ID
            public string Type { get; set; }
            //商品种类
            public string Area { get; set; }
            //品牌类别Id
            public string BrandTypeID { get; set; }
            //备注
            public string Comment { get; set; }
            //图片列表
            public List<InsertImageList> ImageList { get; set; }
            //单位列表
            public List<UnitList> UnitList { get; set; }
            //条码列表
            public List<BarCodeList> BarCodeList { get; set; }
        }
        //最主要三级，条码
        //商品新建，条码列表
        public partial class BarCodeList
        {
            /// <summary>
            /// Same shape as BarCodeData: two strings, BarCode and BarNum. This one hangs directly
            /// off PTypeRootObject, while BarCodeData hangs off each UnitList entry.
            /// </summary>
            public BarCodeList()
            {
            }
            //条码
            public string BarCode { get; set; }
            //条码数量
            public string BarNum { get; set; }
        }

        //新增，图片
        public class InsertImageList
        {
            /// <summary>
            /// Image and ImgNum are both plain strings, so nothing here checks that ImgNum holds a
            /// number or that the numbers are unique within ImageList.
            /// </summary>
            public InsertImageList()
            {
            }
            //图片
            public string Image { get; set; }
            //图片号
            public string ImgNum { get; set; }
        }

        //新增，单位
        public partial class UnitList
        {
            /// <summary>
            /// UnitNum and UnitRate are text, so any arithmetic on a conversion rate needs a parse
            /// wherever the value is read. BarCodeData and PriceData start null.
            /// </summary>
            public UnitList()
            {
            }
            //单位ID
            public string UnitID { get; set; }
            //排序
            public string UnitNum { get; set; }
            //基础单位
            public string BaseUnit { get; set; }
            //单位转换率
            public string UnitRate { get; set; }
            //单位名称
            public string UnitName { get; set; }
            //条码列表
            public List<BarCodeData> BarCodeData { get; set; }
            //价格列表
            public List<PriceData> PriceData { get; set; }
        }
        //新增，产品单位条码
        public partial class BarCodeData
        {
            /// <summary>
            /// The field comments require BarCode and BarNum to be non-empty once a barcode is
            /// passed, but no setter checks this, so the code that fills the entry has to keep that
            /// rule.
            /// </summary>
            public BarCodeData()
            {
            }
            //条码 条码传了，不能为空
            public string BarCode { get; set; }
            //条码数量 条码传了不许为空
            public string BarNum { get; set; }
        }
        //新增价格信息
        public class PriceData
        {
            /// <summary>
            /// PriceType and PriceValue form one pair per price. PriceValue is a string, so a value
            /// such as "12.50" reaches the receiver exactly as formatted.
            /// </summary>
            public PriceData()
            {
            }
            //价格类型
            public string PriceType { get; set; }
            //价格金额
            public string PriceValue { get; set; }
        }

        /// <summary>
        /// 获取今日销售
        /// </summary>
        public class GetTodaySaleInfoRootObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// With no initialisers, STypeID_, Cmode and ETypeID_ stay null until set.
            /// </summary>
            public GetTodaySaleInfoRootObject()
            {
            }
            /// <summary>
            /// The trailing underscore is part of the property name. Other classes, such as
            /// GetCollectionTotalSumReportObj, use STypeID without it, so copying filters between
            /// the two means mapping the names by hand.
            /// </summary>
            public string STypeID_ { get; set; }
            public string Cmode { get; set; }
            public string ETypeID_ { get; set; }
        }

        //销售排行榜
        public partial class GetSaleTopDataListRootObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// Constructs with all six filters null, BeginDate, EndDate and SortID included.
            /// </summary>
            public GetSaleTopDataListRootObject()
            {
            }

            public string STypeID_ { get; set; }

            public string ETypeID_ { get; set; }

            public string Cmode { get; set; }

            /// <summary>
            /// BeginDate and EndDate are strings, so the date format is whatever the caller writes;
            /// no parsing or range check happens here.
            /// </summary>
            public string BeginDate { get; set; }

            public string EndDate { get; set; }

            public string SortID { get; set; }
        }
        //定时拜访计划
        public partial class BaiFangRootObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// BTypeID_, BeginDate and EndDate start null.
            /// </summary>
            public BaiFangRootObject()
            {
            }

            public string BTypeID_ { get; set; }

            public string BeginDate { get; set; }

            public string EndDate { get; set; }
        }
        //新建拜访计划
        public class AddBTypeVisitRootObject : JsonClass.PubInterModel
        {
            /// <summary>
            /// Visitplan starts null and has to be created before visit targets are added.
            /// </summary>
            public AddBTypeVisitRootObject()
            {
            }
            //计划类型
            public string IsHighModle { get; set; }

            /// <summary>
            /// BillDate and EndDate are free-form strings; nothing enforces that EndDate comes
            /// after BillDate.
            /// </summary>
            public string BillDate { get; set; }

            public string EndDate { get; set; }

            public string UserID { get; set; }

            public string UserName { get; set; }
            //备注
            public string Comment { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// Each Visitplan entry has its own BillNumberID. The comment on
            /// AddBTypeVisitLisit.BillNumberID says this outer value applies when an entry's own
            /// value is empty.
            /// </summary>
            public string BillNumberID { get; set; }
            //要拜访对象列表
            public List<AddBTypeVisitLisit> Visitplan { get; set; }
        }
    
    //获取客户
    public partial class GetBTypeVisitListRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// ConditionType, Condition and CountNub all start null.
        /// </summary>
        public GetBTypeVisitListRootObject()
        {
        }

        public string ConditionType { get; set; }

        public string Condition { get; set; }

        /// <summary>
        /// CountNub is text, not a number. On GetDocuments the comment says to pass "All", with a
        /// default of 20.
        /// </summary>
        public string CountNub { get; set; }
    }
    //要拜访对象列表新建拜访计划
    public class AddBTypeVisitLisit
    {
        /// <summary>
        /// BTypeRecID is an int and defaults to 0, so a 0 can't be told apart from an unset target.
        /// </summary>
        public AddBTypeVisitLisit()
        {
        }
        //序号
        public string Sort { get; set; }
        //拜访对象（商家）ID
        public int BTypeRecID { get; set; }
        //拜访商家名称
        public string BTypeName { get; set; }
        //备注
        public string Comment { get; set; }
        //原拜访计划编码ID（原计划编码为空时，请使用外边的编码）
        public string BillNumberID { get; set; }
        //线路ID
        public string LodeID { get; set; }
        /// <summary>
        /// Holds the name that goes with LodeID above. The two are separate strings and are not
        /// kept in step by this class.
        /// </summary>
        public string LodeName { get; set; }
    }
    //拜访备忘录查询
    public class LookBTypeNoteRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Every filter, State and MemoTypeID included, starts null.
        /// </summary>
        public LookBTypeNoteRootObject()
        {
        }

        public string UserID { get; set; }

        public string BTypeID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }
        //状态-3.0~未完成-2.0~已完成-1.0
        //状态-3.0~未完成-2.0~已完成-1.0
        public string State { get; set; }

        /// <summary>
        /// MemoTypeID also appears on InsertBTypeNoteRootObject under the same name.
        /// </summary>
        public string MemoTypeID { get; set; }
    }
    //客户备忘录录入
    public partial class InsertBTypeNoteRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// BTypeRecID is an int that defaults to 0. NoteID stays null unless set, and by the
        /// comment on NoteID that means a new note.
        /// </summary>
        public InsertBTypeNoteRootObject()
        {
        }

        public int BTypeRecID { get; set; }

        public string Content { get; set; }

        public string Comment { get; set; }

        public string MemoTypeID { get; set; }

        /// <summary>
        /// SignByWorkBenchID is a plain string passed along with the note.
        /// </summary>
        public string SignByWorkBenchID { get; set; }
        //单据ID NoteID，有值时修改，无值时新建
        //单据ID NoteID，有值时修改，无值时新建
        public string NoteID { get; set; }
    }
    //客户备忘录录完成
    public partial class FinishBTypeNoteRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// NoteID and Comment start null.
        /// </summary>
        public FinishBTypeNoteRootObject()
        {
        }

        /// <summary>
        /// Same name and type as NoteID on InsertBTypeNoteRootObject.
        /// </summary>
        public string NoteID { get; set; }

        public string Comment { get; set; }
    }
        //销售报表
        public partial class GetEmployeeSaleReportRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All filters start null, and NotZero starts at 0.
        /// </summary>
        public GetEmployeeSaleReportRootObject()
        {
        }
        //起始日期
        public string BeginDate { get; set; }
        //截止日期
        public string EndDate { get; set; }
        //商品ID
        public string PTypeID_ { get; set; }
        //业务员ID
        public string ETypeID_ { get; set; }
        //客户ID
        public string BTypeID_ { get; set; }
        //仓库ID
        public string KTypeID_ { get; set; }
        //客户分类ID
        public string DTypeID_ { get; set; }
        //商品分类ID
        public string STypeID_ { get; set; }
        /// <summary>
        /// CountNub is a string row count, like the CountNub fields on other report requests here.
        /// </summary>
        public string CountNub { get; set; }
        /// <summary>
        /// NotZero is an int, unlike the string HasZero used on the collection report classes. A
        /// value such as 1 is passed as a number, not as "1".
        /// </summary>
        public int NotZero { get; set; }
        /// <summary>
        /// 服务器排序参数BTypeNum asc
        /// </summary>
        public string SortParam { get; set; }
        //排序类型
        public string SortType { get; set; }
    }
        //修改密码
        public partial class LogUpdatePwdRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// OldPassWord and NewPassWord are plain strings; this class checks neither length nor
        /// whether the two are equal.
        /// </summary>
        public LogUpdatePwdRootObject()
        {
        }

        public string OldPassWord { get; set; }

        public string NewPassWord { get; set; }
    }
        //录入客户录入
        public partial class MyCustomerNetworkRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All eleven fields start null.
        /// </summary>
        public MyCustomerNetworkRootObject()
        {
        }
        //单据号
        public string BillNumberID { get; set; }
        //负责人
        public string Person { get; set; }
        //录入者
        public string LoginName { get; set; }
        //客户编码
        public string CustomID { get; set; }
        //客户名称
        public string CustomName { get; set; }
        //类别
        public string TypeID { get; set; }
        //联系电话
        public string Tel { get; set; }
        //详细地址
        public string Address { get; set; }
        //经度
        public string Longitude { get; set; }
        //纬度
        public string Latitude { get; set; }
        //备注
        public string Comment { get; set; }
}

        //联系客户
        public partial class MyCustomerCommunicateRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Person, CustomName, tel and Content start null.
        /// </summary>
        public MyCustomerCommunicateRootObject()
        {
        }

        public string Person { get; set; }

        public string CustomName { get; set; }
        //联系方式
        public string tel { get; set; }
        //反馈内容
        public string Content { get; set; }
    }
    //查询是否授权注册
    public class PhoneCheckedRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// LoginName and DeviceID start null.
        /// </summary>
        public PhoneCheckedRootObject()
        {
        }

        public string LoginName { get; set; }

        /// <summary>
        /// DeviceID and LoginName appear here and on SubmitPhoneInfoObject with the same names and
        /// types, so one check and the matching submission can share those values directly.
        /// </summary>
        public string DeviceID { get; set; }
    }
    //注册授权
    public partial class SubmitPhoneInfoObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All five fields start null.
        /// </summary>
        public SubmitPhoneInfoObject()
        {
        }

        public string DeviceID { get; set; }

        public string LoginName { get; set; }
        //手机号码
        public string PhoneTel { get; set; }
        //使用人
        public string UsePeople { get; set; }
        //融合手机类型
        public string PhoneType { get; set; }
}
    //往来帐
    public class GetEtypeArCastReportRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Seven string filters, all null at construction.
        /// </summary>
        public GetEtypeArCastReportRootObject()
        {
        }

        /// <summary>
        /// OperatorID_ is shared by this class and the three report classes after it.
        /// </summary>
        public string OperatorID_ { get; set; }

        public string BTypeID_ { get; set; }

        public string STypeID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string ETypeID_ { get; set; }

        public string DTypeID_ { get; set; }
    }

        //账表查询-应收款明细
        public class GetMoneyETypeDetailReportRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Six string filters, all null at construction.
        /// </summary>
        public GetMoneyETypeDetailReportRootObject()
        {
        }

        public string OperatorID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string BTypeID_ { get; set; }

        public string STypeID_ { get; set; }

        public string ETypeID_ { get; set; }
    }
        //账表查询-业务员欠款统计
        public class GetEtypeInterestDetailReportRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Five string filters, all null at construction.
        /// </summary>
        public GetEtypeInterestDetailReportRootObject()
        {
        }

        public string OperatorID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string ETypeID_ { get; set; }

        public string DTypeID_ { get; set; }
    }
    //账表查询—客户欠款统计
    public class GetDtypeInterestDetailReportRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Five string filters, all null at construction; KTypeID_ appears here but ETypeID_ does
        /// not.
        /// </summary>
        public GetDtypeInterestDetailReportRootObject()
        {
        }

        public string OperatorID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string KTypeID_ { get; set; }

        public string DTypeID_ { get; set; }
    }
    //账表查询-业务员提成统计表
    public class GetCommissionReportRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Six string filters, all null at construction.
        /// </summary>
        public GetCommissionReportRootObject()
        {
        }

        public string OperatorID_ { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string ETypeID_ { get; set; }

        /// <summary>
        /// Spelled StypeID_ with a lowercase t, unlike STypeID_ elsewhere in the file, so
        /// reflection or name-based mapping must match this exact casing.
        /// </summary>
        public string StypeID_ { get; set; }

        public string DTypeID_ { get; set; }
    }
    //拜访统计
    public class GetEmpVisitDataRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All eight filters start null.
        /// </summary>
        public GetEmpVisitDataRootObject()
        {
        }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string ZT { get; set; }

        public string LoginName { get; set; }

        public string BTypeID_ { get; set; }

        /// <summary>
        /// Row count as a string, following the same pattern as the other CountNub fields.
        /// </summary>
        public string CountNub { get; set; }

        public string VistDataMode { get; set; }

        public string NoVistState { get; set; }
    }
    //拜访统计
    public class GetBtypeSignRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All five filters start null.
        /// </summary>
        public GetBtypeSignRootObject()
        {
        }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        /// <summary>
        /// Spelled EtypeID_, not ETypeID_ as in most other classes here.
        /// </summary>
        public string EtypeID_ { get; set; }

        public string BTypeID_ { get; set; }

        public string CountNub { get; set; }
    }
    //出差登记(导购）
    public partial class GetBusinessTripDataObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// BTypeRecID defaults to 0, and the string fields start null.
        /// </summary>
        public GetBusinessTripDataObject()
        {
        }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }
        //商家ID
        public int BTypeRecID { get; set; }

        /// <summary>
        /// BTypeID is a string id alongside the int BTypeRecID. They are independent properties,
        /// and neither is derived from the other.
        /// </summary>
        public string BTypeID { get; set; }

        public string CountNub { get; set; }
        //用户ID
        public string UserID { get; set; }
}
    //台账统计表
    public class GetPtypePriceDetailReportRootObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All five filters start null.
        /// </summary>
        public GetPtypePriceDetailReportRootObject()
        {
        }
        //产区
        public string Area { get; set; }
        //1红 2白 3起
        public string Fl { get; set; }
        //商品名称Oth
        public string Name { get; set; }
        //品种，用lkNamePy表示
        public string Coomposition { get; set; }
        //品类，用lkType表示
        public string Type { get; set; }
}
    //经营品种（商品）收藏
    public partial class PtypeCollectionAddObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// PTypeRecIDs is a List&lt;int&gt; that starts null and must be created before ids are
        /// added; duplicates are not filtered here.
        /// </summary>
        public PtypeCollectionAddObject()
        {
        }
        //登录名
        public string LoginId { get; set; }
        //商品ID
        public List<int> PTypeRecIDs { get; set; }
    }
    //经营品种（商品）收藏查询
    public class PtypeCollectionGetObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// LoginId is the only field and starts null.
        /// </summary>
        public PtypeCollectionGetObject()
        {
        }
        //登录名
        public string LoginId { get; set; }
    }
    //会员充值查询
    public partial class VipCardRechargeObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All five fields start null.
        /// </summary>
        public VipCardRechargeObject()
        {
        }
        //登录名
        public string LoginId { get; set; }
        //会员充值开始日期
        public string BeginDate { get; set; }
        //截止时间
        public string EndDate { get; set; }
        //会员ID
        public string VipCardID { get; set; }
        //查询个数
        public string CountNub { get; set; }
    }
    //会员消费查询
    public partial class VipCardConsumptionObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// Holds the same five fields as VipCardRechargeObject, in a different order, so one set of
        /// values can fill either class.
        /// </summary>
        public VipCardConsumptionObject()
        {
        }
        //登录名
        public string LoginId { get; set; }
        //查询条数
        public string CountNub { get; set; }
        //会员充值开始日期
        public string BeginDate { get; set; }
        //截止时间
        public string EndDate { get; set; }
        //会员ID
        public string VipCardID { get; set; }
}
    //会员生日通知
    public class GetVipCardBirthdayObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// All four fields start null.
        /// </summary>
        public GetVipCardBirthdayObject()
        {
        }
        //店面ID
        public string STypeID_ { get; set; }
        //开始日期
        public string BeginDate { get; set; }
        //结束日期
        public string EndDate { get; set; }
        public string CountNub { get; set; }
    }
    //调取单据附件
    public partial class GetBillLookFujinObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// BillNumberID is the only field.
        /// </summary>
        public GetBillLookFujinObject()
        {
        }
        //单据号
        public string BillNumberID { get; set; }
    }
    //文档查询
    public partial class GetDocuments : JsonClass.PubInterModel
    {
        /// <summary>
        /// ClassID, Condition and CountNub start null.
        /// </summary>
        public GetDocuments()
        {
        }
        //分类ID
        public string ClassID { get; set; }
        //1 全部
        //2 到达
        //1 全部
        //2 到达
        public string Condition { get; set; }
        //全部传All默认20
        public string CountNub { get; set; }
    }
    public partial class GetDocumentClass : JsonClass.PubInterModel
    {
        /// <summary>
        /// ParID is the only field.
        /// </summary>
        public GetDocumentClass()
        {
        }
        //类别ID
        //类别ID
        public string ParID { get; set; }
    }
    //获取单据抓取列表
    public partial class GraspBillFileList : JsonClass.PubInterModel
    {
        /// <summary>
        /// The flags IsBusiness, HasFileData and FileMode are strings holding codes such as "0" or
        /// "1", not booleans.
        /// </summary>
        public GraspBillFileList()
        {
        }
        //0单据抓取 1商务抓取
        //0单据抓取 1商务抓取
        public string IsBusiness { get; set; }
        //单据类型 02 询价单等
        //单据类型 02 询价单等
        public string BillType { get; set; }
        //单据ID
        public string BillTypeID { get; set; }
        //当前记录抓取数据ID
        public string BillID { get; set; }
        //0下拉 1上拉
        //0下拉 1上拉
        public string HasFileData { get; set; }

        /// <summary>
        /// GraspUserID is a plain string id.
        /// </summary>
        public string GraspUserID { get; set; }
        //认领或取消
        //认领或取消
        public string FileMode { get; set; }
    }
    //附件抓取
    public partial class GraspBillFile : JsonClass.PubInterModel
    {
        /// <summary>
        /// Shares IsBusiness, BillType, BillTypeID and BillID with GraspBillFileList and adds
        /// FileID to pick one row.
        /// </summary>
        public GraspBillFile()
        {
        }
        //是不是商务抓取
        //是不是商务抓取
        public string IsBusiness { get; set; }
        //单据类型 02 询价单等
        public string BillType { get; set; }
        //单据ID
        public string BillTypeID { get; set; }
        //当前记录抓取数据ID
        public string BillID { get; set; }
        //行ID
        public string FileID { get; set; }
}
    //拜访签到拍照
    public partial class PhotoReply : JsonClass.PubInterModel
    {
        /// <summary>
        /// All five fields start null.
        /// </summary>
        public PhotoReply()
        {
        }

        /// <summary>
        /// LoginName identifies the sender.
        /// </summary>
        public string LoginName { get; set; }
        //单据ID
        public string BillID { get; set; }
        //照片类型   
        public string ImageTypeID { get; set; }
        //照片路径
        public string Content { get; set; }
        //留言
        public string Comment { get; set; }
    }
        /// <summary>
        /// 终端查询图片
        /// </summary>
        public partial class PhotoReplyList : JsonClass.PubInterModel
    {
        /// <summary>
        /// BillID and ImageTypeID start null.
        /// </summary>
        public PhotoReplyList()
        {
        }

        // 单据ID
        public string BillID { get; set; }
        //照片类型
        public string ImageTypeID { get; set; }
    }
        /// <summary>
        /// 登录获取服务器时间
        /// </summary>
        public partial class GetDateTime : JsonClass.PubInterModel
    {
        /// <summary>
        /// Carries no fields of its own, so whatever gets sent comes from the PubInterModel base.
        /// </summary>
        public GetDateTime()
        {
        }
}

    public partial class ServerTime
    {
        /// <summary>
        /// A plain class, not based on PubInterModel; its single DateTime string keeps the text as
        /// received and does not parse it into System.DateTime.
        /// </summary>
        public ServerTime()
        {
        }
        //获取服务器时间
        public string DateTime { get; set; }
}
        //按商品展示每日销售
        public partial class GetDaySalePTypeList : JsonClass.PubInterModel
    {
        /// <summary>
        /// All seven fields start null.
        /// </summary>
        public GetDaySalePTypeList()
        {
        }
        //业务员
        //业务员
        public string ETypeID { get; set; }
        //店面
        //店面
        public string STypeID_ { get; set; }
        //仓库
        //仓库
        public string KTypeID_ { get; set; }
        //日期
        //日期
        public string BillDate { get; set; }
        //1业务员 2商品 3客户 4大类 5小类
        //3.0~首次进入3.商家-2.0~上拉加载1.0~无关联的商家2.0~有关联商家
        public string GatherMode { get; set; }
        //1业务员 2商品 3客户 4大类 5小类
        public string DataType { get; set; }
        //传All默认20
        //传All默认20
        public string CountNub { get; set; }
}

    //返回值
    public partial class GetDaySalePTypeListOutputDto
    {
        /// <summary>
        /// BodyList starts as an empty list, so rows can be added without a null check. This is
        /// unlike the request classes, whose lists start null.
        /// </summary>
        public GetDaySalePTypeListOutputDto()
        {

            // SumQty and SumTotal both start from EmbeddedStringReader.ReadString(4), so their
            // initial text is identical until overwritten.
            SumQty = EmbeddedStringReader.ReadString(4);
            SumTotal = EmbeddedStringReader.ReadString(4);
            // A fresh list per instance, so two output objects never share rows.
            BodyList = new List<GetDaySalePTypeListData>();

        }
        //总数量
        public string SumQty { get; set; }
        //金额总数
        public string SumTotal { get; set; }
        //商品列表
        public List<GetDaySalePTypeListData> BodyList { get; set; }
    }

    /// <summary>
    /// A returned row that doesn't derive from PubInterModel.
    /// </summary>
    public class GetDaySalePTypeListData
    {
        /// <summary>
        /// Every one of the sixteen string properties is set to string.Empty, so a new row has no
        /// null fields and needs no null checks when read.
        /// </summary>
        public GetDaySalePTypeListData()
        {

            PTypeID = string.Empty;
            PTypeCode = string.Empty;
            PTypeName = string.Empty;
            Standard = string.Empty;
            Type = string.Empty;
            Area = string.Empty;
            BaseQty = string.Empty;
            sUnitQty = string.Empty;
            BaseTaxPrice = string.Empty;
            UnitID = string.Empty;
            UnitNum = string.Empty;
            UnitRate = string.Empty;
            UnitName = string.Empty;
            UnitQty = string.Empty;
            TaxPrice = string.Empty;
            TaxTotal = string.Empty;
        }
        /// <summary>
        /// PTypeID, PTypeCode and PTypeName identify the product for this row.
        /// </summary>
        public string PTypeID { get; set; }

        public string PTypeCode { get; set; }

        public string PTypeName { get; set; }

        public string Standard { get; set; }

        public string Type { get; set; }

        public string Area { get; set; }

        /// <summary>
        /// BaseQty and sUnitQty are separate strings; this class doesn't compute one from the other
        /// using UnitRate.
        /// </summary>
        public string BaseQty { get; set; }

        public string sUnitQty { get; set; }

        public string BaseTaxPrice { get; set; }

        public string UnitID { get; set; }

        public string UnitNum { get; set; }

        public string UnitRate { get; set; }

        public string UnitName { get; set; }

        public string UnitQty { get; set; }

        /// <summary>
        /// TaxPrice and TaxTotal are stored as given and are not recalculated from UnitQty.
        /// </summary>
        public string TaxPrice { get; set; }
        //总金额
        public string TaxTotal { get; set; }
}
        //按客户展示每日销售
        public class GetDaySaleBTypeList : JsonClass.PubInterModel
    {
        /// <summary>
        /// All five fields start null.
        /// </summary>
        public GetDaySaleBTypeList()
        {
        }
        //店面
        public string STypeID_ { get; set; }
        //仓库
        public string KTypeID_ { get; set; }
        //日期
        public string BillDate { get; set; }
        //业务员
        public string ETypeID { get; set; }
        //传All默认20
        public string CountNub { get; set; }
}
    //按单位展示价格明细
    public partial class GetDaySalePTypeUnitPriceDetailInputDto : JsonClass.PubInterModel
    {
        /// <summary>
        /// Only DataType and CountNub get defaults, read from EmbeddedStringReader at indices 7 and
        /// 16. The other eight strings start null.
        /// </summary>
        public GetDaySalePTypeUnitPriceDetailInputDto()
        {
            // The field comment lists the DataType modes; the default comes from the reader and
            // replaces the null a plain constructor would leave.
            DataType = EmbeddedStringReader.ReadString(7);
            // Presets CountNub, so a caller that never sets it still sends a value.
            CountNub = EmbeddedStringReader.ReadString(16);
        }
        //业务员ID
        public string ETypeID { get; set; }
        //店面ID
        public string STypeID { get; set; }
        //仓库ID
        public string KTypeID { get; set; }
        //获取日期
        public string BillDate { get; set; }
        //价格体单位展示模式1.0~填表，只做价格体单位明细查询2.0~开单，做价格体单位明细查询3.2~会员消费专用4.0~ 售价修改5.0~采购价格体 6.0~采购售出统计
        public string DataType { get; set; }
        //商品ID
        public string PTypeID { get; set; }
        //单位编码
        public string UnitNum { get; set; }
        //无税单价
        public string BaseTaxPrice { get; set; }
        //含税单价
        public string TaxPrice { get; set; }
        //传All默认20
        public string CountNub { get; set; }
    }

    /// <summary>
    /// A returned row with nineteen string fields, all null at construction.
    /// </summary>
    public class GetDaySalePTypeUnitPriceDetailOutputDto
    {
        public GetDaySalePTypeUnitPriceDetailOutputDto()
        {
        }
        public string BillID { get; set; }

        public string BillType { get; set; }

        public string BillName { get; set; }

        public string BillDate { get; set; }

        public string BillCode { get; set; }

        public string AccountState { get; set; }

        /// <summary>
        /// BTypeRecID is a string here, while the request classes in this file declare it as int,
        /// so moving it between them takes a conversion.
        /// </summary>
        public string BTypeRecID { get; set; }

        public string BTypeID { get; set; }

        public string BTypeName { get; set; }

        public string BaseQty { get; set; }

        public string sUnitQty { get; set; }

        public string UnitID { get; set; }

        public string UnitNum { get; set; }

        public string UnitRate { get; set; }

        public string UnitName { get; set; }

        public string UnitQty { get; set; }

        public string TaxPrice { get; set; }

        public string BaseTaxPrice { get; set; }

        public string TaxTotal { get; set; }
    }
        //收款汇总表
        public partial class GetCollectionTotalSumReportObj : JsonClass.PubInterModel
    {
        /// <summary>
        /// All five filters start null.
        /// </summary>
        public GetCollectionTotalSumReportObj()
        {
        }
        public string STypeID { get; set; }

        public string ETypeID { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        /// <summary>
        /// HasZero is a string flag, not the int used by NotZero on
        /// GetEmployeeSaleReportRootObject.
        /// </summary>
        public string HasZero { get; set; }
    }
    //收款汇总明细表
    public class GetCollectionTotalDetailReportObj : JsonClass.PubInterModel
    {
        /// <summary>
        /// Same five filters as GetCollectionTotalSumReportObj, plus CountNub; all start null.
        /// </summary>
        public GetCollectionTotalDetailReportObj()
        {
        }

        public string STypeID { get; set; }

        public string ETypeID { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string HasZero { get; set; }

        public string CountNub { get; set; }
    }
    //反馈未签到原因
    public class VisitNotSign : JsonClass.PubInterModel
    {
        /// <summary>
        /// BTypeRecID defaults to 0, and the strings start null.
        /// </summary>
        public VisitNotSign()
        {
        }
        //单据ID
        public string BillID { get; set; }
        //商家行
        public int BTypeRecID { get; set; }
        //大线ID
        public string LodeID { get; set; }
        //未签到原因ID
        public string ReasonID { get; set; }
        //未签到原因
        public string Reason { get; set; }
        //备注
        public string Comment { get; set; }
}
    //配送送货
    public partial class DispatchBill : JsonClass.PubInterModel
    {
        /// <summary>
        /// BillGatheringList, ImageList and BillList start null. By the existing comment, ImageList
        /// holds at most three images, but no check here enforces that.
        /// </summary>
        public DispatchBill()
        {
        }

        //登录名
        //登录名
        public string LoginName { get; set; }
        //配送单据流水
        //配送单据流水
        public string BillNumberID { get; set; }
        //传1:需要账流水详细列表、商品明细列表
        //默认：传空或0
        //传1:需要账流水详细列表、商品明细列表
        //默认：传空或0
        public string DetailMode { get; set; }
        //传17，快递
        //传16、配送；08，送货
        //传17，快递
        //传16、配送；08，送货
        public string DispatchType { get; set; }
        //对账配送专用
        //对账配送专用
        public string CarLoadBillID { get; set; }
        //==暂未启用 ==
        //==暂未启用 ==
        //单据类型以下8个
        public string BillType { get; set; }
        //全部单据类型都要传
        //暂时：
        //'02'~商家订货单 
        //'07'~销售单 
        //'17'~ 送货单
        //'16'~ 配送单
        //'09'~ 有为签收回单
        //'10'~ 无为签收回单
        //'45'~ 送货签收单
        //'21'~ 送货签收回单
        public string BillTypeID { get; set; }
        //行ID
        public string BillID { get; set; }
        //当invType或invType_1
        //配送单才有订单序号
        //当invType或invType_1
        //配送单才有订单序号
        public string OrderBillID { get; set; }
        //商家行
        public int BTypeRecID { get; set; }
        //员工行
        public int STypeRecID { get; set; }
        //配送人
        public int ETypeRecID { get; set; }
        //单据日期
        public string BillDate { get; set; }
        //单据编码
        public string BillCode { get; set; }
        //送货地址
        public string Address { get; set; }
        //GPS定位
        public string Longitude { get; set; }
        //GPS定位
        public string Latitude { get; set; }
        //签收照片回单
        public string SignatureBase64 { get; set; }
        //收款方式
        public string BillGatheringWay { get; set; }
        //送货员编码
        public string DeliveryCarID { get; set; }
        //送货GPS定位
        public string DeliveryLongitude { get; set; }
        //送货GPS定位
        public string DeliveryLatitude { get; set; }
        //优惠门槛促
        //优惠门槛促
        public string SalePreferential { get; set; }
        //积分返门槛
        //积分返门槛
        public string SaleBackPreferential { get; set; }
        //备注
        public string Comment { get; set; }
        //配送收款集合
        public List<BillGathering> BillGatheringList { get; set; }
        //账流水详细列表
        public string AccountBill { get; set; }
        //0.回单；1.转签
        public string DispatchToDo { get; set; }
        //相册/拍照（最多只支持3张图片）
        public List<ImageLists> ImageList { get; set; }
        //商品明细列表
        public List<DispatchBillList> BillList { get; set; }
}
        //配送收款集合
        public class BillGathering
    {
        /// <summary>
        /// Every field, amounts included, is a string and null at construction.
        /// </summary>
        public BillGathering()
        {
        }
        //收款类型
        public string PayATypeID { get; set; }
        //收款类型名称
        public string PayATypeName { get; set; }
        //收款总计
        public string PayTotal { get; set; }
        //前次欠款
        public string BeforePayTotal { get; set; }
        //备注
        public string Comment { get; set; }
        //回单上传类型
        //回单上传类型
        public string DispatchBackType { get; set; }
}
        //商品明细列表
        public partial class DispatchBillList
    {
        /// <summary>
        /// Integer KTypeRecID and PTypeRecID default to 0, and all other fields start null.
        /// Quantities, prices and totals are strings and are not computed from each other here.
        /// </summary>
        public DispatchBillList()
        {
        }
        //账流水详细列表
        //账流水详细列表
        public string DetailID { get; set; }
        //传1：默认为账流水类型 '63'~配送收款单 '38'~ 配送详细列表 '21'~送货签收回单
        //商品明细列表
        //传1：默认为账流水类型 '63'~配送收款单 '38'~ 配送详细列表 '21'~送货签收回单
        //商品明细列表
        public string DetailType { get; set; }
        //账流水详细列表
        //账流水详细列表
        public string DispatchDetailMode { get; set; }
        //仓库分行
        public int KTypeRecID { get; set; }
        //商品分行
        public int PTypeRecID { get; set; }
        //商品编码
        public string CargoID { get; set; }
        //单位编码
        public string UnitID { get; set; }
        //换算数量
        public string UnitNum { get; set; }
        //单位名称
        public string UintName { get; set; }
        //转换率
        public string UintRate { get; set; }
        //单位数量
        public string UnitQty { get; set; }
        //单位价格
        public string UnitPrice { get; set; }
        //单位优惠金额
        public string UnitDiscount { get; set; }
        //单位实际价格
        public string UnitDistPrice { get; set; }
        //税率
        public string TaxRate { get; set; }
        //不含税价
        public string UnitTaxPrice { get; set; }
        //该单位总金额
        //该单位总金额
        public string Total { get; set; }
        //实际总计
        //实际总计
        public string DistTotal { get; set; }
        //税金
        public string Tax { get; set; }
        //税额
        public string TaxTotal { get; set; }
        //生产日期
        public string GoodsNumber { get; set; }
        //生产日期
        public string ProduceDate { get; set; }
        //失效日期
        public string ValidDate { get; set; }
        //售出成本
        public string CostPrice { get; set; }
        //商品序号
        public string GoodsOrder { get; set; }
        //库存行标
        public string StockUniqueID { get; set; }
        //批次号
        public string Serial { get; set; }
        //辅助单位
        public string SideUnit { get; set; }
        //辅助转换率
        public string SideUnitRate { get; set; }
        //辅助数量
        public string SideUnitQty { get; set; }
        //备注
        public string Comment { get; set; }
        //回单上传类型
        //回单上传类型
        public string DispatchBackType { get; set; }
}
        /// <summary>
        /// BillDatas starts null.
        /// </summary>
        public class DispatchUserGetBillObject : JsonClass.PubInterModel
    {
        /// <summary>
        /// LoginName, the dispatcher fields, DispatchMode and BillDatas are all unset after
        /// construction.
        /// </summary>
        public DispatchUserGetBillObject()
        {
        }
        //登录名
        //登录名
        public string LoginName { get; set; }
        //配送员 > 送货签收人
        public string DispatchUserID { get; set; }
        //配送员 > 送货签收人
        public string DispatchUserName { get; set; }
        //配送类型 > 签收方式
        public string DispatchMode { get; set; }
        //已拉取单据数据集合
        public List<DispatchUserBillDatas> BillDatas { get; set; }
}
        //拉取单据数据集合
        public class DispatchUserBillDatas
    {
        /// <summary>
        /// Five strings, all null at construction.
        /// </summary>
        public DispatchUserBillDatas()
        {
        }
        //单据ID
        public string BillID { get; set; }
        //单据类型
        public string BillType { get; set; }
        //单据名称
        public string BillName { get; set; }
        //单据编码
        public string BillCode { get; set; }
        //配送日期
        public string DispatchDate { get; set; }
    }
    //配送留言
    public partial class DispatchMessPublic : JsonClass.PubInterModel
    {
        //回复人ID
        public string DispatchUserID { get; set; } = "";
        //回复人姓名
        public string DispatchUserName { get; set; } = "";
        //回复内容
        public string Content { get; set; } = "";
        /// <summary>
        /// DispatchUserID, DispatchUserName and Content already hold "" from their initialisers
        /// before this constructor runs. The five bill fields declared after it stay null.
        /// </summary>
        public DispatchMessPublic()
        {
        }
        //单据ID
        public string BillID { get; set; }
        //单据类型
        public string BillType { get; set; }
        //单据名称
        public string BillName { get; set; }
        //单据编码
        public string BillCode { get; set; }
        //配送日期
        public string DispatchDate { get; set; }
}
    //相册/拍照（最多只支持3张图片）
    public class ImageLists
{
    /// <summary>
    /// Num is a string sequence number. The comment above asks for numbering from 1 in upload
    /// order, which the caller must keep.
    /// </summary>
    public ImageLists()
    {
    }
    //拍照序号（传照片的顺序从1开始按次序往后排）
    public string Num { get; set; }
    //图片编码流
    public string ImageBase64 { get; set; }
}
    //获取配送单据详情
    public partial class GetDispatchBillDetailObject : JsonClass.PubInterModel
{
    /// <summary>
    /// DispatchType, BillType and BillID start null.
    /// </summary>
    public GetDispatchBillDetailObject()
    {
    }
    //配送类型 > 签收方式
    public string DispatchType { get; set; }
    //单据类型
    public string BillType { get; set; }
    //单据ID
    public string BillID { get; set; }
}
    //线路配车---线路单据
    public partial class OrderCallList : JsonClass.PubInterModel
    {
        /// <summary>
        /// All seventeen filters start null. KTypeIDIn sits beside the single KTypeID_ as a
        /// separate string.
        /// </summary>
        public OrderCallList()
        {
        }
        //查询数量 1  
        public string CountNub { get; set; }
        //单据类型';02';询价单';07';销售单；'17';送货单
        //1.0~客户的送货线路2.0~业务员线路
        //单据类型';02';询价单';07';销售单；'17';送货单
        public string BillType { get; set; }
        //线路（店面）
        public string STypeID_ { get; set; }
        //邀约客户
        public string BTypeID_ { get; set; }
        //经销仓库
        public string KTypeID_ { get; set; }
        //多个仓库
        public string KTypeIDIn { get; set; }
        //配送路线
        public string DTypeID_ { get; set; }
        //业务员
        public string ETypeID_ { get; set; }
        //商品
        public string PTypeID_ { get; set; }
        //开始日期
        public string BeginDate { get; set; }
        //截止日期
        public string EndDate { get; set; }
        //纳期开始
        public string JHBeginDate { get; set; }
        //纳期截止
        public string JHEndDate { get; set; }
        //单据编号
        public string BillCode { get; set; }
        //备注
        public string Comment { get; set; }
        //客户类型
        public string BTypeCondition { get; set; }
        //单据ID
        public string BillID { get; set; }
}
    //线路配车---线路单据详单
    public class GetOrderCallBodyList : JsonClass.PubInterModel
    {
        /// <summary>
        /// BillType and BillID start null. By the field comments, they are filled from a row
        /// returned by the route bill list.
        /// </summary>
        public GetOrderCallBodyList()
        {
        }
        //单据类型';02';询价单';07';销售单；'17';送货单（从线路单据列表接收）
        public string BillType { get; set; }
        //单据ID（从线路单据列表接收）
        public string BillID { get; set; }
}
    //邀约客户主页应收款应付账统计（拜访-客户-客户应收统计接口）
    public partial class BTypeARAPTotalBalance : JsonClass.PubInterModel
    {
        /// <summary>
        /// STypeID_ and BTypeID_ start null.
        /// </summary>
        public BTypeARAPTotalBalance()
        {
        }
        //店面ID
        public string STypeID_ { get; set; }
        //客户ID
        public string BTypeID_ { get; set; }
}
    //品牌统计表（按客户）
    public partial class BTypeBrandYSTotal : JsonClass.PubInterModel
    {
        /// <summary>
        /// STypeID_ is the only field and starts null.
        /// </summary>
        public BTypeBrandYSTotal()
        {
        }
        //店面
        public string STypeID_ { get; set; }
}
}
}
