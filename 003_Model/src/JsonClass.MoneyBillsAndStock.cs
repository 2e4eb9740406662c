/*
 * Defines plain data-carrier classes nested in the partial JsonClass container, which callers fill
 * with filter values, identifiers and payloads before handing them on. Each class has only
 * auto-properties and an empty parameterless constructor, so every field starts at its type
 * default: null for strings and lists, 0 for int, false for bool and DateTime.MinValue for
 * DateTime. Most classes derive from PubInterModel, and the money-bill requests go through the
 * intermediate MoneyBillBaseClass. A few plain classes serve as list elements or results nested
 * inside others. Dates are strings everywhere except GetBillCodeModel, so nothing here parses
 * dates or checks their ranges.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// 客户端、接口  数据交互  类
    /// 
    /// </summary>
    public partial class JsonClass
    {
        public partial class BTypeBrandYSTotal : PubInterModel
        {
            /// <summary>
            /// Declares only BTypeID_ beyond whatever PubInterModel supplies. An unset value stays
            /// null.
            /// </summary>
            public string BTypeID_ { get; set; }
        }
        public partial class BTypeBrandYSArApSumTotal : PubInterModel
        {
            /// <summary>
            /// The empty constructor leaves every property null. NotZero here is a string, unlike
            /// the int NotZero of the procurement classes below, so it holds text and its unset
            /// state is null rather than 0.
            /// </summary>
            public BTypeBrandYSArApSumTotal()
            {
                
            }
            public string STypeID_ { get; set; }
            public string CountNub { get; set; }
            public string BTypeID_ { get; set; }
            public string BrandTypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string NotZero { get; set; }
        }
        public partial class BTypeBrandYSArApTotalDetail : PubInterModel
        {
            /// <summary>
            /// Same filter set as BTypeBrandYSArApSumTotal minus NotZero, so a detail request built
            /// from this class cannot carry that flag.
            /// </summary>
            public BTypeBrandYSArApTotalDetail()
            {
                
            }
            public string STypeID_ { get; set; }
            public string CountNub { get; set; }
            public string BTypeID_ { get; set; }
            public string BrandTypeID { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
        }
        public partial class GetProcurementGoodsStatObject:PubInterModel
        {
            /// <summary>
            /// Procurement goods statistics filters, all strings except NotZero. The start-date
            /// property is spelled with a lower-case beginDate beside an upper-case EndDate. No
            /// attribute renames it, so any name-based mapping sees it exactly as spelled.
            /// </summary>
            public GetProcurementGoodsStatObject()
            {
                
            }
            public string beginDate { get; set; }
            public string EndDate { get; set; }
            public string PTypeID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string ETypeID_ { get; set; }
            public string KTypeID_ { get; set; }
            public string DTypeID_ { get; set; }
            public string STypeID_ { get; set; }
            public string CountNub { get;set; }
            /// <summary>
            /// NotZero is an int, so a request that never sets it carries 0 rather than null.
            /// </summary>
            public int NotZero { get;set; }
            /// <summary>
            /// Condition is the only free-text filter in this class. The supplier variant below
            /// declares no such field.
            /// </summary>
            public string Condition { get; set; }
        }
        public partial class GetProcurementSupplierStatObject : PubInterModel
        {
            /// <summary>
            /// Field set matches GetProcurementGoodsStatObject, including the lower-case beginDate,
            /// except that Condition is absent.
            /// </summary>
            public GetProcurementSupplierStatObject()
            {
                
            }
            public string beginDate { get; set; }
            public string EndDate { get; set; }
            public string PTypeID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string ETypeID_ { get; set; }
            public string KTypeID_ { get; set; }
            public string DTypeID_ { get; set; }
            public string STypeID_ { get; set; }
            public string CountNub { get; set; }
            public int NotZero { get; set; }
        }
        public partial class GetProcurementDetailObject:PubInterModel
        {
            public GetProcurementDetailObject()
            {
                
            }
            /// <summary>
            /// Detail request that adds SortID and spells BeginDate with an upper-case B, unlike
            /// the two statistics classes above. Code that copies values between these classes has
            /// to map beginDate to BeginDate by hand.
            /// </summary>
            public string SortID { get; set; }
            public string STypeID_ { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string KTypeID_ { get; set; }
            public string PTypeID_ { get; set; }
            public string ETypeID_ { get; set; }
            public string DTypeID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string CountNub { get; set; }
            /// <summary>
            /// NotZero is an int here as well and defaults to 0 when not assigned.
            /// </summary>
            public int NotZero { get; set; }
            public string Condition { get; set; }
        }
        public partial class GetPhotoListObject : PubInterModel
        {
            /// <summary>
            /// BTypeRecID is an int, so an unset value reads as 0, while the other filters are
            /// strings and read as null when unset. CountNub and SortType are free strings with no
            /// range or value check.
            /// </summary>
            public GetPhotoListObject()
            {
                
            }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string UserID { get; set; }
            public int BTypeRecID { get; set; }
            public string ImageTypeID { get; set; }
            public string CountNub { get; set; }
            public string SortType { get; set; }
             
        }
        public partial class GetSignTotalDataObject : PubInterModel
        {
            /// <summary>
            /// Carries only a date range and UserID as strings. Nothing here checks their format or
            /// requires BeginDate to come before EndDate.
            /// </summary>
            public GetSignTotalDataObject()
            {
                
            }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string UserID { get; set; }
        }
        /// <summary>
        /// 获取用户权限
        /// </summary>
        public partial class UserLimits : PubInterModel
        {
            /// <summary>
            /// Limits is a single string. Nothing in this class restricts it to the numeric levels
            /// listed below or splits it into several levels.
            /// </summary>
            public UserLimits()
            {
                
            }
            ///限制级别：0->仓库；1->业务；2->客户；3->供应商；4->经手人；5->职员；6->往来账户；7->费用项目；8->
            ///商品类别(品牌编号)；9->商品；10->员工岗位权限
            ///11->商品品牌；12->图片;13->微信公众号;
            public string Limits { get; set; }
        }
        /// <summary>
        /// 业务资料统一获取数据类
        /// </summary>
        public partial class PBSGetObject : PubInterModel
        {
            /// <summary>
            /// Every field is a string, including TypeId and SearchType, whose documented values
            /// are numeric codes. Any of them may be null when unset, and this class performs no
            /// conversion or check.
            /// </summary>
            public PBSGetObject()
            { }
            public string TypeId { get; set; }     //获取哪种数据类别： 4 ，5 ，6，7，8，20，23
            public string Parid { get; set; }
            public string CountNub { get; set; }
            public string UserCode { get; set; }     // 登录账户
            public string SearchType { get; set; }  //查询类型：0 ，根据类别统计。 1 根据当前标识统计
            public string SearchValue { get; set; } //查询内容
            public string IsOnleBtype { get; set; }//是否过滤供应商
        }
        /// <summary>
        /// 单据提交类,已经开关账的查询类
        /// </summary>
        public partial class GetBillTypeObject : PubInterModel
        {
            /// <summary>
            /// Type and Typename are independent strings. Nothing here ties a Typename to a
            /// particular Type value or rejects an unknown code.
            /// </summary>
            public GetBillTypeObject()
            { }
            public string Billtype { get; set; }       //单据类型
            public string Type { get; set; }// 查询类型重载使用 9-> 微信绑定  10-> 获取当前公司的业务员业务权限  11->查询车辆权限 12-> 对账账户  50 -> 查询车辆列表
            public string Typename { get; set; } //车辆名称
        }
        /// <summary>
        /// 微信绑定公众号扫描QR码类
        /// </summary>
        public partial class Belrator_UserObject : PubInterModel
        {
            /// <summary>
            /// Carries only WechatID, which stays null if the caller does not set it.
            /// </summary>
            public Belrator_UserObject()
            { }
            public string WechatID { get; set; }
        }

        /// <summary>
        /// 经营状况类
        /// </summary>
        public partial class ReportDaySumObject : PubInterModel
        {
            /// <summary>
            /// Date range as two strings, with no parsing or ordering check in this class.
            /// </summary>
            public ReportDaySumObject()
            { }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
        }
        /// <summary>
        /// Not declared partial. UserLimitType is a string even though its documented values are
        /// the numbers 0 to 7, so the code travels as text.
        /// </summary>
        public class GetReportPowerObject : PubInterModel
        {
            public GetReportPowerObject()
            { }
            public string YZM { get; set; }       //输入处理 说明  TDXW
            public string UserLimitType { get; set; }//  0->批发销售；1->批发采购；2->零售销售；
                                                      //                3->零售收款；4->配送销售；5->配送补货订货；6->客户问答；7->零售满意度
        }
        /// <summary>
        /// Uses BTypeID and STypeID without the trailing underscore found on the report classes
        /// above. The two spellings are distinct properties and cannot be used interchangeably.
        /// </summary>
        public class GetBTypeDetailInfoObject : PubInterModel
        {
            public GetBTypeDetailInfoObject()
            { }
            public string BTypeID { get; set; }
            public string STypeID { get; set; }
        }
        public partial class GetPTypeDetailInfoObject : PubInterModel
        {
            /// <summary>
            /// Carries a single PTypeID string.
            /// </summary>
            public GetPTypeDetailInfoObject()
            { }
            public string PTypeID { get; set; }
        }
        /// <summary>
        /// ModuleID and Type are both free strings. No value set is defined or checked in this
        /// class.
        /// </summary>
        public class UploadUserPortrayalObject : PubInterModel
        {
            public UploadUserPortrayalObject()
            { }
            public string ModuleID {get;set;}
            public string Type { get; set; }
        }
        public partial class GetPTypeInfoListObject : PubInterModel
        {
            /// <summary>
            /// Condition, ParID, KTypeID and CountNub are all strings. CountNub is text here,
            /// whereas GetSaleOrderPTypeReportObject declares it as an int.
            /// </summary>
            public GetPTypeInfoListObject()
            { }
            public string Condition { get; set; }
            public string ParID {get;set;}
            public string KTypeID { get; set; }
            public string CountNub {get;set;}
        }
        public partial class GetPTypeUnitListObject : PubInterModel
        {
            /// <summary>
            /// Carries a single PTypeID string.
            /// </summary>
            public GetPTypeUnitListObject()
            { }
            public string PTypeID { get; set; }
       


        }
        /// <summary>
        /// Holds both PTypeID and UnitID. Each stays null if not set, and the class does not
        /// require them together.
        /// </summary>
        public class GetPTypePriceListObject : PubInterModel
        {
            public GetPTypePriceListObject()
            { }
            public string PTypeID { get; set; }
            public string UnitID { get; set; }
           


        }
        public partial class GetReportFormPushObject : PubInterModel
        {
            /// <summary>
            /// The property is named Date, while the comment below lists a Data field. The property
            /// name as declared is what any name-based mapping uses.
            /// </summary>
            public GetReportFormPushObject()
            { }
            ///ZtName,WechatID，Data
            public string ZtName { get; set; }
            public string WechatID { get; set; }
            public string Date { get; set; }
           

        }
        /// <summary>
        /// 客户端、接口  数据交互  类
        /// 
        /// </summary>
        /// 
        public class GetDealersNoticeObject : PubInterModel
        {
            /// <summary>
            /// LoginID_ keeps its trailing underscore. The date range is two plain strings.
            /// </summary>
            public GetDealersNoticeObject()
            { }
            public string LoginID_ { get; set; } //业务员账号标识
            public string BeginDate { get; set; }
            public string EndDate { get; set; }        

        }
        /// <summary>
        /// 查询生产工单集合
        /// </summary>
       
        public class GetProductionBillListObject : PubInterModel
        {
            /// <summary>
            /// All eight filters are strings, including CountNub. BillCode, ScanBar and Comment sit
            /// alongside the other filters, and this class defines no precedence among them.
            /// </summary>
            public GetProductionBillListObject()
            { }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string BillCode { get; set; }
            public string WTypeID_ { get; set; }
            public string PTypeID_ { get; set; }
            public string ScanBar { get; set; }
            public string Comment { get; set; }
            public string CountNub { get; set; }
         
        }
        
        /// <summary>
        /// 查询生产工单详情
        /// </summary>
        
        public class GetProductionBillDetailObject : PubInterModel
        {
            /// <summary>
            /// Holds only BillID.
            /// </summary>
            public GetProductionBillDetailObject()
            { }
            public string BillID { get; set; }

        }
        /// <summary>
        /// 查询批发总销售台账数据类  
        /// </summary>
        public class GetSaleOrderPTypeReportObject : PubInterModel
        {
            /// <summary>
            /// Carries two independent date ranges, BeginDate/EndDate and JHBeginDate/JHEndDate,
            /// each as a pair of strings, plus five underscore-suffixed identifier filters.
            /// </summary>
            public GetSaleOrderPTypeReportObject()
            { }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string JHBeginDate { get; set; }
            public string JHEndDate { get; set; }
            public string STypeID_ { get; set; }
            public string KTypeID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string ETypeID_ { get; set; }
            public string PTypeID_ { get; set; }

            /// <summary>
            /// CountNub and NotZero are ints here, so both default to 0 when the caller omits them.
            /// Most other classes in this file hold CountNub as a string.
            /// </summary>
            public int CountNub { get; set; }
            public int NotZero { get; set; }
         


        }
        /// <summary>
        /// 计算零售卡赋值消费情况
        /// </summary>
        public class VipCardFZConsumptionObject : PubInterModel
        {
            /// <summary>
            /// CountNub is an int defaulting to 0. BillType is a free string, and this class does
            /// not enforce the single bill type noted beside it.
            /// </summary>
            public VipCardFZConsumptionObject()
            { }
            public string BillType { get; set; }  //  只支持单据类型SA109（销售订单）
            public string BillID { get; set; }       //单据标识
            public int CountNub { get; set; }
     
        }
        /// <summary>
        /// 获取Grasp系统指定类型单据的编号
        /// </summary>
        public class GetBillCodeFromGraspObject : PubInterModel
        {
            /// <summary>
            /// nWork and BillType are strings holding numeric codes. Nothing here validates them
            /// against the listed codes, and BillDate is a string rather than a DateTime.
            /// </summary>
            public GetBillCodeFromGraspObject()
            { }
            public string nWork { get; set; }   //工场模式：  -1 总经理工场 ；0 出纳工场；1 四合一（当前最常用）； 9 为门店工场。
            public string BillType { get; set; }//14 KYD现金调拨单 15 CBD原材料出库单 28 SFD收费单 30 SJD商品进价调整单  34 XXD销售成本单     
                                                //35 YSPYD应收立账单 36 YFPYD应付立账单 50 GDZCD固定资产开单 51 CBD批发成本单 52

            public string BillDate { get; set; }  //单据创建日
            /// <summary>
            /// oldBillCode starts with a lower-case letter, and any name-based mapping sees it
            /// exactly as spelled.
            /// </summary>
            public string oldBillCode { get; set; }
           
        }


        /// <summary>
        /// 提交草稿单据类
        /// </summary>
        public class SubmitDraftBillObject : PubInterModel
        {
            /// <summary>
            /// Mixes string flags with one bool. IfEditBill is text, while PriceTrack is a bool
            /// that defaults to false when unset.
            /// </summary>
            public SubmitDraftBillObject()
            { }
            public string BillType { get; set; }       //单据类型
            public string IfEditBill { get; set; }     //是否修改单据
            public string BillTypeID { get; set; }
            /// <summary>
            /// BillNumberID holds a whole serialized bill as one string, so this class never
            /// inspects or validates the bill's contents.
            /// </summary>
            public string BillNumberID { get; set; }   //序列化的整单数据,当IfEditBill为1时是修改后的整单数据 
            public bool PriceTrack { get; set; }       //控制小于上次单直时提示显示,开启零售采银时不显示
                                                       //Billimage
            public string BillImage { get; set; }//双屏更换，每类单据如想带图片提交就用BillImage
            /// <summary>
            /// billimage2 and billimage3 are lower-case, unlike BillImage, so the three are
            /// distinct properties as spelled.
            /// </summary>
            public string billimage2 { get; set; }
            public string billimage3 { get; set; }
        }

        /// <summary>
        /// 开关账类
        /// </summary>
        public partial class GraspBillDlyAccountObject : PubInterModel
        {
            /// <summary>
            /// The constructor does not create ForcedToSubmitBill, so that list stays null until a
            /// caller assigns one. BillType, BillTypeID and BillID are plain strings.
            /// </summary>
            public GraspBillDlyAccountObject()
            { }
            public string BillType { get; set; }// 当单据为零售销售时 41、43 结算单据开关账   当单据为预收预付款时 31 52 付款单和收款单账户转移开关账 
                                                // 当单据为变价单时TOC16申请扣点变价单  TOC15申请扣点变价单 TOC42申请扣点变价单  TOC41申请扣点变价单  
            public string BillTypeID { get; set; }
            public string BillID { get; set; }         //序列化的整单数据,当IfEditBill为1时是修改后的整单数据
            public List<ForcedToSubmitBill> ForcedToSubmitBill { get; set; }//第二次提交需要传此参数
        }


        /// <summary>
        /// 经理人报表 参数类
        /// </summary>
        public class GetBossReportListObject : PubInterModel
        {
            /// <summary>
            /// Four string filters, with no check that BeginDate precedes EndDate.
            /// </summary>
            public GetBossReportListObject()
            { }
            public string STypeID_ { get; set; }        
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string UserID { get; set; }


        }
        /// <summary>
        /// 老板报表推送接口数据传递类
        /// </summary>
        public partial class ReportFrmPushData 
        {
            /// <summary>
            /// Does not derive from PubInterModel, so it carries only the totals declared here.
            /// Every figure, including counts, amounts and the margin rate, is a string, so no
            /// arithmetic, rounding or formatting happens in this class.
            /// </summary>
            public ReportFrmPushData()
            {
                   

            }
            public string SaleSXTotal { get; set; } //销售总销售数量
           /// 总销售金额
            public string SaleTotal { get; set; } 
           /// 总销售退货金额
            public string SaleBackTotal { get; set; }
           /// 总毛利润
            public string SaleMToTal { get; set; }
           /// 毛利率
            public string SaleMlRate { get; set; }
           /// 总进货数量
            public string BuySXTotal { get; set; }
           /// 总进货金额
            public string BuyTotal { get; set; }
           /// 总进货退货金额
            public string BuyBackTotal { get; set; }

           /// 总库存金额
            public string StockTotal { get; set; }
          
           /// 总库存数量
            public string StockQty { get; set; }
         
           /// 当日录入销售单据数量
            public string TodaySTotal { get; set; }
            
           /// 当日录入进货货单据数量
            public string TodayPTotal { get; set; }
          

           /// 本月录入销售单据数量
            public string SumSTotal { get; set; }

           /// 本月录入进货货单据数量
            public string SumPTotal { get; set; }
          

           


        }
        /// <summary>
        /// 获取业务员销售执行力统计表
        /// </summary>
        public partial class EmpSaleCollectionReportModel : PubInterModel
        {
            public EmpSaleCollectionReportModel()
            {                
            }
            /// @BeginDate		varchar(10),-- 开始单据日期 
            /// @EndDate			varchar(10),-- 截止单据日期 
            /// @STypeID_			varchar(5) = '',--	业务
            /// @BTypeID_			varchar(30)='',-- 客户(供应商)
            /// @ETypeID_			varchar(30)='',-- 业务员
            /// @CountNub				int,-- 是否传入分页参数 
            /// @ContainBack			int,-- 是否携带退货单据 
            /// @sortParam			varchar(10) = '',--  销售金额--sa，毛利额--ml， 毛利率--ml2， 销售数量--sq
            /// @sortType				int			    -- 是否按倒序排列，倒序为1，其他为否

            public string CountNub { get; set; }
            public string STypeID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string ETypeID_ { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string ContainYRTotal { get; set; }
            public string SortParam { get; set; }
            public string SortType { get; set; }
           
        }
        /// <summary>
        /// 提交资金单据父类
        /// </summary>
        public class MoneyBillBaseClass : PubInterModel
        {
            /// <summary>
            /// Adds nothing to PubInterModel. It is the common base of the four money-bill classes
            /// below, so code typed to MoneyBillBaseClass can accept any of them.
            /// </summary>
            public MoneyBillBaseClass()
            {
                
            }
        }
        /// <summary>
        /// 提交资金单据
        /// </summary>
        public partial class SubmitMoneyBillModel :MoneyBillBaseClass
        {
            /// <summary>
            /// STypeRecID, BTypeRecID and ETypeRecID are ints defaulting to 0, while MoneyTotal is
            /// a string, so this class does not check the amount's format. The constructor does not
            /// create ImageList or AuditUserList, so both stay null until assigned.
            /// </summary>
            public SubmitMoneyBillModel()
            {
                
            }
            public string BillID { get; set; }
            public string BillCode { get; set; }

            /// <summary>
            /// 单据名称
            /// </summary>
            public string MoneyName { get; set; }
            
            /// <summary>
            /// 使用日期
            /// </summary>
            public string UseDate { get; set; }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string TypeID { get; set; }
            /// <summary>
            /// 业务
            /// </summary>
            public int STypeRecID { get; set; }
            /// <summary>
            /// 往来单位
            /// </summary>
            public int BTypeRecID { get; set; }
            /// <summary>
            /// 经手人
            /// </summary>
            public int ETypeRecID { get; set; }
            /// <summary>
            /// 单据金额
            /// </summary>
            public string MoneyTotal { get; set; }
            /// <summary>
            /// 说明
            /// </summary>
            public string Explain { get; set; }

            /// <summary>
            /// 附言
            /// </summary>
            public string Comment { get; set; }


            /// <summary>
            /// 单据图片ID
            /// </summary>
            public string SignByWorkBenchID { get; set; }

            /// <summary>
            /// 附件图片
            /// </summary>
            public List<string> ImageList { get; set; }

            /// <summary>
            /// 转审人
            /// </summary>
            public List<AuditUserList> AuditUserList { get; set; }
        }

        public partial class AuditUserList
        {
           /// <summary>
           /// Plain element class with no base type. IsAddUser is a string holding the 1 or 0 codes
           /// described below, and other values are not rejected here.
           /// </summary>
           public AuditUserList()
            {
                
            }
            /// <summary>
            /// 转审人标识
            /// </summary>
            public string AuditUseID { get; set; }
            /// <summary>
            /// 是否是加签
            /// 加签(1)，转审(0)
            /// </summary>
            public string IsAddUser { get; set; }
        }
        /// <summary>
        /// 获取资金单据列表
        /// </summary>
        public class GetMoneyBillListModel : MoneyBillBaseClass
        {
            /// <summary>
            /// Every filter is a string, including CountNub and the coded State and AuditType. It
            /// uses STypeID, BTypeID and ETypeID text keys where SubmitMoneyBillModel uses int
            /// RecID fields. BIllBeginDate and BIllEndDate keep their capitalised BIll as spelled.
            /// </summary>
            public GetMoneyBillListModel()
            {
                
            }
            /// <summary>
            /// 分页
            /// </summary>
            public string CountNub { get; set; }
            /// <summary>
            /// 单据名称
            /// </summary>
            public string MoneyName { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string TypeID { get; set; }
            /// <summary>
            /// 业务标识
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 往来单位
            /// </summary>
            public string BTypeID { get; set; }
            /// <summary>
            /// 经手人
            /// </summary>
            public string ETypeID { get; set; }
            /// <summary>
            /// 审核人|创建人
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 单据开始时间
            /// </summary>
            public string BIllBeginDate { get; set; }
            /// <summary>
            /// 单据结束时间
            /// </summary>
            public string BIllEndDate { get; set; }
            /// <summary>
            /// 使用开始时间
            /// </summary>
            public string UseBeginDate { get; set; }

            /// <summary>
            /// 使用结束时间
            /// </summary>
            public string UseEndDate { get; set; }
            /// <summary>
            /// 单据状态
            /// </summary>
            public string State { get; set; }
            /// <summary>
            /// 审核类型
            /// AuditType
            /// 审核(1)
            /// 创建(2)
            /// 转审(3)
            /// </summary>
            public string AuditType { get; set; }
        }

        /// <summary>
        /// 图片附件，预算审核，作废资金3合1
        /// </summary>
        public partial class GetMbImage_GetMbAuditDetail_SubmitRepealMb : MoneyBillBaseClass
        {
            /// <summary>
            /// Carries only BillID on top of MoneyBillBaseClass.
            /// </summary>
            public GetMbImage_GetMbAuditDetail_SubmitRepealMb()
            {
                
            }
            public string BillID { get; set; }
        }
        /// <summary>
        /// 提交审核类
        /// </summary>
        public partial class SubmitAuditMoneyBillModel :MoneyBillBaseClass
        {
            /// <summary>
            /// AuditState is a string, so a value outside the 1 and 99 codes documented below
            /// passes through this class unchanged.
            /// </summary>
            public SubmitAuditMoneyBillModel()
            {
                
            }
            public string BillID { get; set; }
            /// <summary>
            /// 审核状态
            /// 审核不通过（99）
            /// 审核通过（1）
            /// </summary>
            public string AuditState { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string AuditContent { get; set; }
        }

        /// <summary>
        /// 单据作废类
        /// </summary>
        public partial class GraspBillRedAccountModel : PubInterModel
        {
            /// <summary>
            /// Has the same BillType, BillTypeID and BillID trio as GraspBillDlyAccountObject, plus
            /// RedReason, but no ForcedToSubmitBill list.
            /// </summary>
            public GraspBillRedAccountModel()
            {
                
            }

            public string BillType { get; set; }//当单据为零售销售时 只能相应的零售单据开关账   当单据为预收预付款时 相应的付款单和收款单账户转移
            public string BillTypeID { get; set; }  
            public string BillID { get; set; }     
            public string RedReason { get; set; }//账账原因
        }
        /// <summary>
        /// 订货下单获取商品库存接口
        /// </summary>
        public partial class GetPTypeStockQtyObject : PubInterModel
        {
            /// <summary>
            /// BTypeRecID is a string here, whereas GetPhotoListObject and SubmitMoneyBillModel
            /// hold it as an int. NotZero is an int that defaults to 0, so the filter described
            /// beside it is off unless set to 1.
            /// </summary>
            public GetPTypeStockQtyObject()
            { }
            public string BTypeRecID { get; set; }//业务
            public string STypeID { get; set; }//门店编号
            public string DataType { get; set; }//库存范围 -1:可销库存 0:实际库存 3:可销在途负值
            public string GatherType { get; set; }//汇总方式 1:明细 2:按商品汇总 3:按商品仓库汇总

            public string CountNub { get; set; }//商品查询条数

            public string IsMoveBill { get; set; }//是否跨门店调货
            public string SortID { get; set; }//多级分类过滤商品条件

            public int NotZero { get; set; }//1代表过滤库存为0的数量出来

            public string BillType {get;set;} //单据类型 now数据类型默认为SaleOrder单据类型不会影响商品列表，仅影响库存查询类型
            public string EditBillID { get; set; }//编辑时携带
            public string SourceBillIDs { get; set; }//参照时携带
            /// <summary>
            /// The constructor does not create the PTypeList property below, so it is null until
            /// the caller supplies StockQtyPTypeList items.
            /// </summary>
            public string StockQtySupportClass { get; set; }//一般不用传，反馈库存查询支撑类数据，系统需求会有偶发说明，如抛货
            //代仓相关：出库仓 出库对应代仓库位-是否库位管理 出库对应代仓库位-是否大于1仓 入库仓-启用仓库
            public List<StockQtyPTypeList> PTypeList { get; set; }
            //需要注意当类型为SA113时，返回参数也会发生许多变化 MRDownLoadYHInfo YHUSE
            public string BillTag { get; set; }
        }
        /// <summary>
        /// 商品库位列表
        /// </summary>
        public class StockQtyPTypeList
         {
            /// <summary>
            /// Element type for PTypeList. Each entry holds four string identifiers, and each is
            /// null unless set.
            /// </summary>
            public StockQtyPTypeList()
            { }
            public string CargoID { get; set; }
            public string KWTypeID { get; set; }
            public string KTypeID { get; set; }
            public string PTypeID { get; set; }
        }
        /// <summary>
        /// 批量获取商品库存
        /// </summary>
        public partial class GetBatchPTypeStockQtyObject : PubInterModel
        {
            /// <summary>
            /// Warehouse and product keys travel as comma-separated strings in KTypeIDs and
            /// PTypeIDs rather than as lists, so this class does no splitting, trimming or
            /// deduplication. CargoID and KWTypeID hold single values only.
            /// </summary>
            public GetBatchPTypeStockQtyObject()
            { }
            public string GraspUserID { get; set; }//业务
            public string STypeID { get; set; }//门店编号
            public string DataType { get; set; }//库存范围 -1:可销库存 0:实际库存 3:可销在途负值
            public string StockQtySupportClass { get; set; }//一般不用传，反馈库存查询支撑类数据，系统需求会有偶发说明，如抛货 
            public string KTypeIDs { get; set; }//逗号隔开的多个仓库标识
            public string PTypeIDs { get; set; }//逗号隔开的多个商品标识
            public string CargoID { get; set; }//当只有一个库位时赋值，多个置空
            public string KWTypeID { get; set; }//当只有一个货位时赋值，多个置空
            public string BillType { get; set; }//单据类型 now数据类型默认为SaleOrder单据类型不会影响商品列表，仅影响库存查询类型          
        }

        //---------------------以上为update API需求所利用参数类型，以下为方法所用参数类型--------------------------------------

        /// <summary>
        /// 库存区域统计
        /// </summary>
        public partial class GetXNStockAreaReport : PubInterModel
        {
            /// <summary>
            /// NotZero and CountNub are strings here, unlike the int NotZero in
            /// GetPTypeStockQtyObject, so an unset flag is null rather than 0.
            /// </summary>
            public GetXNStockAreaReport()
            { }
            public string STypeID_ { get; set; }//业务
            public string KTypeID_ { get; set; }
            public string PTypeID_ { get; set; }
            public string SortID { get; set; }
            public string NotZero { get; set; }
            public string CountNub { get; set; }
        }
        /// <summary>
        /// 用户绑定微信小助手提交签到
        /// </summary>
        public class UserBaiduSignObject : PubInterModel
        {
            /// <summary>
            /// BTypeRecID is the only int and defaults to 0. Coordinates, accuracy, times and
            /// status codes are strings, so latitude and longitude keep whatever text the client
            /// sends, with no numeric or range check.
            /// </summary>
            public UserBaiduSignObject()
            { }
            public string BindingSign { get; set; }   //绑定码	
            public string LoginName { get; set; }     //登录账号	
            public string SignType { get; set; }      //签到类型：1、上班2、下班3、计划拜访4，临时拜访5休息6计划外拜访7自定义签到8自定义签退
            public string OffLine { get; set; }        //是否离线  0在线签到 1是离线	
            /// <summary>
            /// APP端唯一标识，用于签到时区分签到人和设备信息，解决换绑码，离线签到问题
            /// </summary>
            public string DeviceID { get; set; }      //绑定设备

            public int BTypeRecID { get; set; }        //客户标识
            public string LodeID { get; set; }         //拜访计划明细表	
            public string SignTime { get; set; }       //签到时间	
            public string State { get; set; }          //0签到状态1失败22调用百度接口成功	
            public string Longitude { get; set; }      //签到定位的经度	
            public string Latitude { get; set; }       //签到定位的纬度	
            public string Accuracy { get; set; }       //精度	
            public string Address { get; set; }        //签到定位的详细地址	
            public string Image1 { get; set; }         //图片1	
            public string Image2 { get; set; }         //图片2	          		
            public string Image3 { get; set; }         //图片3	
            public string Comment { get; set; }        //签到备注
            public string SignByWorkBenchID { get; set; }//图片附加信息 customRemark
            /// <summary>
            /// ImageList is separate from Image1 to Image3. The constructor creates no list, so an
            /// unset ImageList is null.
            /// </summary>
            public List<UserBaiduSign_ImageList> ImageList { get; set; }
        }
        public partial class UserBaiduSign_ImageList
        { 
           /// <summary>
           /// Element type with no base class. All five fields are strings and each stays null
           /// unless set.
           /// </summary>
           public UserBaiduSign_ImageList()
            {
                
            }
            public string DetailRowID { get; set; } //明细行标识
            public string ImageTypeID { get; set; } //图片类型标识
            public string ImageTime { get; set; }//图片记录时间
            public string ImageBase64 { get; set; } //图片二进制
            public string Comment { get; set; } //备注

        }

        /// <summary>
        /// 离线数据批量提交（自动上传）类
        /// </summary>
        public partial class SubmitAutoSignByOffLineObject : PubInterModel
        {
            /// <summary>
            /// Wraps a batch of SignDataListObject entries. SignData is null until assigned, and
            /// nothing here requires the list to be non-empty.
            /// </summary>
            public SubmitAutoSignByOffLineObject()
            { }
            //离线签到列表
            public List<SignDataListObject> SignData { get; set; }//签到列表
        }
        /// <summary>
        /// 自动上传签到数据集合类
        /// </summary>
        public class SignDataListObject : PubInterModel
        {
            /// <summary>
            /// Used in this file as the element type of SignData, yet it derives from
            /// PubInterModel, so each entry also carries whatever that base declares. Its login
            /// property is spelled LoginNamea, which differs from LoginName in UserBaiduSignObject.
            /// </summary>
            public SignDataListObject()
            { }
            public string SysID { get; set; }              //序号 后台系统用
            /// <summary>
            /// 登陆账号
            /// </summary>
            public string LoginNamea { get; set; }        //登陆账号
            /// <summary>
            /// APP端唯一标识，用于签到时区分签到人和设备信息，解决换绑码，离线签到问题
            /// </summary>
            public string DeviceID { get; set; }          //设备编码 暂用
            public string SignTime { get; set; }          //签到时间
            public string State { get; set; }             //状态 签到成功 签到失败
            public string Longitude { get; set; }         //签到定位的经度
            public string Latitude { get; set; }           //签到定位的纬度
            public string Accuracy { get; set; }           //精度
            public string Address { get; set; }           //签到定位的详细地址
            public string Comment { get; set; }          //备注

        }

        /// <summary>
        /// 获取异常补单列表
        /// </summary>
        public partial class GetCheckFillBillListObject : PubInterModel
        {
            /// <summary>
            /// All filters are strings, including the coded BillItem, CheckisAccountBill and
            /// BillState. Unset values are null rather than any default named in the comments. The
            /// creation-date and arrival-date ranges are independent pairs.
            /// </summary>
            public GetCheckFillBillListObject()
            {
            }
            public string CountNub { get; set; }                     //获取数+E3 
            public string BillItem { get; set; }                    //单据明细  -1为单据编辑者或对账人
            public string CheckisAccountBill { get; set; }           //是否是补单(0是，查询异常单据，默认值；1是，查询需对账单据；5，临时对账；3，补单流水)
            public string BillType { get; set; }                     //单据类型
            public string BillState { get; set; }                    //单据状态 （0-提交，1-删除，2-发布，3-草稿）
            public string BeginDate { get; set; }                    //制单日期开始日期 
            public string EndDate { get; set; }                      //制单日期截止日期
            public string ArriveBeginDate { get; set; }              //到货到期日开始日期
            public string ArriveEndDate { get; set; }                //到货到期日截止日期
            public string STypeID_ { get; set; }                     //业务标识
            public string BTypeID_ { get; set; }                     //往来单位标识
            public string KTypeID_ { get; set; }                     //出库仓库标识
            public string KTypeID2_ { get; set; }                    //入库仓库标识
            public string ETypeID_ { get; set; }                     //经手人标识
            public string BillCode { get; set; }                     //单据编号
            public string Comment { get; set; }
            public string Explain { get; set; }

        }

        /// <summary>
        /// 获取补单详情
        /// </summary>
        public class GetCheckFillBillDetailObject : PubInterModel
        {
            /// <summary>
            /// Shares CheckisAccountBill, BillType and BillItem with the list request and adds
            /// BillNumberID to select one bill.
            /// </summary>
            public GetCheckFillBillDetailObject()
            {
            }
            public string CheckisAccountBill { get; set; }     //是否是补单(0是，查询异常单据，默认值；1是，查询需对账单据；5，临时对账；3，补单流水)
            public string BillType { get; set; }               //单据类型
            public string BillNumberID { get; set; }           //单据标识
            public string BillItem { get; set; }               //单据明细  -1为单据编辑者或对账人
        }

        /// <summary>
        /// 检索下载状态信息
        /// </summary>
        public class GetCheckDownLoadStateObject : PubInterModel
        {
            /// <summary>
            /// Same BillType, BillItem and BillNumberID trio as the detail request, without
            /// CheckisAccountBill.
            /// </summary>
            public GetCheckDownLoadStateObject()
            {
            }
            public string BillType { get; set; }               //单据类型
            public string BillItem { get; set; }
            public string BillNumberID { get; set; }
        }


        /// <summary>
        /// BaseInfo is a free string. The keys listed beside it are not checked in this class.
        /// </summary>
        public class GetBaseInfoAutoCodeObject : PubInterModel
        {
            public GetBaseInfoAutoCodeObject()
            { }
            public string BaseInfo { get; set; }//API约定类型，BillCode是单据类型，BTypeCode是客户类型，PTypeCode是商品类型,BTypeBkAndSTypeBk是业务与客户类型

        }
        /// <summary>
        /// 货位查询接口
        /// </summary>
        public partial class GetStockCargoAreaReportObject : PubInterModel
        {
            /// <summary>
            /// SortParam and SortType are free strings. An unset SortType is null, which is a
            /// different value from the empty string the comment describes.
            /// </summary>
            public GetStockCargoAreaReportObject()
            { }
            public string CountNub { get; set; }
            public string STypeID { get; set; }
            public string KTypeID { get; set; }
            public string PTypeID { get; set; }
            public string SortParam { get; set; }  //排序参数：库存金额 sa 库存数量 xqty 时间排序 stockdate ，进项小于当前库存所用时间 countday
            public string SortType { get; set; }     //正序时为空倒序时为1
        }
        /// <summary>
        /// 库存区域统计接口
        /// </summary>
        public class GetCargoPTypeReportObject : PubInterModel
        {
            /// <summary>
            /// Same fields as GetStockCargoAreaReportObject plus CargoID.
            /// </summary>
            public GetCargoPTypeReportObject()
            { }
            public string CountNub { get; set; }
            public string STypeID { get; set; }
            public string KTypeID { get; set; }
            public string CargoID { get; set; }
            public string PTypeID { get; set; }
            public string SortParam { get; set; }  //排序参数：库存金额 sa 库存数量 xqty 时间排序 stockdate ，进项小于当前库存所用时间 countday
            public string SortType { get; set; }     //正序时为空倒序时为1
        }
        /// <summary>
        /// Same fields as GetCargoPTypeReportObject minus STypeID. It is not declared partial and
        /// derives directly from PubInterModel.
        /// </summary>
        public class GetStockKWTypeAreaReport : PubInterModel
        {
            public GetStockKWTypeAreaReport()
            { }
            public string CountNub { get; set; }
            public string KTypeID { get; set; }
            public string CargoID { get; set; }
            public string PTypeID { get; set; }
            public string SortParam { get; set; }  //排序参数：库存金额 sa 库存数量 xqty 时间排序 stockdate ，进项小于当前库存所用时间 countday
            public string SortType { get; set; }     //正序时为空倒序时为1
        }
        /// <summary>
        /// 扫码单据商品串号检索接口
        /// </summary>
        public class BillBodyPTypeCheckSerialObject : PubInterModel
        {
            /// <summary>
            /// SerialList is null until assigned. Dates, cost price and ordering values are
            /// strings, so no date or number validation happens in this class.
            /// </summary>
            public BillBodyPTypeCheckSerialObject()
            { }
            //单据类型,当单据类型为XSTHD  CGTHD可传递出库明细行标识来确定那个APPBillData同串号不让重复扫描
            public string BillType { get; set; }
            public string InOutType { get; set; }
            public string KTypeID { get; set; }
            public string CargoID { get; set; }
            public string ItemID { get; set; }
            public string PTypeID { get; set; }
            public string GoodsNumber { get; set; }
            public string ProduceDate { get; set; }
            public string ValidDate { get; set; }
            public string CostPrice { get; set; }
            public string GoodsOrder { get; set; }
            public string StockUniqueID { get; set; }

            public List<string> SerialList { get; set; }


        }
        /// <summary>
        /// Result element pairing one Serial with a CheckState string. It has no base class, so it
        /// carries only these two values.
        /// </summary>
        public class BillBodyPTypeCheckSerialObjectReturn
        {
            public BillBodyPTypeCheckSerialObjectReturn()
            {
                
            }
            public string Serial { get; set; }
            public string CheckState { get; set; }

        }
        /// <summary>
        /// 获取单据编号接口参数和单据日期
        /// </summary>
        public partial class GetBillCodeModel : PubInterModel
        {
            /// <summary>
            /// Unlike GetBillCodeFromGraspObject, WorkType is an int and BillDate a DateTime. A
            /// request whose fields are never set therefore carries 0 and DateTime.MinValue rather
            /// than nulls.
            /// </summary>
            public GetBillCodeModel()
            {
                
            }
            //-1为总经理工场 ；0为出纳工场  1为四合一 9 为门店工场
            public int WorkType { get; set; }
            //所有单据英文简写，如PSD，XSTHD  SKD
            public string BillType { get; set; }
            public DateTime BillDate { get; set; }

        }
        public partial class GetBTypeWaitBillGatherListModel : PubInterModel
        {
            /// <summary>
            /// All ten fields are strings. QueryType and BillCode form a pair in the comments, but
            /// the class neither links them nor checks the value of QueryType.
            /// </summary>
            public GetBTypeWaitBillGatherListModel()
            { }
            public string CountNub { get; set; }      //分页参数
            public string STypeID { get; set; }		//业务标识
            public string BTypeID { get; set; }		//往来单位标识
            public string BeginDate { get; set; }		//单据日期开始
            public string EndDate { get; set; }		//单据日期截止
            public string GatherType { get; set; }	//往来账户
            public string GatherState { get; set; }	//汇总状态
            public string GatherMode { get; set; }	//汇总方式 （-1表示合单后，0表示可以汇总，1表示已经汇总；3表示业务汇总，4业务不汇总）
            public string QueryType { get; set; }   //查询类型 Brand---品牌标识       BillCode--单据编号        Comment--备注        StockAddr--收货地址
            public string BillCode { get; set; }    // 承载查询内容，当只有时去查指定的结果
        }
        
        /// <summary>
        /// 四个报表合成 名称 进销存报表 BTypeID_ 废弃
        /// </summary>
        public partial class GetBossOneReport : PubInterModel
        {
                /// <summary>
                /// Four string filters plus a PassWord string. No BTypeID_ property exists in this
                /// class.
                /// </summary>
                public GetBossOneReport()
                { }
                public string STypeID { get; set; }
                public string ETypeID { get; set; }
                public string PassWord { get; set; }
                public string BeginDate { get; set; }
                public string EndDate { get; set; }
        }
        /// <summary>
            /// 亏损单品预警表
            /// </summary>
            //api:GetInventoryWarnReport	
            public class GetInventoryWarnReportObject : PubInterModel
            {
            /// <summary>
            /// Six string fields. CountNub, SortParam and SortType follow the same text convention
            /// as the other report requests.
            /// </summary>
            public GetInventoryWarnReportObject()
            {
            }       
            public string CountNub { get; set; }//分页参数
            public string STypeID { get; set; }//所属门店(权限)
            public string KTypeID { get; set; }		//	仓库标识
            public string WarnType { get; set; }//参与计算分类(分类权限)
            public string SortParam { get; set; }	//	排序参数
            public string SortType { get; set; }	//	排序方式

            }
            /// <summary>
            /// 完成任务单  api:GetOrderReportOfUser	
            /// </summary>
            public partial class GetOrderReportOfBTypeObject : PubInterModel
            {
            /// <summary>
            /// This class and the PType and EType variants below declare the same eleven string
            /// fields, from CountNub to HasUserOver. Only the class type tells them apart.
            /// </summary>
            public GetOrderReportOfBTypeObject()
            {
            }
            public string CountNub { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }//	往来单位权限
            public string KTypeID { get; set; }//	仓库标识
            public string ETypeID { get; set; }//	职员标识
            public string PTypeID { get; set; }//	商品标识
             public string SortParam { get; set; }//		排序参数
            public string SortType { get; set; }//		排序方式
            public string HasUserOver { get; set; }//	是否已经结束
        }
        public partial class GetOrderReportOfPTypeObject : PubInterModel
        {
            /// <summary>
            /// Field-for-field the same as GetOrderReportOfBTypeObject.
            /// </summary>
            public GetOrderReportOfPTypeObject()
            {
            }
            public string CountNub { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }//	往来单位权限
            public string KTypeID { get; set; }//	仓库标识
            public string ETypeID { get; set; }//	职员标识
            public string PTypeID { get; set; }//	商品标识
            public string SortParam { get; set; }//		排序参数
            public string SortType { get; set; }//		排序方式
            public string HasUserOver { get; set; }//	是否已经结束
        }
        public partial class GetOrderReportOfETypeObject : PubInterModel
        {
            /// <summary>
            /// Field-for-field the same as GetOrderReportOfBTypeObject.
            /// </summary>
            public GetOrderReportOfETypeObject()
            {
            }
            public string CountNub { get; set; }
            public string BeginDate { get; set; }
            public string EndDate { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }//	往来单位权限
            public string KTypeID { get; set; }//	仓库标识
            public string ETypeID { get; set; }//	职员标识
            public string PTypeID { get; set; }//	商品标识
            public string SortParam { get; set; }//		排序参数
            public string SortType { get; set; }//		排序方式
            public string HasUserOver { get; set; }//	是否已经结束
        }
        public partial class GetStatsBoardOfInstantSumReportsObject : PubInterModel
        {
            /// <summary>
            /// Two string fields only. HasDraftVoucher is text, not a bool, so an unset value is
            /// null.
            /// </summary>
            public GetStatsBoardOfInstantSumReportsObject()
            {
            }       
            public string STypeID { get; set; }				//	业务标识	权限
            public string HasDraftVoucher { get; set; }		//	(草稿单据) 
        }
        /// <summary>
        /// API：GetStatsBoardOfBuyReport
        /// </summary>
        public partial class GetStatsBoardOfBuyReportObject : PubInterModel
        {
            /// <summary>
            /// DaysOfNotOpenBill is a day count held as a string, so no range check applies here.
            /// </summary>
            public GetStatsBoardOfBuyReportObject()
            {
            }
            public string STypeID { get; set; }				//	业务标识	权限
            public string DaysOfNotOpenBill { get; set; }	//	天数未开单欠款	
            public string DateType { get; set; }			//	单据日期类型
        }
        /// <summary>
        /// GetStatsBoardOfETypeVistReport::API 
        /// </summary>
        public class GetStatsBoardOfETypeVistReportObject : PubInterModel
        {
            /// <summary>
            /// Carries only DateType.
            /// </summary>
            public GetStatsBoardOfETypeVistReportObject()
            { }	
            public string DateType { get; set; }			//	单据日期类型
        }
        /// <summary>
        /// API  GetTestVersionOfETypeReport	
        /// </summary>
        public partial class TestVersionOfETypeObject : PubInterModel
        {
            /// <summary>
            /// Declares no fields of its own, so it carries only what PubInterModel defines.
            /// </summary>
            public TestVersionOfETypeObject()
            {
            }      
        }
        /// <summary>
        /// API GetDifDloadInfoByPType  
        /// </summary>
        public partial class GetDifDloadInfoByPTypeObject : PubInterModel
        {
            /// <summary>
            /// Four strings, two ending in MaxNumber and two in MaxTime. None is parsed or compared
            /// here.
            /// </summary>
            public GetDifDloadInfoByPTypeObject()
            { }
            public string Units_XiwaMaxTime { get; set; }
            public string BrandInfo_XiwaMaxNumber { get; set; }
            public string PType_XiwaMaxNumber { get; set; }
            public string PRight_XiwaMaxTime { get; set; }
        }
        public partial class GetDifDloadInfoByBTypeObject : PubInterModel
        {
            /// <summary>
            /// Two strings following the same MaxNumber and MaxTime pattern as the PType variant
            /// above.
            /// </summary>
            public GetDifDloadInfoByBTypeObject()
            { }
            public string BType_XiwaMaxNumber { get; set; }
            public string BRight_XiwaMaxTime { get; set; }
        }
        //API GetDispatchShareUrl
        public class GetDispatchShareUrlObject : PubInterModel
        {
            /// <summary>
            /// DispatchType is a string, and the two values noted beside it are not enforced.
            /// </summary>
            public GetDispatchShareUrlObject()
            { }
            public string UserID { get; set; }
            public string DispatchType { get; set; }//  1 2
            public string BillType { get; set; }
            public string BillID { get; set; }
        }
        //API :GetTaskScheduleYearList
        public class GetTaskScheduleYearListObject : PubInterModel
        {
            /// <summary>
            /// Declares no fields of its own.
            /// </summary>
            public GetTaskScheduleYearListObject()
            {
            }
        }
        /// <summary>
        /// GetTaskScheduleReport::API  任务进度状态
        /// </summary>
        public partial class GetTaskScheduleReportObject : PubInterModel
        {
            /// <summary>
            /// Month, Season and YearID are strings, so the 1 to 12 month range in the comment is
            /// not enforced and an unset value is null.
            /// </summary>
            public GetTaskScheduleReportObject()
            {
            }
            public string CountNub { get; set; }
            public string STypeID { get; set; }		//业务标识
            public string DTypeID { get; set; }		//类型标识
            public string ETypeID { get; set; }		//职员标识
            public string ReportType { get; set; }	//年门店-「门店名」，月门店-「门店名/11月」，季度门店-「门店名/4季度」，日门店 -「门店名/2日」
            public string Month { get; set; }//月份：1-12月
            public string Season { get; set; }	//	季度：一--四季度
            public string YearID { get; set; }	//	节点年份
            public string SortParam { get; set; }//		排序参数
            public string SortType { get; set; }	//	排序方式 为1是代表倒序
        }
        //API：GetLossCustomerReport   
        public partial class LossCustomerReportObject : PubInterModel
        {
            /// <summary>
            /// DataType and DateType are separate properties that differ by one letter. Per the
            /// comments, BeginDate and EndDate go with DateType.
            /// </summary>
            public LossCustomerReportObject()
            {
            }
            public string STypeID { get; set; }		//业务标识
            public string BTypeID { get; set; }     //往来单位标识
            public string UserID { get; set; }		//业务员标识
            public string DataType { get; set; }	//类型：2天，3周，4月，5周。存在一个或没有形式
            public string DaysOfNotVisited { get; set; }	//天数未拜访
            public string DaysOfNotOpenBill { get; set; }	//天数未开单
            public string SortParam { get; set; }//		排序参数
            public string SortType { get; set; }	//	排序方式 为1是代表倒序
            public string CountNub { get; set; }

            public string DateType { get; set; }	//	时间类型（将要废除的旧接口参数 现仅保留 给fsr判断用 请使用新接口 GetCustomerClassCountNumber 类似统计查询）
                                          //1：借款日期
                                          //2：定货日期
                                          //3：最终拜访日期
                                          //4：最终往来单位拜访日期
                                          //5：最终提案日期
                                          //6：最终开单日期
            public string BeginDate { get; set; }	//	时间类型 开始日期
            public string EndDate { get; set; }	//	时间类型 截止日期

        }
        //API:GetBTypeAPARTotal   Info_sqlcmdExecScalar
        /// <summary>
        /// GetBTypeAPARTotal
        /// </summary>
        public partial class GetBTypeAPARTotalObject : PubInterModel
        {
            /// <summary>
            /// Holds int RecID keys, which default to 0, beside string STypeID and BTypeID keys.
            /// Nothing here requires one form over the other or keeps the two forms consistent.
            /// </summary>
            public GetBTypeAPARTotalObject()
            { }
            public int STypeRecID { get; set; }
            public int BTypeRecID { get; set; }
            public string BillType { get; set; }
            public string STypeID { get; set; }
            public string BTypeID { get; set; }
        }
        //API BillBodyGetPTypeSerial :Info_sqlcmdExecScalar
        public partial class BillBodyGetPTypeSerialObject : PubInterModel
        {
            /// <summary>
            /// Qty and CostPrice are strings, so quantities and prices travel as text with no
            /// numeric validation in this class.
            /// </summary>
            public BillBodyGetPTypeSerialObject()
            { }
            public string BillType { get; set; }
            public string KTypeID { get; set; }
            public string CargoID { get; set; }
            public string ItemID { get; set; }
            public string PTypeID { get; set; }
            public string PTypeSerial { get; set; }
            public string GoodsNumber { get; set; }
            public string ProduceDate { get; set; }
            public string ValidDate { get; set; }
            public string Qty { get; set; }
            public string CostPrice { get; set; }
        }
    }
}
