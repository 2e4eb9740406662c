using System;


using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Model
{
    public partial class JsonClass
    {       
        /// <summary>
        /// 获取应收统计报表
        /// </summary>
        public partial class GetReceivableListReportRootObject : PubInterModel
        {
            /// <summary>
            /// This is a partial class, so other declarations of it can add members. Here it only
            /// adds CountNub, which is text like the other counts in this file, not a number.
            /// </summary>
            public string CountNub { get; set; }
        }
        /// <summary>
        /// 按往来单位统计返回对象
        /// </summary>
        public partial class GetATypeTotalReportRootObject : PubInterModel
        {
            /// <summary>
            /// The empty constructor adds nothing beyond the implicit one. Keep it parameterless:
            /// if another constructor were added without it, the type would lose its default
            /// constructor. HasDraft is an int, so a request that leaves it out gets 0, and by the
            /// documented meaning that excludes drafts.
            /// </summary>
            public GetATypeTotalReportRootObject()
            {

            }
            /// <summary>
            /// 单据类型排序方式：SortID：1.采购 2.采购退货.3.销售.4.销售退货 5.采购入库 6.采购退货入库 7.调拨单 8.调拨转入 9.初级其他入库单 10.报损 11.其他出库 12.其他入库单 13.入为配货 14.出为配货 15.出库通知 16.申请出库 17.直销出库 18.合单出库 19.零售出库 20.初级零售退货入库单 21.采购订单 22.采购订单转入 23.直接采购 24.采购退货申请 25.采购退货通知.26.采购退货直单出库 27 调拨申请.28 直营零售 
            /// </summary>
            public string SortID { get; set; }
            /// <summary>
            /// P1000销售 ,P1005采购
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 往来单位类别，如果传人参数表示只统计此类往来单位，如果不传人参数，表示统计所有的往来单位
            /// </summary>
            public string ATypeID_ { get; set; }
            /// <summary>
            /// 数据时占总数的笔数和金额 的百分比
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 是否包含草稿1：包含 0或其他：不含草稿审核状态为2的单据统计
            /// </summary>
            public int HasDraft { get; set; }
        }
        /// <summary>
        /// 按往来历史统计
        /// </summary>
        public partial class GetATypeTotalDetailReportRootObject : PubInterModel
        {
            /// <summary>
            /// Same parameterless constructor as the summary report. HasDraft again defaults to 0
            /// when the JSON omits it, so drafts stay out unless the caller sends 1. The shape
            /// matches GetATypeTotalReportRootObject, apart from the added date range.
            /// </summary>
            public GetATypeTotalDetailReportRootObject()
            {

            }
            /// <summary>
            /// 单据类型排序方式：SortID：1.采购 2.采购退货.3.销售.4.销售退货 5.采购入库 6.采购退货入库 7.调拨单 8.调拨转入 9.初级其他入库单 10.报损 11.其他出库 12.其他入库单 13.入为配货 14.出为配货 15.出库通知 16.申请出库 17.直销出库 18.合单出库 19.零售出库 20.初级零售退货入库单 21.采购订单 22.采购订单转入 23.直接采购 24.采购退货申请 25.采购退货通知.26.采购退货直单出库 27 调拨申请.28 直营零售 
            /// </summary>
            public string SortID { get; set; }
            /// <summary>
            /// 单据所属类型：P1000：销售 P1005采购
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 往来单位类别，如果传人参数表示只统计此类往来单位，如果不传人参数，表示统计所有的往来单位
            /// </summary>
            public string ATypeID_ { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 记录数
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 是否包含草稿1：包含 ---0:不包含
            /// </summary>
            public int HasDraft { get; set; }
        }
        /// <summary>
        /// 单品销售统计
        /// </summary>
        public partial class GetPTypeSaleReportRootObject : PubInterModel
        {
            /// <summary>
            /// Parameterless constructor, needed by anything that creates this type without
            /// arguments. NotZero and ClassLinear are ints, so they read as 0 when omitted; every
            /// other filter is a string, where an omitted key stays null rather than the empty
            /// "all" value the comments describe.
            /// </summary>
            public GetPTypeSaleReportRootObject()
            {


            }
            /// <summary>
            /// 单据所属类别：销售:P1000 采购：P1005
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 仓库ID:’’为全部
            /// </summary>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// 商品ID ＇＇为全部
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 业务员，’’为全部
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 往来单位ID:’’为全部
            /// </summary>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// 往来单位区域ID：’’为全部
            /// </summary>
            public string DTypeID_ { get; set; }
            /// <summary>
            /// 记录数,缺省=500
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// --按编码升序排列
            /// </summary>
            public int NotZero { get; set; }
            /// <summary>
            /// PTypeTree id编码列表，可以包含下级分类---从PTypeTree_5984到PTypeTree_世2750011_SubGroup
            /// </summary>
            public int ClassLinear { get; set; }
            /// <summary>
            /// 条件，自定义条件，可以配置你自己的对象进行条件的组合---如果SortType="CostPriceDiff",表示要求此记录里的Condition里的数字大于0三级分类PTypeTree_5984及其下级id编码列表PTypeTree_5984_SubGroup指下级分类，如从超市微信小程序传过来的PTypeTree_5984_SubGroup_81_353
            /// </summary>
            public string Condition { get; set; }
            /// <summary>
            /// 指定的排序字段名，如果SortParm＝TSaleSlipIndex.SaleSum 表示统计销售数量，销售金额，毛利，毛利率，毛利差额，退货率，退货笔数,退货数量和退货金额等指定排序字段
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// DESC--表示SortParm的类型是TSaleSlipIndex.SaleSum
            /// </summary>
            public string SortType { get; set; }

        }
        /// <summary>
        /// 获取销售明细统计
        /// </summary>
        public partial class GetSaleDetailReportRootObject : PubInterModel
        {
            /// <summary>
            /// Parameterless constructor. This mirrors the single-product report but has no
            /// ClassLinear, SortParam or SortType. Code that copies between the two must not expect
            /// those members here.
            /// </summary>
            public GetSaleDetailReportRootObject()
            {

            }
            /// <summary>
            /// 排除SortID=1采购 =2采购退货 =5采购入库 =6采购退货入库 =23直接采购
            /// </summary>
            public string SortID { get; set; }
            /// <summary>
            /// 单据所属类别：销售:P1000 采购：P1005
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 仓库ID:’’为全部
            /// </summary>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// 商品ID ＇＇为全部
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 业务员，’’为全部
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 往来单位ID:’’为全部
            /// </summary>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// 记录数,缺省=500
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 小于或大于零0不统计
            /// </summary>
            public int NotZero { get; set; }


            /// <summary>
            /// 往来单位区域ID：’’为全部
            /// </summary>
            public string DTypeID_ { get; set; }
            /// <summary>
            /// 条件，自定义条件，可以配置你自己的对象进行条件的组合---如果SortType="CostPriceDiff",表示要求此记录里的Condition里的数字大于0三级分类PTypeTree_5984及其下级id编码列表PTypeTree_5984_SubGroup指下级分类，如从超市微信小程序传过来的PTypeTree_5984_SubGroup_81_353
            /// </summary>
            public string Condition { get; set; }

        }
        /// <summary>
        /// 订货入库统计(返回日月汇总数据)
        /// </summary>
        public partial class GetPTypeHistorySaleReportObject:PubInterModel
        {
            /// <summary>
            /// Parameterless constructor. Unlike the neighbouring report types, these ID members
            /// have no trailing underscore (STypeID, BTypeID and so on), so JSON keys must match
            /// these exact names.
            /// </summary>
            public GetPTypeHistorySaleReportObject()
            {

            }
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 单据所属类别：销售:P1000 采购：P1005
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 往来单位ID:’’为全部
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 仓库ID:’’为全部
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 往来单位区域ID：’’为全部
            /// </summary>
            public string DTypeID { get; set; }
            /// <summary>
            /// 业务员，’’为全部
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 商品类别：0：全部 1：采购+采购入库 =1，1：销售 =2，2：订货+订货入库 =3，3
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 汇总类型：0为日汇总，1为月汇总，不传为日汇总
            /// </summary>
            public string SumType { get; set; }
            /// <summary>
            /// 要求返回的记录笔数
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 商品所属类别：送货商品（＝送货商品，空表示全部,送货商品英文：Dly,其他商品英文：Other
            /// </summary>
            public string PTypeTypes { get; set; }

        }
        /// <summary>
        /// 业务单据列表
        /// </summary>
        public class GetBusinessInReportRootObject : PubInterModel
        {
            /// <summary>
            /// Parameterless constructor. Every filter here is a string, including the
            /// numeric-looking ones such as IsBusiness, ZT and DispatchState. A missing key stays
            /// null, which is not the same as "0" or an empty string.
            /// </summary>
            public GetBusinessInReportRootObject()
            {


            }
            /// <summary>
            /// 返回记录笔数
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// ＝P1000同时返回IsBusiness=1或0，＝P1005同时返回IsBusiness=2 或0
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// IsBusiness=0全部，-1排除待处理(审核状态=0）的单据
            /// </summary>
            public string IsBusiness { get; set; }
            /// <summary>
            /// 往来单位ID：如果传人，将只返回此往来单位的单据
            /// </summary>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// 业务员ID：如果穿人，将只返回此业务员处理的单据
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 仓库: ：KTypeIDs='K1000+K1001'指2个仓库
            /// </summary>
            public string KTypeIDs { get; set; }
            /// <summary>
            /// 往来单位系统ID，如果传人，将只返回此往来单位系统ID的单据
            /// </summary>
            public string DTypeID_ { get; set; }
            /// <summary>
            /// 商品系统ID，如果传人，将只返回此商品最系统ID的单据
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 1:送货单2:销售发票3:退货发票 4:送货退回 5:销售返利 6:销售订单 7:发货单 8:采购单
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// IsComment=1只查询备注不同于SComment和DlyComment的，=2只能查询备注同时是SComment和 DlyComment的
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            ///  单据日期的开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 单据日期的截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 交货时间的开始日期
            /// </summary>
            public string JHBeginDate { get; set; }
            /// <summary>
            /// 交货时间截止日期
            /// </summary>
            public string JHEndDate { get; set; }
            /// <summary>
            /// -开单打印Z:未审核未送货单据W:已审核未送货T:已审核已送货D:已开单但已出库4:通知5:已开单未出库 6开单未结算7:开单有折扣8:开单无折扣9  当天全部待审核单据
            /// </summary>
            public string ZT { get; set; }
            /// <summary>
            /// 是否已指派
            /// </summary>
            public string IsDispatch { get; set; }
            /// <summary>
            /// 0:未送货1：送货中2：送货成功3：送货失败4：收货中5：收货成功6：收货失败7：异常 8：部分签收9：超时未签收
            /// </summary>
            public string DispatchState { get; set; }
            /// <summary>
            /// 未审核任取传人参数，已审核传0
            /// </summary>
            public string IFAudit { get; set; }
            /// <summary>
            /// 对账状态＝0未对账＝1对账中＝2已对账
            /// </summary>
            public string OrderAccountState { get; set; }
            /// <summary>
            /// 排序字段比如--CountVal里，如果"SortParm":"CountVal"，那么#SortType#就必须填DESC，如果"SortParm"="BillIndex.Comment"，那么#SortType#就必须填ASC
            /// </summary>
            public string SortParam { get; set; }
            /// <summary>
            /// 排序方式DESC或ASC
            /// </summary>
            public string SortType { get; set; }
            /// <summary>
            /// 配送单经度（百度坐标
            /// </summary>
            public string DispatchLongitude { get; set; }
            /// <summary>
            /// 配送单纬度（百度坐标）
            /// </summary>
            public string DispatchLatitude { get; set; }
            /// <summary>
            /// 配送序号
            /// </summary>
            public string DispatchSort { get; set; }
        }
        /// <summary>
        /// 获取业务单据报表
        /// </summary>
        public class GetBusinessBillReportRootObject : PubInterModel
        {
            /// <summary>
            /// Parameterless constructor, with no body.
            /// </summary>
            public GetBusinessBillReportRootObject()
            {
            }
            /// <summary>
            /// 1：按商品统计
            /// 2：按业务员统计
            /// 3：按往来单位统计
            /// </summary>
            public string SortID { get; set; }
            /// <summary>
            /// 1:指销售P1000同时返回单据状态IsBusiness:1以上(含1)的单据，2指采购P1000 2以上(含2)的单据，0待处理单据-1排除待处理单据
            /// </summary>
            public string IsBusiness { get; set; }
            /// <summary>
            /// 送货商品＝1,赠品＝2,订货单＝6，10004为2个类型的数组
            /// </summary>
            public string BillTypeID { get; set; }
            /// <summary>
            /// 指定单据ID编码，返回指定类型单据单据,数组格式['0YIPFSM2CIRKL34M','0YIPFSM2CIRKL34N']
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 返回指定的销售或采购类型，1零售，2直营订货，3车销，4批发，5电子商务，6小程序，7移动商城，8PC网页商城
            /// </summary>
            public string BillType { get; set; }

        }

        /// <summary>
        /// 获取业务单据列表
        /// </summary>
        public class GetBusinessBillListReportRootObject : PubInterModel
        {
            /// <summary>
            /// Parameterless constructor. This class repeats the fields of
            /// GetBusinessBillReportRootObject and adds CountNub, OrderAccountState and PTypeType.
            /// The two classes are separate types with no shared base, so a change to one does not
            /// reach the other.
            /// </summary>
            public GetBusinessBillListReportRootObject()
            {


            }

            /// <summary>
            /// 1:指销售P1000同时返回单据状态IsBusiness:1以上(含1)的单据，2指采购P1000 2以上(含2)的单据，0待处理单据-1排除待处理单据
            /// </summary>
            public string IsBusiness	{ get; set; }
            /// <summary>
            /// 1：按商品统计
            /// 2：按业务员统计
            /// 3：按往来单位统计
            /// </summary>
            public string SortID { get; set; }
            /// <summary>
            /// 返回制定的销售或采购类型，1，零售，2直营订货，3车销，4批发，5电子商务，6小程序，7移动商城，8PRC网页商城
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 送货商品＝1,赠品＝2,订货单＝6，10004为2个类型的数组
            /// </summary>
            public string BillTypeID { get; set; }
            /// <summary>
            /// 指定单据ID编码，返回指定类型单据单据
            /// ,数组格式['0YIPFSM2CIRKL34M','0YIPFSM2CIRKL34N']
            /// </summary>
            public string BillNumberID { get; set; }
            /// <summary>
            /// 返回记录笔数
            /// </summary>
            public string CountNub { get; set; }

            /// <summary>
            /// 付款状态：0未付款，1已付款，2已匹付款，-1全部，-2待处理状态，除了全额付款和部分付款（相对应付款和在线付款）其他的都是待处理状态
            /// </summary>
            public string OrderAccountState { get; set; }
            /// <summary>
            /// =0:单品统计=1：套装统计=2单品统计+套装统计=3单品统计+套装统计=4单品统计中套装组成部分的统计信息=5LB方格部分商品统计信息
            /// 缺省为单品统计
            /// </summary>
            public string PTypeType { get; set; }

        }
        /// <summary>
        /// Request for the body lines of one bill, identified by BillType and BillID together.
        /// </summary>
        public class GetOrderCallBodyListRootObject:PubInterModel
        {
            /// <summary>
            /// Parameterless constructor, with no body.
            /// </summary>
            public GetOrderCallBodyListRootObject()
            {


            }
            /// <summary>
            /// 传人单据类型：
            /// BillType:GOODS送货通知单，SALE零售单
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 传人单据系统ID
            /// </summary>
            public string BillID { get; set; }
        }
        /// <summary>
        /// This does not derive from PubInterModel, so it carries only Success and none of the
        /// shared request fields. The three-s class name is distinct from the property name
        /// Success, which a member may not share with its enclosing type.
        /// </summary>
        public partial class Successs
        {
            /// <summary>
            /// Parameterless constructor, with no body.
            /// </summary>
            public Successs()
            {

            }
            /// <summary>
            /// 1 false  2
            /// </summary>
            public string Success { get; set; }
        }
        /// <summary>
        /// Version and ZTCode are both strings with no default, so they are null when the request
        /// leaves them out.
        /// </summary>
        public partial class UpdateWltDatabaseRootObject:PubInterModel
        {
            /// <summary>
            /// 是否需要增量小时数
            /// </summary>
            public string Version { get; set; }
            /// <summary>
            /// 分行号
            /// </summary>
            public string ZTCode { get; set; }


        }
        /// <summary>
        /// NubCount is a string even though it counts download units.
        /// </summary>
        public class GetPTypeImageRootObject:PubInterModel
        {
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PtypeID_ { get; set; }
            /// <summary>
            /// 传人下载量，每传人1为载入一次1M
            /// </summary>
            public string NubCount { get; set; }
        }
        /// <summary>
        /// PTypeRecIDs is the only integer list among these requests. It is null, not empty, when
        /// the key is missing, so callers iterating it must check for null first. IsBigUnit is an
        /// int, so leaving it out gives 0, which means smallest-package prices.
        /// </summary>
        public partial class GetPTypeImageRootListObject:PubInterModel
        {
            /// <summary>
            /// 列表
            /// </summary>
            public List<int> PTypeRecIDs { get; set; }
            /// <summary>
            /// 客户档案的商品名称价格组类型，参考字段P1000/P1005
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 须指定K编号，表示此仓库已出售数量，最下单包装，以商务参数为准
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 如果指定,优先参考BTypeImg.PriceType, 价格类型，参考Bolb存储字段
            /// </summary>
            public string PriceType { get; set; }
            /// <summary>
            /// 是否需要按最大包装价格返回，
            /// =1 为返回，0或空为按最小包装价格返回
            /// </summary>
            public int IsBigUnit { get; set; }
        }
        /// <summary>
        /// ReqData is a list of ReqDataObject and is null when not sent. XiwamaxTime and
        /// XiwamaxNumber are plain strings, and nothing here parses or validates them.
        /// </summary>
        public class UpdateWltCYDatabaseRootObject:PubInterModel
        {
            /// <summary>
            /// 此数据 库最大时间
            /// </summary>
            public string XiwamaxTime { get; set; }
            /// <summary>
            /// 同时时间的的流水号,2764FEC5DB32AB1
            /// </summary>
            public string  XiwamaxNumber { get; set; }
            /// <summary>
            /// ptype，BType，Vsale及其他表名
            /// </summary>
            public string Table { get; set; }
            /// <summary>
            /// TableMaxTag.LastpTimeStamp=2017-12-14 15:28:36.000,次数让客户端判断实时同步是否完全底层，不需要载入不完整的数据，以免产生错漏
            /// TableMaxTag.LastpNub=344765AAE0D8A757以免产生错漏
            /// </summary>
            public List<ReqDataObject> ReqData { get; set; }
        }
        /// <summary>
        /// TableMaxTag is a string-to-string dictionary, so both the timestamp and the serial tag
        /// are kept as text. Compare them as strings, or parse them explicitly.
        /// </summary>
        public class ReqDataObject
        {
            /// <summary>
            /// 排除的是否队伍比如，312=带路队
            /// </summary>
            public string TableTeam { get; set; }
            /// <summary>
            /// 判断的同步文件是否足够新
            /// </summary>
            public Dictionary<string, string> TableMaxTag { get; set; }
        }
        /// <summary>
        /// The same two fields as UpdateWltDatabaseRootObject, kept as a separate type.
        /// </summary>
        public class GetDBtimeRootObject:PubInterModel
        {
            /// <summary>
            /// 数据版本
            /// </summary>
            public string Version { get; set; }
            /// <summary>
            /// 分行代码
            /// </summary>
            public string ZTCode { get; set; }

        }
        /// <summary>
        /// This has no members of its own; the request consists only of what PubInterModel
        /// provides.
        /// </summary>
        public class GetDBSizeRootObject:PubInterModel
        {

        }
        /// <summary>
        /// The only filter is PtypeID_. Note its lowercase "t", which differs from PTypeID_
        /// elsewhere in this file.
        /// </summary>
        public class GetImagesRootObject:PubInterModel
        {
            /// <summary>
            /// 商品系统ID单品；1000，服务：2000
            /// </summary>
            public string PtypeID_ { get; set; }
        }
        /// <summary>
        /// 上传图片文件
        /// </summary>
        public partial class UploadImageRootObject:PubInterModel
        {
            /// <summary>
            /// 列表
            /// </summary>
            public List<UploadImageBillindexList> UPbillList { get; set; }
            /// <summary>
            /// 单据系统ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 和stoken在一起
            /// </summary>
            public UploadImageBillindex Upbillindex { get; set; }
        }
        /// <summary>
        /// 利润图片细节
        /// </summary>
        public class UploadImageBillindex
        {
            /// <summary>
            /// Parameterless constructor. BTypeRecID is an int here, while most IDs in this file
            /// are strings. A missing value becomes 0, and a non-numeric value cannot be bound to
            /// it.
            /// </summary>
            public UploadImageBillindex()
            {

            }
            /// <summary>
            /// 上次返回-3600-0000000000000004
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 往来单位类型 is the  Relation ID to the Billtype. 91262 is the logon
            /// </summary>
            public int BTypeRecID { get; set; }
            /// <summary>
            /// 往来单位名称
            /// </summary>
            public string BtypeName { get; set; }
            /// <summary>
            /// 日期
            /// </summary>
            public string Billdate { get; set; }
            /// <summary>
            /// 工作台ID
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 设备代码
            /// </summary>
            public string DeviceID { get; set; }
            /// <summary>
            /// 定位GPS
            /// </summary>
            public string GPS { get; set; }
            /// <summary>
            /// 地址
            /// </summary>
            public string Address { get; set; }
            /// <summary>
            /// 单据抬头
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 删除0，1
            /// </summary>
            public string Deleted { get; set; }
            /// <summary>
            /// 停用标志0，1
            /// </summary>
            public string Isstop { get; set; }

            /// <summary>
            ///  状态 0，1
            /// </summary>
            public string Zt { get; set; }
            /// <summary>
            /// 公司（BTypeImg的+"_"+VisitTeam的）
            /// </summary>
            public string Obligate2 { get; set; }
            /// <summary>
            /// 单据号
            /// </summary>
            public string Obligate1 { get; set; }

            /// <summary>
            /// 对应考勤ID
            /// </summary>
            public string SignByWorkBenchID { get; set; }

        }
        /// <summary>
        /// 利润列表细节
        /// </summary>
        public partial class UploadImageBillindexList
        {
            /// <summary>
            /// Parameterless constructor. Every member is a string, including the Deleted and
            /// Isstop flags. Their documented polarity differs from UploadImageBillindex, so read
            /// each flag against its own class.
            /// </summary>
            public UploadImageBillindexList()
            {

            }
            /// <summary>
            /// 未知 以后上传16位随机字符串
            /// </summary>
            public string Billid { get; set; }
            /// <summary>
            /// 往来单位 类型
            /// </summary>
            public string ImageTypeid { get; set; }
            /// <summary>
            /// 图片
            /// </summary>
            public string ImgIn { get; set; }
            /// <summary>
            /// 上传时间用到
            /// </summary>
            public string Times { get; set; }
            /// <summary>
            /// 空
            /// </summary>
            public string Detailrowid { get; set; }
            /// <summary>
            /// 抬头
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 删除标志0是1否
            /// </summary>
            public string Deleted { get; set; }
            /// <summary>
            /// 停用标志是0，否1
            /// </summary>
            public string Isstop { get; set; }
            /// <summary>
            /// 公司（BTypeImg的+"_"+VisitTeam的）
            /// </summary>
            public string Obligate2 { get; set; }
            /// <summary>
            /// 单据号
            /// </summary>
            public string Obligate1 { get; set; }
        }

        /// <summary>
        /// 获取通知公告
        /// </summary>
        public partial class GetComNoticeRootObject:PubInterModel
        {
            /// <summary>
            /// 获取消息条数
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 公告消息类型
            /// </summary>
            public string MsgType { get; set; }
            /// <summary>
            /// 推送类型 90：重要公告 ，91：日常消息
            /// </summary>
            public string PushType { get; set; }
        }
        /// <summary>
        /// 消息已读
        /// </summary>
        public class NoticeRead:PubInterModel
        {
            /// <summary>
            /// 传人消息ID
            /// </summary>
            public string NoticeID { get; set; }
            /// <summary>
            /// 消息类型
            /// </summary>
            public string PushType { get; set; }

        }

        /// <summary>
        /// 桌面代办信息
        /// </summary>
        public partial class GetDesktopUndoneMessage:PubInterModel
        {
            /// <summary>
            /// 单据类型：0 公告和审批
            /// 1 公告
            /// 2 审批
            /// </summary>
            public string AuditType { get; set; }

        }
        /// <summary>
        /// 客户端桌面待办统一数据结果
        /// </summary>
        public class GetDesktopUndoneMessageResData
        {
            public GetDesktopUndoneMessageResData()
            {

            }
            /// <summary>
            /// 公告总数
            /// </summary>
            public string NoticeBills { get; set; }
            /// <summary>
            /// 审批总数
            /// </summary>
            public string WorkflowAuditBills { get; set; }
            /// <summary>
            /// 返回的审批数据列表
            /// </summary>
            public List<GetDesktopUndoneMessageWorkflowBody> WorkflowBodyList { get; set; }
        }
        /// <summary>
        /// 审批数据列表
        /// </summary>
        public class GetDesktopUndoneMessageWorkflowBody
        {
            public GetDesktopUndoneMessageWorkflowBody()
            {

            }
            /// <summary>
            /// 审批类型id
            /// </summary>
            public string ItemID { get; set; }
            /// <summary>
            /// 此审批类型下待审批数量
            /// </summary>
            public string ItemBills { get; set; }
        }
        /// <summary>
        /// 消息未读数量
        /// </summary>
        public class GetNoticeMessageCount : PubInterModel
        {
            /// <summary>
            /// 推送类型（90：重要公告，91：日常消息）
            /// </summary>
            public string PushType { get; set; }
            /// <summary>
            /// 阅读状态（0：未读，1：已读）
            /// </summary>
            public string ReadStatus { get; set; }


        }

        /// <summary>
        /// 获取商品图片
        /// </summary>
        public class GetPtypeImagesRootObject:PubInterModel
        {
            /// <summary>
            /// 总数 page*CountNub
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string  PTypeID_ { get; set; }


        }
        /// <summary>
        /// 公国唯一的
        /// </summary>
        public partial class ZtUniqueRootObject : PubInterModel
        {
            /// <summary>
            /// 版本
            /// </summary>
            public string Version { get; set; }
        }

        /// <summary>
        /// 查看审核情况
        /// </summary>
        public partial class GetApprovedRootObject : PubInterModel
        {
            /// <summary>
            /// 消息类型
            /// 全部 =All
            /// 年初盘 =RepYearCheck
            /// 其他入库单 =In
            /// 初级其他出库=Out
            /// 报损单= Damage
            ///区域陈列单=CargoChange
            /// </summary>
            public string DataType { get; set; }
            /// <summary>
            /// 中心，采购分店P1005，配送中心P1014
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 审批状态 -1未审批 0 审批
            /// </summary>
            public string AuditState { get; set; }
            /// <summary>
            /// 筛选起始日期格式0000-00-00注释项
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 筛选结束日期 格式0000-00-00
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 注释项 72:年初盘 41 其他入库单 42 初级其他出库 32报损单
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 用户ID
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 往来单位ID
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 仓库ID
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 工作台ID
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 注释项在筛选关键字单号
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            /// 注释项筛选关键字备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 条数
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 为了服务端2层返回，
            /// BillType是App的ID
            /// BillTypeID是数据的单据ID(调用数据需要)
            /// 如果空范围所有
            /// </summary>
            public string BillTypeID { get; set; } 
        }

        /// <summary>
        /// 获取提交审批数量
        /// </summary>
        public partial class GetAuditBillQty : PubInterModel
        {
            /// <summary>
            /// 草稿
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 工作台ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 审核状态=0和2不再返回数量
            /// </summary>
            public string AuditState { get; set; }
        }
        /// <summary>
        /// 提交审批
        /// </summary>
        public partial class GetAnditsRootObject : PubInterModel
        {
            /// <summary>
            /// 审批类型ID：
            /// 年度盘点P1112
            /// 其他入库单P1009
            /// 初级其他入士出库单P1007
            /// 报损单P1008
            /// 区域陈列单P1116
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 购货方ID
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberId { get; set; }
            /// <summary>
            /// 单据注释项：
            /// 年度盘点ForDate
            /// 其他入库抬头和BillCode 
            /// 初级其他入士出库抬头
            /// 报损ClosingDate
            /// 区域陈列DHComment
            /// </summary>
            public string BillIndexType { get; set; }
            /// <summary>
            /// 提交原因
            /// </summary>
            public string AudExplain { get; set; }

        }
        /// <summary>
        /// Review request. It uses NBillID where the submit request uses BillNumberId, so the two
        /// types are not interchangeable even though they share ETypeID_, STypeID_, AudExplain and
        /// BillIndexType.
        /// </summary>
        public class GetReviewRootObject : PubInterModel
        {
            /// <summary>
            /// 审批类型ID：
            /// 年度盘点P1112
            /// 其他入库单P1009
            /// 初级其他入士出库单P1007
            /// 报损单P1008
            /// 区域陈列单P1116
            /// 
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 购货方ID
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string NBillID { get; set; }
            /// <summary>
            /// 通过  1 不通过 0
            /// </summary>
            public string AudStat { get; set; }
            /// <summary>
            /// 审核说明
            /// </summary>
            public string AudExplain { get; set; }
            /// <summary>
            /// 单据注释项：
            /// 年度盘点ForDate
            /// 其他入库抬头和BillCode 
            /// 初级其他入士出库抬头
            /// 报损ClosingDate
            /// 区域陈列DHComment
            /// </summary>
            public string BillIndexType { get; set; }
         

            /// <summary>
            /// 为了核对提示无关参数
            /// </summary>
            public string strReturnBillCode { get; set; }

        }

        /// <summary>
        /// Bill lookup. DataType and BillType are separate strings, so a request may carry one
        /// without the other, and nothing here checks that they agree.
        /// </summary>
        public partial class GetBillDateorPersonRootObject : PubInterModel
        {
            /// <summary>
            /// 单据列表类型：
            /// 年度盘点复核RepYearCheck
            /// 其他入库单查询In
            /// 初级其他出库查询Out
            /// 报损复核Damage
            /// 
            /// PS：本人草稿数据为下列类型+Draft
            /// </summary>
            public string DataType { get; set; }
            /// <summary>
            /// 中心或分店采购判定 P1005
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 工作台ID
            /// </summary>
            public string GraspUserID { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 单据类型ID
            /// 年度盘点72
            /// 其他入库单41
            /// 初级其他出库42
            /// 报损32
            /// 
            /// PS:单据草稿数据 10000+类型ID
            /// </summary>
            public string BillType { get; set; }
        }

        /// <summary>
        /// 考勤信息
        /// </summary>
        public class BaiduSignRootObject : PubInterModel
        {
            /// <summary>
            /// 登録名
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 登錄方式
            /// </summary>
            public string OnLinetype { get; set; }
            /// <summary>
            /// 簽到類型
            /// </summary>
            public string QianType { get; set; }
            /// <summary>
            /// 簽到時間
            /// </summary>
            public string Datetime { get; set; }
            /// <summary>
            /// 業務ID
            /// </summary>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// 狀態
            /// </summary>
            public string State { get; set; }
            /// <summary>
            ///部門ID
            /// </summary>
            public string DepartmentID { get; set; }
            /// <summary>
            /// 部門名稱
            /// </summary>
            public string DepartmentName { get; set; }
            /// <summary>
            /// 經度
            /// </summary>
            public string Longitude { get; set; }
            /// <summary>
            /// 緯度
            /// </summary>
            public string Latitude { get; set; }
            /// <summary>
            /// 地址
            /// </summary>
            public string Address { get; set; }
            /// <summary>
            /// 精度
            /// </summary>
            public string Accuracy { get; set; }
            /// <summary>
            /// 手機IMEI
            /// </summary>
            public string IMEI { get; set; }
            /// <summary>
            /// 手機號碼
            /// </summary>
            public string Phonenub { get; set; }
            /// <summary>
            /// 保留字段Easeye裡是存簽到信息用於寫日誌
            /// </summary>
            public string Obligate { get; set; }
            /// <summary>
            /// 保留字段Easeye裡是存成功原因用於寫日誌
            /// </summary>
            public string Obligate1 { get; set; }
            /// <summary>
            /// 簽到備註 
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 簽到設備ID
            /// </summary>
            public string LodeID { get; set; }
            /// <summary>
            /// 簽到圖片1
            /// </summary>
            public string Image1 { get; set; }
            /// <summary>
            /// 簽到圖片2
            /// </summary>
            public string Image2 { get; set; }
            /// <summary>
            /// 簽到圖片3
            /// </summary>
            public string Image3 { get; set; }

        }

        /// <summary>
        /// 获取考勤
        /// </summary>
        public class GetBaiduSignRootObject : PubInterModel
        {
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
        }

        /// <summary>
        /// 根据考勤类型获取考勤信息
        /// </summary>
        public class GetBaiduSignBySignTypeRootObject:PubInterModel
        {
            /// <summary>
            /// 起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 签到类型 '1上班\',\'2下班\',\'4拜访\',\'new\',\'same'
            /// </summary>
            public string  SignType { get; set; }
            /// <summary>
            /// 员工ID
            /// </summary>
            public string UserID { get; set; }


        }
        /// <summary>
        /// 客户最后考勤
        /// </summary>
        public partial class GetBtypeLastSign:PubInterModel
        {
            /// <summary>
            /// 客户酸恸厅役DID
            /// </summary>
            public int BTypeRecID { get; set; }
            /// <summary>
            /// 签到类型 '1上班\',\'2下班\',\'4拜访\',\'new\',\'same'
            /// </summary>
            public string SignType { get; set; }

        }

        /// <summary>
        /// 查询客商价格在线追踪
        /// </summary>
        public partial class GetPriceTrackOnLineRootObject : PubInterModel
        {
            /// <summary>
            /// 必填：商品ID该商品的价格跟踪记录
            /// </summary>
            public string PTypeID { get; set; } = "";
            /// <summary>
            /// 必填：往来单位ID该往来单位的价格跟踪记录
            /// </summary>
            public string BTypeID { get; set; } = "";
            /// <summary>
            /// 可不填：往来单位系统ID该往来单位的价格跟踪记录
            /// </summary>
            public string BTypeRecID { get; set; } = "";
            /// <summary>
            /// 可不填：商品系统ID该商品的价格跟踪记录
            /// </summary>
            public string PTypeRecID { get; set; } = "";
            /// <summary>
            /// 价格对象ID 指价格，空表示全部,P1000中心零售价格，P1005中心采购价格，P1010区域价格，P1012分店零售价格，K1003分店采购价格
            /// </summary>
            public string STypeID { get; set; } = "";
            /// <summary>
            /// 可不填：价格对象系统ID指价格，空表示全部
            /// </summary>
            public string STypeRecID { get; set; } = "";
            /// <summary>
            /// 返回笔数，缺省＝100，不能超过500，历史表超过3000笔的，T数据JSON处理很慢，
            /// 请返回少于500笔，分批多次判断读取
            /// </summary>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 单据表头根据序列号查询商品批次
        /// </summary>
        public partial class BillHeadGetPTypeBySerialRootObject:PubInterModel
        {
            /// <summary>
            /// WC=出库单 WR=
            /// </summary>
            public string InOutType { get; set; }
            /// <summary>
            /// 仓库编号
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 商品序列号
            /// </summary>
            public string Serial { get; set; }
            /// <summary>
            /// 单据类型
            /// 销售P1000
            /// 采购P1005
            /// </summary>
            public string BillType { get; set; }

        }
        /// <summary>
        /// 以查询序列号在线追踪
        /// </summary>
        public class GetSerialTrackOnLineRootObject : PubInterModel
        {
            /// <summary>
            /// 单据所属类型
            /// 销售出库"P1000"
            /// 采购入库 "P1005"
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 序列号(仓库编号)
            /// </summary>
            public string PTypeSerial { get; set; }
        }
        /// <summary>
        /// 序列号库存查询接口
        /// </summary>
        public partial class GetSerialStockRootObject : PubInterModel
        {
            /// <summary>
            /// 单据类型ID要求：指定＝销售 P1000 ，采购＝P1005。
            /// 示例：P1000
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 仓库ID： NULL或''表示查询全部仓库，有值则查询指定仓库。
            /// NULL或''表示查询全部仓库，有值则查询指定仓库。
            /// </summary>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// 商品ID：序列号商品ID结构：PT3基础参数第5位 C N 表示 非序列号商品
            /// 序列号 PTypeSerial
            /// PTypeID
            /// </summary>
            public string PTypeID_ { get; set; }
        }
        /// <summary>
        /// 指定单据查询报表
        /// </summary>
        public class GetSerialBillRootObject : PubInterModel
        {
            /// <summary>
            /// 单据所属类型
            /// P1000销售
            /// P1005采购
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 业务类型 是否业务标志：
            /// 0待处理单据；
            /// 1按正常流程流转的单据；
            /// 大于等于5的为异常单据
            /// </summary>
            public string IsBusiness { get; set; }
            /// <summary>
            /// 必要：销售：1零售，3车销
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 台头ID
            /// </summary>
            public string BillNumberId { get; set; }
            /// <summary>
            /// 产品ID
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 二次配送排序序号
            /// </summary>
            public string DlyOrder { get; set; }



        }
        /// <summary>
        /// app 发公告
        /// </summary>
        public class AppSendNoticeRootObject:PubInterModel
        {
            /// <summary>
            /// 公告标题
            /// </summary>
            public string NoticeTitle { get; set; }
            /// <summary>
            /// 公告内容
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            /// 发送时间
            /// </summary>
            public string Time { get; set; }
            /// <summary>
            /// 发送人登录账号
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 接收人工作台ID（逗号分隔）
            /// </summary>
            public string ReciveID { get; set; }
            /// <summary>
            /// 发送人姓名
            /// </summary>
            public string EmplyeeName { get; set; }
            /// <summary>
            /// 接收人姓名，多个用逗号分隔
            /// </summary>
            public string ReciveName { get; set; }
            



        }
        /// <summary>
        /// 查询会员卡列表
        /// </summary>
        public partial class GetVipCardRootObject : PubInterModel
        {
            /// <summary>
            /// 会员卡编码
            /// </summary>
            public string VipCardCode { get; set; }
            /// <summary>
            /// 会员持卡人名称
            /// </summary>
            public string VipCardName { get; set; }
            /// <summary>
            /// 持卡人电话
            /// </summary>
            public string VipCardPhone { get; set; }
            /// <summary>
            /// 卡激活起始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 卡激活截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 绑定店铺
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 卡别
            /// </summary>
            public string CardType { get; set; }
            /// <summary>
            /// 卡状态
            /// </summary>
            public string CardZT { get; set; }
            /// <summary>
            /// 要返回的记录笔数
            /// </summary>
            public string CountNub { get; set; }


        }
        /// <summary>
        /// 获取商品单据库存
        /// </summary>
        public partial class GetGoodsNumberRootObject : PubInterModel
        {
            /// <summary>
            /// 仓库:ID编码，为空：返回全部
            /// </summary>
            public string KTypeID { get; set; }
            /// <summary>
            /// 商品:ID编码，为空：返回全部
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 返回指定仓位
            /// </summary>
            public string CargoID { get; set; }
            /// <summary>
            /// 返回制定批次库存，不传人则返回所有批次信息，有返比如，返回制定批次库存 0SWT2AX856HQK4KE
            /// </summary>
            public string KWTypeID { get; set; }
            /// <summary>
            /// 
            /// 批号
            /// </summary>
            public string GoodsNumber { get; set; }
            /// <summary>
            /// 
            /// 生成日期
            /// </summary>
            public string ProduceDate { get; set; }
            /// <summary>
            /// 
            /// 有效期
            /// </summary>
            public string ValidDate { get; set; }
        }
        /// <summary>
        /// 查询批次追踪
        /// </summary>
        public partial class GetGoodsNumberTrackRootObject : PubInterModel
        {
            /// <summary>
            /// 返回制定指定仓库，ID编码
            /// </summary>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// 返回制定的商品，ID编码
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 返回指定仓位
            /// </summary>
            public string JobNumber { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 返回指定的业务类型
            /// </summary>
            public string EndDate { get; set; }
        }

        /// <summary>
        /// 新增往来单位
        /// </summary>
        public partial class AddNewBtypeRootObject : PubInterModel
        {
            /// <summary>
            /// 单据ID(必要,24RSK2KQ3V5NJ22Z)
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 父级ID(必要,父级往来单位ID(顶级为4))
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 往来单位编号(必要,MH201903290005)
            /// </summary>
            public string BTypeCode { get; set; }
            /// <summary>
            /// 往来单位名称(必要)
            /// </summary>
            public string BTypeName { get; set; }
            /// <summary>
            /// 往来单位级别(必要,职位排序字段+往来单位日销额12,D表示往来单位等级6)
            /// </summary>
            public string ClassID { get; set; }
            /// <summary>
            /// 往来单位类型(必要,职位3,往来单位类型2)
            /// </summary>
            public string LevelID { get; set; }
            /// <summary>
            /// 往来单位日销额
            /// </summary>
            public string AreaID { get; set; }
            /// <summary>
            /// 工作台ID(必要,工作台ID2000)
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 往来单位路线(必要,DG001,已存在的路线编号)
            /// </summary>
            public string LineID { get; set; }
            /// <summary>
            /// 往来单位路线（必要，已存在的路线名称）
            /// </summary>
            public string LineName { get; set; }
            /// <summary>
            /// 总部专用，关联分店,当往来单位类型是连锁总部的时候可填关联的分店ID(分店往来单位ID)
            /// </summary>
            public string GatherBTypeID { get; set; }
            /// <summary>
            /// 价格类型(必要,配送价格)
            /// </summary>
            public string PriceType { get; set; }
            /// <summary>
            /// 到访时间(必要,星期一，星期二)
            /// </summary>
            public string VisitDay { get; set; }
            /// <summary>
            /// 往来单位地址(必要)
            /// </summary>
            public string Address { get; set; }
            /// <summary>
            /// 经度(必要,110.82)
            /// </summary>
            public string Longitude { get; set; }
            /// <summary>
            /// 纬度(必要,21.73)
            /// </summary>
            public string Latitude { get; set; }
            /// <summary>
            /// 负责人(必要,张三)
            /// </summary>
            public string Person { get; set; }
            /// <summary>
            /// 手机(必要)
            /// </summary>
            public string Mobile { get; set; }
            /// <summary>
            /// 固定电话(必要)
            /// </summary>
            public string Tel { get; set; }
            /// <summary>
            /// 备注(123)
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 信用额度(必要,1000)
            /// </summary>
            public string ARCredit { get; set; }
            /// <summary>
            /// 银行名称(必要,中国工商银行)
            /// </summary>
            public string BankName { get; set; }
            /// <summary>
            /// This image list has no summary. It is null when omitted, and each entry pairs an
            /// ImageTypeID with Image text.
            /// </summary>
            public List<AddNewBtypeRootImageObject> ImageList { get; set; }
            /// <summary>
            /// 登录用户ID(必要,3I6MJYDF1H4CEV26)
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 超市对于1000(必要,超市P1000)
            /// </summary>
            public string STypeID { get; set; }
        }

        /// <summary>
        /// 往来单位新增图片对象
        /// </summary>
        public partial class AddNewBtypeRootImageObject
        {
            /// <summary>
            /// Parameterless constructor. Both members are strings, so image content travels as
            /// text.
            /// </summary>
            public AddNewBtypeRootImageObject()
            {

            }
            /// <summary>
            /// 往来单位图片类型
            /// </summary>
            public string ImageTypeID { get; set; }
            /// <summary>
            /// 往来单位图片
            /// </summary>
            public string Image { get; set; }
        }

        /// <summary>
        /// 往来单位修改对象
        /// </summary>
        public class UpdateBTypeRootObject : PubInterModel
        {
            /// <summary>
            /// 登录用户ID(必要,3I6MJYDF1H4CEV26)
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 单据ID(必要,24RSK2KQ3V5NJ22Z)
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 往来单位ID(必要,MH201903290001 为了按新增人修改条件所以在表依然获取,MH201903290001)
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 往来单位系统ID
            /// </summary>
            public int BTypeRecID { get; set; }
            /// <summary>
            /// 往来单位名称
            /// </summary>
            public string BTypeName { get; set; }
            /// <summary>
            /// 修改前往来单位名称
            /// </summary>
            public string OldBTypeName { get; set; }
            /// <summary>
            /// 往来单位级别
            /// </summary>
            public string ClassID { get; set; }
            /// <summary>
            /// 往来单位类型
            /// </summary>
            public string LevelID { get; set; }
            /// <summary>
            /// 往来单位日销额
            /// </summary>
            public string AreaID { get; set; }
            /// <summary>
            /// 工作台ID
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 往来单位路线
            /// </summary>
            public string LineID { get; set; }
            /// <summary>
            /// 往来单位路线
            /// </summary>
            public string LineName { get; set; }
            /// <summary>
            /// 价格类型
            /// </summary>
            public string PriceType { get; set; }
            /// <summary>
            /// 到访时间
            /// </summary>
            public string VisitDay { get; set; }
            /// <summary>
            /// 往来单位地址
            /// </summary>
            public string Address { get; set; }
            /// <summary>
            /// 修改后往来单位地址
            /// </summary>
            public string NewAddress { get; set; }
            /// <summary>
            /// 经度
            /// </summary>
            public string Longitude { get; set; }
            /// <summary>
            /// 纬度
            /// </summary>
            public string Latitude { get; set; }
            /// <summary>
            /// 负责人
            /// </summary>
            public string Person { get; set; }
            /// <summary>
            /// 总部专用，关联分店,当往来单位类型是连锁总部的时候可填关联的分店ID(分店往来单位ID)
            /// </summary>
            public string GatherBTypeID { get; set; }
            /// <summary>
            /// 手机
            /// </summary>
            public string Mobile { get; set; }
            /// <summary>
            /// 固定电话
            /// </summary>
            public string Tel { get; set; }
            /// <summary>
            /// 信用额度修改原因
            /// </summary>
            public string UpdateReason { get; set; }
            /// <summary>
            /// 信用额度
            /// </summary>
            public string ARCredit { get; set; }
            /// <summary>
            /// 银行名称
            /// </summary>
            public string BankName { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 超市对于1000
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// This uses the same image element type as AddNewBtypeRootObject, so images for a new
            /// record and for an update share one shape.
            /// </summary>
            public List<AddNewBtypeRootImageObject> ImageList { get; set; }

        }
        /// <summary>
        /// 查询已新增的往来单位手机号是否存在
        /// </summary>
        public partial class GetCheckPhoneBTypeObject : PubInterModel
        {
            /// <summary>
            /// 联系人电话
            /// </summary>
            public string PhoneNumber { get; set; }
        }

        public class UpdateNewBtypeRootObject : PubInterModel
        {
            /// <summary>
            /// 往来单位会员码(newbusiness-f1d5b46056a34Rnb)
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 用户编码
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 用户姓名
            /// </summary>
            public string FullName { get; set; }
            /// <summary>
            /// 手机号码(发可支持微信卡包信息）
            /// </summary>
            public string TelAndAddress { get; set; }
            /// <summary>
            /// 联系人1(热卖张三)
            /// </summary>
            public string LinkMan1 { get; set; }
            /// <summary>
            /// 联系电话1
            /// </summary>
            public string LinkMobile1 { get; set; }
            /// <summary>
            /// 联系固定电话1
            /// </summary>
            public string LinkTel1 { get; set; }
            /// <summary>
            /// 备注(啥事)
            /// </summary>
            public string LinkComment1 { get; set; }
        }
        /// <summary>
        /// 使用BTypeID查询往来单位对应的往来单位图片信息
        /// </summary>
        public partial class LookBtypeImageRootObject:PubInterModel
        {
            /// <summary>
            /// 往来单位ID(网络IDMH2019031311)
            /// </summary>
            public string BTypeID { get; set; }
        }

        /// <summary>
        /// 我的计划
        /// </summary>
        public partial class AddPlanRootObject : PubInterModel
        {
            /// <summary>
            /// app帐号
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 部门ID210
            /// </summary>
            public string DepartmentID { get; set; }
            /// <summary>
            /// 部门名称：销售二部
            /// </summary>
            public string DepartmentName { get; set; }
            /// <summary>
            /// 主题：主题2018 05 03 16:10:51
            /// </summary>
            public string Theme { get; set; }
            /// <summary>
            /// 时间：2018 05 03 16:10:51
            /// </summary>
            public string Time { get; set; }
            /// <summary>
            /// 内容：内容2018 05 03 16:10:51
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            ///客户ID例：123456
            /// </summary>
            public string CustomerID { get; set; }
            /// <summary>
            /// 客户名称
            /// </summary>
            public string CustomerName { get; set; }
            /// <summary>
            /// 预留字段1
            /// </summary>
            public string obligate { get; set; }
            /// <summary>
            /// 预留字段2
            /// </summary>
            public string obligate1 { get; set; }
            /// <summary>
            /// 对应考勤ID
            /// </summary>
            public string SignByWorkBenchID { get; set; }
            /// <summary>
            /// 当阶段状态为确认或者否决时调用，为单据ID
            /// </summary>
            public string BillID { get; set; }

        }
        /// <summary>
        /// 添加计划日报
        /// </summary>
        public partial class AddDailyRootObject : PubInterModel
        {

            /// <summary>
            /// App帐号String
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 部门ID210
            /// </summary>
            public string DepartmentID { get; set; }
            /// <summary>
            /// 部门名称：销售二部
            /// </summary>
            public string DepartmentName { get; set; }
            /// <summary>
            /// 主题：主题2018 05 03 16:10:51
            /// </summary>
            public string Theme { get; set; }
            /// <summary>
            /// 时间：2018 05 03 16:10:51
            /// </summary>
            public string Time { get; set; }
            /// <summary>
            /// 计划时间：2018 05 05 16:10:51
            /// </summary>
            public string PlanTime { get; set; }
            /// <summary>
            /// 内容：内容2018 05 03 16:10:51
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            ///客户ID例：123456
            /// </summary>
            public string CustomerID { get; set; }
            /// <summary>
            /// 客户名称
            /// </summary>
            public string CustomerName { get; set; }
            /// <summary>
            /// 预留字段1
            /// </summary>
            public string obligate { get; set; }
            /// <summary>
            /// 预留字段2
            /// </summary>
            public string obligate1 { get; set; }


        }
        /// <summary>
        /// 获取计划日报
        /// </summary>
        public partial class GetPlanRootObject:PubInterModel
        {
            /// <summary>
            /// 开始日期（格式：2018-05-05）
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期（格式：2018-05-05）
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 客户ID例：123456
            /// </summary>
            public string CustomerID { get; set; }

        }
        /// <summary>
        /// 统一获取零售汇总，利润，零售订货，零售订单
        /// </summary>
        public partial class TodayDataaRootObject : PubInterModel
        {
            /// <summary>
            /// 零售P1000 订货P1200
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 仓库ID
            /// </summary>
            public string KTypeID_ { get; set; }

        }

        /// <summary>
        /// 签到
        /// </summary>
        public class AttendanceRootObject : PubInterModel
        {
            /// <summary>
            /// App帐号
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 部门ID：210
            /// </summary>
            public string DepartmentID { get; set; }
            /// <summary>
            /// 部门名称：销售二部
            /// </summary>
            public string DepartmentName { get; set; }
            /// <summary>
            /// 签到状态：1,上班 ; 2,下班 ; 3,外出 ;4,拜访
            /// </summary>
            public string SignType { get; set; }
            /// <summary>
            /// 照片
            /// </summary>
            public string BitMap { get; set; }
            /// <summary>
            /// 经度：000
            /// </summary>
            public string Longitude { get; set; }
            /// <summary>
            /// 纬度：000
            /// </summary>
            public string Latitude { get; set; }
            /// <summary>
            /// 地址
            /// </summary>
            public string Address { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }

        }

        /// <summary>
        /// 登录
        /// </summary>
        public partial class LoginRootObject:PubInterModel
        {
            /// <summary>
            /// Parameterless constructor. Beyond the inherited members, the only field is PassWord.
            /// </summary>
            public LoginRootObject()
            {


            }
            /// <summary>
            /// Md5简单加密后的密码
            /// </summary>
            public string PassWord { get; set; }
        }
        /// <summary>
        /// 费用统计
        /// </summary>
        public partial class GetCostReportRootObject : PubInterModel
        {
            /// <summary>
            /// 单据所属类型 P1000销售   P1005采购
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 工作台ID
            /// </summary>
            public string ETypeID_ { get; set; }
            /// <summary>
            /// 费用类型
            /// </summary>
            public string ATypeID_ { get; set; }
            /// <summary>
            /// 开始日期
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 结束日期
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 是否返回小于或等于0的数据
            /// </summary>
            public int NotZero { get; set; }
            /// <summary>
            /// 是否包含草稿1：包含 0或其他：不含草稿
            /// </summary>
            public int HasDraft { get; set; }
            /// <summary>
            /// 期，比如=M表示月，Y=年
            /// </summary>
            public string Period { get; set; }
            /// <summary>
            /// 记录数
            /// </summary>
            public string CountNub { get; set; }
        }
        /// <summary>
        /// 鸽通
        /// </summary>
        public partial class PigeonRootObject : PubInterModel
        {
            /// <summary>
            /// Imie码
            /// </summary>
            public string Imie { get; set; }
            /// <summary>
            ///  accessid
            /// </summary>
            public string AccessId { get; set; }
            /// <summary>
            /// secret.key
            /// </summary>
            public string SecretKey { get; set; }
            /// <summary>
            /// devicetoken
            /// </summary>
            public string DeviceToken { get; set; }
            /// <summary>
            /// 微信 = WeiXin APP = APP
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 成功或失败
            /// </summary>
            public string Tag { get; set; }

        }
        /// <summary>
        /// 新增商品
        /// </summary>
        public class InsertP : PubInterModel
        {
            /// <summary>
            /// 登录ID
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 商品ID，比如=＇＇表示新增商品，如果传人商品系统ID表示修改商品
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 传人单据系统ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 类别ID
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 品牌ID
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string FullName { get; set; }
            /// <summary>
            /// 商品缩写，用于首字母搜索
            /// </summary>
            public string NamePy { get; set; }
            /// <summary>
            /// 规格
            /// </summary>
            public string Standard { get; set; }
            /// <summary>
            /// 型号
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 产地
            /// </summary>
            public string Area { get; set; }
            /// <summary>
            /// 商品品牌类型关联的是往来单位表里的ID(GLJGR4IDTJLOSCEW所有商品的品牌类型都是相当于往来单位的，而往来单位表里ID=GLJGR4IDTJLOSCEW就是这个品牌的类型)
            /// </summary>
            public string BrandTypeID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 商品零售价(大包装零售价)
            /// </summary>
            public string RetailPrice { get; set; }
            /// <summary>
            /// 商品采购价1(大包装采购价)
            /// </summary>
            public string BuyPrice1 { get; set; }
            /// <summary>
            /// 商品采购价2(小包装采购价)
            /// </summary>
            public string BuyPrice2 { get; set; }
            /// <summary>
            /// 商品采购价3(散装采购价)
            /// </summary>
            public string BuyPrice3 { get; set; }
            /// <summary>
            /// 商品非大包装1采购价格(计量商品)
            /// </summary>
            public string BuyPrice4 { get; set; }
            /// <summary>
            /// 商品非大包装2采购价格(计量商品)
            /// </summary>
            public string BuyPrice5 { get; set; }
            /// <summary>
            /// 价格系统类型(下列价格中对应类型价格不可空传)
            /// 范例：商品大中小包装采购，需要传入120,121,122类型价格并不能重复
            /// 123,124计量商品采购价类型
            /// 
            /// 大包装采购价
            /// 小包装采购价
            /// 散装采购价
            /// 非大包装1采购价格(计量商品)
            /// 非大包装2采购价格(计量商品)
            ///商品产地价格(本地)
            ///商品省内价格
            ///商品总部价格
            ///商品零售价格
            ///商品批发价格
            ///商品代理价格
            ///商品特价
            ///商品会员价格
            ///商品计量单位1销售价(计量商品)
            ///商品计量单位2销售价(计量商品)
            /// </summary>
            public string SalePrice1 { get; set; }
            /// <summary>
            /// 商品大包装采购价(小包装) 散装采购价            123为散装和小包装商品的类型
            /// </summary>
            public string SalePrice2 { get; set; }
            /// <summary>
            /// 商品小包装采购价
            /// </summary>
            public string SalePrice3 { get; set; }
            /// <summary>
            /// 商品散装采购价
            /// </summary>
            public string SalePrice4 { get; set; }
            /// <summary>
            /// 商品非大包装1采购价格(计量商品)
            /// </summary>
            public string SalePrice5 { get; set; }
            /// <summary>
            /// 商品非大包装2采购价格(计量商品)
            /// </summary>
            public string SalePrice6 { get; set; }
            /// <summary>
            /// 商品产地价格(本地)
            /// </summary>
            public string SalePrice7 { get; set; }
            /// <summary>
            /// 商品省内价格
            /// </summary>
            public string SalePrice8 { get; set; }
            /// <summary>
            /// 商品总部价格
            /// </summary>
            public string SalePrice9 { get; set; }
            /// <summary>
            /// 商品零售价格
            /// </summary>
            public string SalePrice10 { get; set; }
            /// <summary>
            /// 大件
            /// </summary>
            public string UnitName1 { get; set; }
            /// <summary>
            /// 中件
            /// </summary>
            public string UnitName2 { get; set; }
            /// <summary>
            /// 小件
            /// </summary>
            public string UnitName3 { get; set; }
            /// <summary>
            /// 商品中包装单位名称所含的最小单位数量
            /// </summary>
            public string UnitRate2 { get; set; }
            /// <summary>
            /// 商品小包装单位名称所含的最小单位数量,如果=0，表示中包装=1的最小包装单位
            /// </summary>
            public string UnitRate3 { get; set; }
            /// <summary>
            /// 商品添加图片列表，可新增文件夹上传图片以及图片类型
            /// </summary>
            public List<InsertImageList> ImageList { get; set; }
            /// <summary>
            /// 商品添加条码
            /// </summary>
            public List<UnitList> UnitList { get; set; }
            /// <summary>
            /// 全国最高零售价
            /// </summary>
            public string TopSalePrice { get; set; }
            /// <summary>
            /// 全国最低零售价
            /// </summary>
            public string LowSalePrice { get; set; }
            /// <summary>
            /// 全国最高收购价
            /// </summary>
            public string TopBuyPrice { get; set; }

        }
        public partial class UpdateP:PubInterModel
        {
            /// <summary>
            /// 登录ID
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 商品ID，比如=＇＇表示新增商品，如果传人商品系统ID表示修改商品
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 传人单据系统ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 类别ID
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 品牌ID
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string FullName { get; set; }
            /// <summary>
            /// 商品缩写，用于首字母搜索
            /// </summary>
            public string NamePy { get; set; }
            /// <summary>
            /// 规格
            /// </summary>
            public string Standard { get; set; }
            /// <summary>
            /// 型号
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 产地
            /// </summary>
            public string Area { get; set; }
            /// <summary>
            /// 商品品牌类型关联的是往来单位表里的ID(GLJGR4IDTJLOSCEW所有商品的品牌类型都是相当于往来单位的，而往来单位表里ID=GLJGR4IDTJLOSCEW就是这个品牌的类型)
            /// </summary>
            public string BrandTypeID { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 商品零售价(大包装零售价)
            /// </summary>
            public string RetailPrice { get; set; }
            /// <summary>
            /// 商品采购价1(大包装采购价)
            /// </summary>
            public string BuyPrice1 { get; set; }
            /// <summary>
            /// 商品采购价2(小包装采购价)
            /// </summary>
            public string BuyPrice2 { get; set; }
            /// <summary>
            /// 商品采购价3(散装采购价)
            /// </summary>
            public string BuyPrice3 { get; set; }
            /// <summary>
            /// 商品非大包装1采购价格(计量商品)
            /// </summary>
            public string BuyPrice4 { get; set; }
            /// <summary>
            /// 商品非大包装2采购价格(计量商品)
            /// </summary>
            public string BuyPrice5 { get; set; }
            /// <summary>
            /// 价格系统类型(下列价格中对应类型价格可不传，传入则修改对应的类型价格，未传入的价格不会清空不做更改)
            /// 范例：商品大中小包装采购，需要传入120,121,122类型价格并不能重复
            /// 123,124计量商品采购价类型  大包装采购价小包装采购价散装采购价非大包装1采购价格(计量商品)非大包装2采购价格(计量商品)商品产地价格(本地)商品省内价格商品总部价格商品零售价格商品批发价格商品代理价格商品特价商品会员价格商品计量单位1销售价(计量商品)商品计量单位2销售价(计量商品)
            /// </summary>
            public string SalePrice1 { get; set; }
            /// <summary>
            /// 商品大包装采购价(小包装) 散装采购价            123为散装和小包装商品的类型
            /// </summary>
            public string SalePrice2 { get; set; }
            /// <summary>
            /// 商品小包装采购价
            /// </summary>
            public string SalePrice3 { get; set; }
            /// <summary>
            /// 商品散装采购价
            /// </summary>
            public string SalePrice4 { get; set; }
            /// <summary>
            /// 商品非大包装1采购价格(计量商品)
            /// </summary>
            public string SalePrice5 { get; set; }
            /// <summary>
            /// 商品非大包装2采购价格(计量商品)
            /// </summary>
            public string SalePrice6 { get; set; }
            /// <summary>
            /// 商品产地价格(本地)
            /// </summary>
            public string SalePrice7 { get; set; }
            /// <summary>
            /// 商品省内价格
            /// </summary>
            public string SalePrice8 { get; set; }
            /// <summary>
            /// 商品总部价格
            /// </summary>
            public string SalePrice9 { get; set; }
            /// <summary>
            /// 商品零售价格
            /// </summary>
            public string SalePrice10 { get; set; }
            /// <summary>
            /// 大件
            /// </summary>
            public string UnitName1 { get; set; }
            /// <summary>
            /// 中件
            /// </summary>
            public string UnitName2 { get; set; }
            /// <summary>
            /// 小件
            /// </summary>
            public string UnitName3 { get; set; }
            /// <summary>
            /// 商品中包装单位名称所含的最小单位数量，如果=0，表示大包装=1的最小包装单位
            /// </summary>
            public string UnitRate2 { get; set; }
            /// <summary>
            /// 商品小包装单位名称所含的最小单位数量
            /// </summary>
            public string UnitRate3 { get; set; }
            /// <summary>
            /// 商品添加图片列表，可新增文件夹上传图片以及图片类型
            /// </summary>
            public List<InsertImageList> ImageList { get; set; }
            /// <summary>
            /// 修改条码
            /// </summary>
            public List<UnitList> UnitList { get; set; }
        }
    }
}
