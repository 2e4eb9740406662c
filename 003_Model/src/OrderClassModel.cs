/*
 * Declares plain data-holding classes for order queries, payments, reconciliation reports, user
 * addresses, bill detail rows, inventory rows, plans, notices, registration, sign-ins and image
 * uploads. Request types are nested inside container classes and derive from PubInterModel, so
 * each inherits whatever that base supplies alongside its own fields. Nearly every value is a
 * string, including dates, amounts, flags and keyword switches, so no format or range is checked
 * at this level and callers must convert values themselves. The only behavior is the
 * TemplateDataItem constructor and the lazily created list in Belrator_UpimageModel; no call order
 * is required.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Model
{
    public partial class OrderClassModel
    {
        //接口调用根类型

        public partial class ZENMEFENGetOrderOfBillList : PubInterModel
        {
            /// <summary>
            /// Every order request in this block carries this member ID as a string. Nothing here
            /// checks that it is filled, so an empty or null value reaches whatever handles the
            /// request unchanged.
            /// </summary>
            public string ZENMEFENUserID { get; set; }        //客户登录会员ID
            /// <summary>
            /// Both bounds are free text rather than DateTime, so the type itself accepts a
            /// reversed range or a malformed date; any range logic belongs to the receiver.
            /// </summary>
            public string BeginDate { get; set; }        //开始单据日期（按下单时间）
            public string EndDate { get; set; }          //结束单据日期（按下单时间）
            /// <summary>
            /// No enum backs the keywords listed in the trailing comment. A misspelled keyword
            /// still compiles and is sent as ordinary text, so a change to the allowed set has to
            /// be made wherever the strings are compared.
            /// </summary>
            public string SearchType { get; set; }       //订单状态查询类型（Dispatched=已派送;NoDispatch=未派送;AlreadyPayment=已支付;UnPayment=未支付（需要传加搜索值）;UnAffirm=待用户确认;AlreadyAffirm=已确认;AlreadyCancel=已作废）
            public string SearchValue { get; set; }      //搜索值
            /// <summary>
            /// Because this is a string, "0", an empty string and null are three different values
            /// at this level. Only the text "0" is described as triggering the count.
            /// </summary>
            public string CountNub { get; set; }         //总记录条数服务器接收到客户端发来的值为0时进行（select count）判断
            public string AppBillStatus { get; set; }    //订单状态（没有查询订单状态类型时使用:空值=全部订单，1=待用户确认，2=已确认，8=已作废）
        }
        public partial class ZENMEFENGetOrderOfBillHead : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            /// <summary>
            /// The head request and the body request below have the same two fields. Only the type
            /// a caller builds tells which part of the bill is wanted.
            /// </summary>
            public string BillID { get; set; }        //要查询的订单单据ID
        }
        /// <summary>
        /// Unlike the head request, this one is not partial, so no other partial declaration can
        /// add members to it. It carries the same user and bill pair.
        /// </summary>
        public class ZENMEFENGetOrderOfBillBody : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BillID { get; set; }        //要查询的订单单据ID
        }
        public partial class ZENMEFENOrderBillDispatchAffirm : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BillID { get; set; }        //确认的订单单据ID
            /// <summary>
            /// Free-text opinion sent with the confirmation. It has no length limit or null check
            /// at this level.
            /// </summary>
            public string Comment { get; set; }       //用户确认意见
        }
        public partial class ZENMEFENGetBillDispatchProgressModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BillID { get; set; }        //订单单据ID
            /// <summary>
            /// The bill type ID and the bill ID below are sent as a pair, so the type ID has to
            /// match the kind of bill the ID refers to. Nothing in this class ties the two
            /// together.
            /// </summary>
            public string GraspBillTypeID { get; set; }   //掌握点单据的类型ID（订单单据类型ID）
            public string GraspBillID { get; set; }      //掌握点单据ID（客户订单的ID）
        }
        /// <summary>
        /// The BTypeID here is a device or client-kind code, while GetAPARCheckReport uses the same
        /// name for a trading unit. Code that maps fields by name should keep the two meanings
        /// apart.
        /// </summary>
        public class ZENMEFENGetOrderProductionBillListModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }         //客户登录会员ID
            public string BTypeID { get; set; }           //扫码机型识别码（1001特定客户代码2001小程序）
            /// <summary>
            /// Like the order list query, the search mode is a bare keyword string. SearchValue is
            /// only described for the ProductDate mode, so for BillDate it can be left empty.
            /// </summary>
            public string SearchType { get; set; }        //电子令牌查询类型（BillDate=最近两周,ProductDate=生产日期）
            public string SearchValue { get; set; }       //搜索值（ProductDate=生产日期）
            public string CountNub { get; set; }         //总记录条数服务器接收到客户端发来的值为0时进行（select count）判断
        }
        /// <summary>
        /// Selects one electronic-token bill for a user. UserTeam narrows the request by work
        /// section, and ProductionBillID names the bill.
        /// </summary>
        public class ZENMEFENGetOrderProductionDataModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }         //客户登录会员ID
            public string UserTeam { get; set; }          //用户工段
            public string ProductionBillID { get; set; }   //电子令牌单据ID
        }
        public partial class ZENMEFENSubmitH5PayModel : PubInterModel
        {
            /// <summary>
            /// This payment request has no member ID field, unlike its neighbours. The bill is
            /// identified only through BillID and BillCode.
            /// </summary>
            public string CollectionType { get; set; }    //收款类型（1=微信H5；2=微信公众号）
            /// <summary>
            /// This class neither generates nor checks the ID. The caller must supply a fresh value
            /// for every trade, because the trailing comment requires uniqueness.
            /// </summary>
            public string TradeBillID { get; set; }        //雪花随机ID或随机流水号(不能重复、必须唯一）
            public string Business_ID { get; set; }        //商户号
            public string Sub_OpenID { get; set; }
            public string App_Auth_Code { get; set; }
            public string Pay_Type { get; set; }
            public string Is_Minipg { get; set; }
            public string BillID { get; set; }             //单据ID
            public string BillCode { get; set; }           //单据号码
            /// <summary>
            /// The bill total and the payment amount are kept as two separate strings, so an amount
            /// different from the total can be expressed. Nothing here compares them or parses
            /// either as a number.
            /// </summary>
            public string BillTotal { get; set; }          //单据总金额
            public string Total_Fee { get; set; }          //支付金额
            public string TradeComment { get; set; }
        }
        public partial class ZENMEFENSubmitWeChatPayDataModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }             //客户登录会员ID
            public string BillID { get; set; }             //单据ID
            public string WeChatPayBillID { get; set; }    //微信收款单据ID
            /// <summary>
            /// The format is fixed only by convention. Because the property is a string, any other
            /// layout also compiles and is passed through unchanged.
            /// </summary>
            public string PaymentTime { get; set; }        //支付时间（按 yyyyMMddHHmmss 的格式传DateTime.Now.ToString("yyyyMMddHHmmss"））
            /// <summary>
            /// The amount is held as text, so the decimal format and currency precision depend on
            /// the sender.
            /// </summary>
            public string PaymentTotal { get; set; }       //支付金额
            public string PaymentID { get; set; }          //支付ID
        }
        public partial class ZENMEFENGetBillNeedToPayDataModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }         //客户登录会员ID
            public string BillID { get; set; }            //单据ID
        }
        /// <summary>
        /// A cancellation request carries the member, the bill and an optional reason. It is
        /// declared non-partial, like the body request above.
        /// </summary>
        public class ZENMEFENOrderBillCancelModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }         //客户登录会员ID
            public string BillID { get; set; }           //单据ID
            public string CancelComment { get; set; }    //作废意见
        }
        public partial class ZENMEFENGetGraspPayQrCodePayStatusModel : PubInterModel
        {
            /// <summary>
            /// Unlike most order requests, this status query identifies the payer both by a WeChat
            /// account ID and a member ID. The trade ID and merchant number locate the payment.
            /// </summary>
            public string WeChatID { get; set; }            //微信ID
            public string ZENMEFENUserID { get; set; }           //客户端登录或扫码的会员ID
            public string TradeBillID { get; set; }         //付款码单据编号
            public string Business_ID { get; set; }         //商户号
        }
        //用户订单业务逻辑区域

        public class ZENMEFENGetGraspBillOfBillListModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BeginDate { get; set; }           //开始单据日期（按下单时间）
            public string EndDate { get; set; }             //结束单据日期（按下单时间）
            /// <summary>
            /// The search mode picks which bill types are listed, and SearchValue adds a status
            /// filter, so the two keywords combine. For example, PTypeBill with Unaudited narrows
            /// the list to unaudited bills of the 1001 type.
            /// </summary>
            public string SearchType { get; set; }          //快捷查询类型（AllPtypeBill=全物品单据；ATypeBill=只查询2001单据类型；PTypeBill=只查询1001单据类型）
            public string SearchValue { get; set; }         //查询值（Unaudited=未审核；UnFinished=未完成；PayAtOnce=需立即核销未结款)
            public string CountNub { get; set; }         //总记录条数服务器接收到客户端发来的值为0时进行（select count）判断
        }
        /// <summary>
        /// Five bill-type keywords are listed for BillType here, while the reconciliation request
        /// types in GetAPARStrModel list only the first three. The extra two keywords are only
        /// described for this request.
        /// </summary>
        public class ZENMEFENGetGraspBillOfBillHeadModel : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BillType { get; set; }      //要查询的掌握点单据类型（useridbill=客户订单；ptypebill=物品掌握点；atypebill=结款掌握点;btypebill_v=到货通知；btypebill_qg=采购补货）
            /// <summary>
            /// For a customer-order BillType, this holds the order ID. For the other types, it
            /// holds the ID of that kind of bill.
            /// </summary>
            public string GraspBillID { get; set; }   //要查询的掌握点单据ID（客户订单时为订单ID
        }
    }



    /// <summary>
    /// Acts purely as a container for the reconciliation request types. Code refers to them through
    /// the outer name, for example GetAPARStrModel.KHTPTypeSerialTrace.
    /// </summary>
    public class GetAPARStrModel
    {
        /// <summary>
        /// Asks for a reconciliation report for one trading unit. BillType chooses which bill
        /// families are counted, and BillGatherStatus chooses between a per-date summary and a
        /// per-bill listing.
        /// </summary>
        public class ZENMEFENGetAPARCheckReport : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }           //用户登录会员ID
            public string BTypeID { get; set; }             //往来单位(对账往来单位,ZENMEFENUserID对应的往来单位)
            /// <summary>
            /// Leaving both dates empty asks for the full history. Filling only one side is not
            /// described, so its meaning rests with the receiver.
            /// </summary>
            public string BeginDate { get; set; }           //开始日期（按单据日期查询，如开始、结束都传空表示全部）
            public string EndDate { get; set; }             //结束日期（按单据日期查询，如开始、结束都传空表示全部）
            public string BillType { get; set; }            //单据类型（AllPTypeBill=包括销售、退货、销收、补款、订单、采购、采退等所有物品单据/PTypeBill=销售、退货、销收、补款/BTypeBill_Buy＝采购及应付);
            public string BillGatherStatus { get; set; }    //单据汇总状态（DateList = 按日期列表，GraspBillList = 以掌握点单据列表）
            public string CountNub { get; set; }         //总记录条数服务器接收到客户端发来的值为0时进行（select count）判断
        }
        /// <summary>
        /// This request and the two that follow have identical fields. Which part of the bill comes
        /// back, whether the header or the item lines of an item bill, or the data of a settlement
        /// bill, depends only on which type is built.
        /// </summary>
        public class ZENMEFENGetAPARCheckBillHeadOfPTypeBill : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BillType { get; set; }      //要查询的掌握点单据类型（useridbill=客户订单；ptypebill=物品掌握点；atypebill=结款掌握点）
            public string GraspBillID { get; set; }   //要查询的掌握点单据ID（客户订单时为订单ID
        }
        /// <summary>
        /// Same fields as the header request. This type is used when the item lines of the bill are
        /// wanted.
        /// </summary>
        public class ZENMEFENGetAPARCheckBillBodyOfPTypeBill : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BillType { get; set; }      //要查询的掌握点单据类型（useridbill=客户订单；ptypebill=物品掌握点；atypebill=结款掌握点）
            public string GraspBillID { get; set; }   //要查询的掌握点单据ID（客户订单时为订单ID
        }
        /// <summary>
        /// Same fields again. This type serves settlement bills rather than item bills.
        /// </summary>
        public class ZENMEFENGetAPARCheckBillDataOfATypeBill : PubInterModel
        {
            public string ZENMEFENUserID { get; set; }     //客户登录会员ID
            public string BillType { get; set; }      //要查询的掌握点单据类型（useridbill=客户订单；ptypebill=物品掌握点；atypebill=结款掌握点）
            public string GraspBillID { get; set; }   //要查询的掌握点单据ID（客户订单时为订单ID
        }
        /// <summary>
        /// Looks up the trace of one barcoded item by its serial number. The WeChat account and
        /// member ID identify who is asking.
        /// </summary>
        public class KHTPTypeSerialTrace : PubInterModel
        {
            public string WeChatID { get; set; }        //微信账户ID
            public string ZENMEFENUserID { get; set; }       //客户端登录或扫码的会员ID
            public string Serial { get; set; }           //条码的序列号
        }
    }



    public partial class GetUserAddressModel
    {
        public partial class ZENMEFENGetUserAddressAddressList : PubInterModel
        {
            public string WeChatID { get; set; }        //微信账户ID
            public string ZENMEFENUserID { get; set; }       //用户登录会员ID
        }
        public partial class ZENMEFENMaintainUserAddressAddress : PubInterModel
        {
            public string WeChatID { get; set; }        //微信账户ID
            public string ZENMEFENUserID { get; set; }       //用户登录会员ID
            /// <summary>
            /// One request type serves both adding and updating, and the keyword decides which.
            /// AddressID matters when an existing address is meant.
            /// </summary>
            public string MaintainMode { get; set; }    //维护类型（add_addr=添加地址;update_addr=更新地址）
            public string AddressID { get; set; }       //地址ID
            public string ConsigneeName { get; set; }   //收货姓名
            public string PhoneNumber { get; set; }     //联系方式
            /// <summary>
            /// Each region level is sent twice, as a code and as a display name. Nothing in this
            /// class keeps a code and its name consistent, so both have to be set together.
            /// </summary>
            public string ProvinceID { get; set; }      //省代码（数据库中使用）
            public string CityID { get; set; }          //市代码（数据库中使用）
            public string AreaID { get; set; }          //区域代码（数据库中使用）
            public string StreetID { get; set; }        //街道代码（数据库中使用）
            public string ProvinceName { get; set; }    //省名称（显示）
            public string CityName { get; set; }        //市化镇名称（显示）
            public string AreaName { get; set; }        //区域名,县等非最后一级前缀（显示）
            public string StreetName { get; set; }      //镇,街道名称（显示）
            public string Address { get; set; }         //详细地址
            /// <summary>
            /// The coordinates are strings, so the decimal format and any range check on latitude
            /// and longitude depend on the sender.
            /// </summary>
            public string Longitude { get; set; }       //地址坐标经度
            public string Latitude { get; set; }        //地址坐标纬度
            /// <summary>
            /// The flag is text rather than bool, so the receiver decides which string counts as
            /// true.
            /// </summary>
            public string IsDefault { get; set; }       //是否设为默认
            public string Label { get; set; }           //B面家，S面公司
            public string Comment { get; set; }         //备注
        }
        public partial class ZENMEFENDeleteUserAddressAddress : PubInterModel
        {
            public string WeChatID { get; set; }        //微信账户ID
            public string ZENMEFENUserID { get; set; }       //用户登录会员ID
            /// <summary>
            /// Deletion needs only the owner identifiers and the AddressID. No other address fields
            /// are sent.
            /// </summary>
            public string AddressID { get; set; }       //地址ID
        }
    }

    /// <summary>
    /// Pairs a display value with a colour string. The lower-case property names are kept exactly
    /// as written, so anything that serializes by property name emits them in lower case.
    /// </summary>
    public class TemplateDataItem
    {
        /// <summary>
        /// Declaring this constructor removes the implicit parameterless one, so every instance
        /// needs at least a value argument. For example, new TemplateDataItem("abc") sets value to
        /// "abc" and color to the default "#173177".
        /// </summary>
        public TemplateDataItem(string v, string c = "#173177")
        {
            this.value = v;
            this.color = c;
        }
        public string value { get; set; }
        public string color { get; set; }
    }
    /// <summary>
    /// Describes one detail row of a bill. Every field-backed property only stores and returns its
    /// field, with no validation or derived values. Most fields start as empty strings, but the
    /// distribution total, the STypeID_ and BillNumberID fields, and all auto-properties start as
    /// null, and Num starts at 0.
    /// </summary>
    public class Belrator_BillIndex_List
    {
        /// <summary>
        /// Has no initializer, unlike most fields below, so DistTotal reads null until it is set.
        /// </summary>
        private string _DistTotal;

        /// <summary>
        /// The row number is an int here, whereas Belrator_EmBaiCusPlan and
        /// Belrator_EmBaiCusPlan_list keep Num as a string.
        /// </summary>
        private int _num;

        private string _stypeid_;

        private string _billnumberid;

        private string _detailrowid = "";

        private string _ColorID = "";

        private string _ColorName = "";

        private string _SizeID = "";

        private string _SizeName = "";

        private string _usedType = "";

        private string _ptypeid_ = "";

        private string _ptypename = "";

        private string _ktypeid_ = "";

        private string _ktypeid2_ = "";

        private string _unitid_ = "";

        private string _uintnum = "";

        private string _uintname = "";

        private string _uintrate = "";

        private string _pdaqty = "";

        private string _pdaprice = "";

        private string _pdadiscount = "";

        private string _pdadistprice = "";

        /// <summary>
        /// string.Empty and "" are the same value, so this field starts empty just like the ones
        /// initialized with "".
        /// </summary>
        private string _goodsorder = string.Empty;

        private string _goodsnumber = "";

        private string _producedate = "";

        private string _validdate = "";

        private string _serial = "";

        private string _ParBarcode = "";

        private string _PackQty = "";

        private string _PreferenTotal = "";

        private string _StockQty = "";

        private string _comment = "";

        private string _BrandTypeID = "";

        private string _detailType = string.Empty;

        private string _orderID = string.Empty;

        /// <summary>
        /// This field has no leading underscore. It is exposed through the Stockuniqueid property,
        /// whose casing differs from StockUniqueID in Belrator_BillSubmitOfInventoryControl.
        /// </summary>
        private string stockuniqueid = string.Empty;
        /// <summary>
        /// This auto-property has no initializer, so it reads null, not empty, until it is
        /// assigned.
        /// </summary>
        public string PriceType { get; set; }
        /// <summary>
        /// Stores the quantity as text. No property of this row reads or adjusts it.
        /// </summary>
        public string StockQty
        {
            get
            {
                return this._StockQty;
            }
            set
            {
                this._StockQty = value;
            }
        }


        public string UsedType
        {
            get
            {
                return this._usedType;
            }
            set
            {
                this._usedType = value;
            }
        }


        /// <summary>
        /// Stored only. Nothing in this class computes the total from quantity and price, so a
        /// caller that changes PDAQty or PDAPrice must also update this value.
        /// </summary>
        public string DistTotal
        {
            get
            {
                return this._DistTotal;
            }
            set
            {
                this._DistTotal = value;
            }
        }


        public string PreferenTotal
        {
            get
            {
                return this._PreferenTotal;
            }
            set
            {
                this._PreferenTotal = value;
            }
        }

        public string PackQty
        {
            get
            {
                return this._PackQty;
            }
            set
            {
                this._PackQty = value;
            }
        }
        public string ParBarcode
        {
            get
            {
                return this._ParBarcode;
            }
            set
            {
                this._ParBarcode = value;
            }
        }

        /// <summary>
        /// The property name differs from its field only in the first letter, so a rename must keep
        /// both in step.
        /// </summary>
        public string Stockuniqueid
        {
            get
            {
                return this.stockuniqueid;
            }
            set
            {
                this.stockuniqueid = value;
            }
        }

        public string SizeID
        {
            get
            {
                return this._SizeID;
            }
            set
            {
                this._SizeID = value;
            }
        }


        public string ColorID
        {
            get
            {
                return this._ColorID;
            }
            set
            {
                this._ColorID = value;
            }
        }


        public string ColorName
        {
            get
            {
                return this._ColorName;
            }
            set
            {
                this._ColorName = value;
            }
        }


        public string SizeName
        {
            get
            {
                return this._SizeName;
            }
            set
            {
                this._SizeName = value;
            }
        }

        /// <summary>
        /// Being an int, this defaults to 0, unlike the string properties, which default to empty
        /// or null.
        /// </summary>
        public int Num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }

        public string BrandTypeID
        {
            get
            {
                return this._BrandTypeID;
            }
            set
            {
                this._BrandTypeID = value;
            }
        }


        /// <summary>
        /// The trailing underscore is part of the public name, as with STypeID_, PTypeID_,
        /// KTypeID_, KTypeID2_ and UnitID_. Name-based mapping to types without the underscore,
        /// such as Belrator_BillSubmitOfInventoryControl, does not pair these.
        /// </summary>
        public string DetailType_
        {
            get
            {
                return this._detailType;
            }
            set
            {
                this._detailType = value;
            }
        }


        /// <summary>
        /// Has no initializer, so this reads null until it is set, while DetailRowID next to it
        /// reads empty.
        /// </summary>
        public string BillNumberID
        {
            get
            {
                return this._billnumberid;
            }
            set
            {
                this._billnumberid = value;
            }
        }

        public string DetailRowID
        {
            get
            {
                return this._detailrowid;
            }
            set
            {
                this._detailrowid = value;
            }
        }


        /// <summary>
        /// Backed by a field without an initializer, so this reads null by default.
        /// </summary>
        public string STypeID_
        {
            get
            {
                return this._stypeid_;
            }
            set
            {
                this._stypeid_ = value;
            }
        }

        public string PTypeID_
        {
            get
            {
                return this._ptypeid_;
            }
            set
            {
                this._ptypeid_ = value;
            }
        }


        public string PTypeName
        {
            get
            {
                return this._ptypename;
            }
            set
            {
                this._ptypename = value;
            }
        }


        public string KTypeID_
        {
            get
            {
                return this._ktypeid_;
            }
            set
            {
                this._ktypeid_ = value;
            }
        }


        /// <summary>
        /// A second stock ID is kept next to KTypeID_. The row itself gives no rule about when each
        /// one is filled.
        /// </summary>
        public string KTypeID2_
        {
            get
            {
                return this._ktypeid2_;
            }
            set
            {
                this._ktypeid2_ = value;
            }
        }


        public string UnitID_
        {
            get
            {
                return this._unitid_;
            }
            set
            {
                this._unitid_ = value;
            }
        }


        public string UintNum
        {
            get
            {
                return this._uintnum;
            }
            set
            {
                this._uintnum = value;
            }
        }


        public string UintName
        {
            get
            {
                return this._uintname;
            }
            set
            {
                this._uintname = value;
            }
        }


        public string UintRate
        {
            get
            {
                return this._uintrate;
            }
            set
            {
                this._uintrate = value;
            }
        }


        /// <summary>
        /// The PDA quantity, price, discount and discounted price are four independent strings.
        /// Setting PDAPrice and PDADiscount leaves PDADistPrice unchanged, because no property
        /// derives another.
        /// </summary>
        public string PDAQty
        {
            get
            {
                return this._pdaqty;
            }
            set
            {
                this._pdaqty = value;
            }
        }


        public string PDAPrice
        {
            get
            {
                return this._pdaprice;
            }
            set
            {
                this._pdaprice = value;
            }
        }


        public string PDADiscount
        {
            get
            {
                return this._pdadiscount;
            }
            set
            {
                this._pdadiscount = value;
            }
        }


        public string PDADistPrice
        {
            get
            {
                return this._pdadistprice;
            }
            set
            {
                this._pdadistprice = value;
            }
        }


        /// <summary>
        /// The casing GoodSorder differs from GoodsOrder in the inventory-control class, so copying
        /// by exact name between the two drops this value.
        /// </summary>
        public string GoodSorder
        {
            get
            {
                return this._goodsorder;
            }
            set
            {
                this._goodsorder = value;
            }
        }


        public string GoodsNumber
        {
            get
            {
                return this._goodsnumber;
            }
            set
            {
                this._goodsnumber = value;
            }
        }


        /// <summary>
        /// The production and expiry dates are strings with no format enforced here, and nothing
        /// checks that the expiry date falls after the production date.
        /// </summary>
        public string ProduceDate
        {
            get
            {
                return this._producedate;
            }
            set
            {
                this._producedate = value;
            }
        }


        public string ValidDate
        {
            get
            {
                return this._validdate;
            }
            set
            {
                this._validdate = value;
            }
        }


        public string Serial
        {
            get
            {
                return this._serial;
            }
            set
            {
                this._serial = value;
            }
        }


        public string Comment
        {
            get
            {
                return this._comment;
            }
            set
            {
                this._comment = value;
            }
        }


        /// <summary>
        /// Starts as string.Empty rather than null, so a row that never gets an order reads an
        /// empty ID.
        /// </summary>
        public string OrderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                this._orderID = value;
            }
        }
        /// <summary>
        /// This and the auto-properties below have no initializers and read null by default, unlike
        /// the field-backed properties above, which mostly read empty.
        /// </summary>
        public string GroupPType { get; set; }
        public string GroupPTypeID { get; set; }//组合物品ID(YHConst.ItemEdition_BillIndex专用)
        public string PromoUUID { get; set; }//商家发布促销活动的唯一ID(YHConst.ItemEdition_BillIndex专用)

        public string OrderCode { get; set; }//前台订单号(YHConst.ItemEdition_BillIndex专用)
        public string CargoID { get; set; }//物料号(YHConst.ItemEdition_BillIndex专用)
        public string CargoID2 { get; set; }//账户号(YHConst.ItemEdition_BillIndex专用)
    }

    /// <summary>
    /// Describes one inventory-control row for a submitted bill, using only auto-properties. SysID
    /// defaults to 0 and every string defaults to null. Several names match the bill detail row
    /// except for underscores or casing, for example KTypeID versus KTypeID_, so values have to be
    /// copied explicitly between the two.
    /// </summary>
    public class Belrator_BillSubmitOfInventoryControl
    {
        public int SysID { get; set; }
        public string BillNumberID { get; set; }
        public string BillTag { get; set; }
        public string UsedType { get; set; }
        public string GroupPType { get; set; }
        public string KTypeID { get; set; }
        public string CargoID { get; set; }
        public string KWTypeID { get; set; }
        public string PTypeID { get; set; }
        public string GoodsNumber { get; set; }
        public string ProduceDate { get; set; }
        public string ValidDate { get; set; }
        public string CostPrice { get; set; }
        public string GoodsOrder { get; set; }
        public string StockUniqueID { get; set; }
        public string GoodsBatchID { get; set; }
        /// <summary>
        /// A free-text switch. Its possible values are not defined in this class.
        /// </summary>
        public string InventoryControl { get; set; }
        /// <summary>
        /// The base quantity and the stock quantity are separate strings, and no conversion between
        /// them happens here.
        /// </summary>
        public string BaseQty { get; set; }
        public string StockQty { get; set; }
        public string Comment { get; set; }
        public string OrderID { get; set; }
    }
    /// <summary>
    /// Describes a plan record. _num has no initializer, so Num reads null, while every other
    /// property reads empty until it is set.
    /// </summary>
    public class Belrator_EmBaiCusPlan
    {

        private string _num;

        private string _billid = "";

        private string _ETypeid = "";

        private string _Name = "";

        private string _ETypeName = "";

        private string _BillDate = "";

        private string _address = "";

        private string _comment = "";

        private string _deleted = "";

        private string _isstop = "";

        private string _xiwamaxtime = "";

        public string Address
        {
            get
            {
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }

        /// <summary>
        /// The lower-case public name is kept exactly as written. The same property appears in
        /// Belrator_EmBaiCusPlan_list.
        /// </summary>
        public string xiwamaxtime
        {
            get
            {
                return this._xiwamaxtime;
            }
            set
            {
                this._xiwamaxtime = value;
            }
        }

        public string Num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }


        public string Billid
        {
            get
            {
                return this._billid;
            }
            set
            {
                this._billid = value;
            }
        }


        public string ETypeid
        {
            get
            {
                return this._ETypeid;
            }
            set
            {
                this._ETypeid = value;
            }
        }


        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }


        public string ETypeName
        {
            get
            {
                return this._ETypeName;
            }
            set
            {
                this._ETypeName = value;
            }
        }


        public string BillDate
        {
            get
            {
                return this._BillDate;
            }
            set
            {
                this._BillDate = value;
            }
        }


        public string Comment
        {
            get
            {
                return this._comment;
            }
            set
            {
                this._comment = value;
            }
        }


        /// <summary>
        /// Deleted and Isstop are text flags, not bool, so the receiver decides which strings mean
        /// true.
        /// </summary>
        public string Deleted
        {
            get
            {
                return this._deleted;
            }
            set
            {
                this._deleted = value;
            }
        }


        public string Isstop
        {
            get
            {
                return this._isstop;
            }
            set
            {
                this._isstop = value;
            }
        }


    }

    /// <summary>
    /// Describes an image or line record. It has a Billid property of the same name as the plan
    /// class, but nothing here enforces a link between the two. Num reads null by default, and the
    /// other field-backed properties read empty.
    /// </summary>
    public class Belrator_EmBaiCusPlan_list
    {

        private string _num;

        private string _billid = "";

        private string _image = "";

        private string _Sort = "";

        private string _comment = "";

        private string _deleted = "";

        private string _isstop = "";

        private string _xiwamaxtime = "";

        public string Num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }


        /// <summary>
        /// Ordering is held as a string, so sorting on it directly compares text. For example, "10"
        /// sorts before "9" unless it is converted to a number first.
        /// </summary>
        public string Sort
        {
            get
            {
                return this._Sort;
            }
            set
            {
                this._Sort = value;
            }
        }
        public string xiwamaxtime
        {
            get
            {
                return this._xiwamaxtime;
            }
            set
            {
                this._xiwamaxtime = value;
            }
        }

        public string Billid
        {
            get
            {
                return this._billid;
            }
            set
            {
                this._billid = value;
            }
        }


        /// <summary>
        /// The only auto-property in this class, so it reads null rather than empty until it is
        /// assigned.
        /// </summary>
        public string BTypeRecID { get; set; }


        public string Image
        {
            get
            {
                return this._image;
            }
            set
            {
                this._image = value;
            }
        }


        public string Comment
        {
            get
            {
                return this._comment;
            }
            set
            {
                this._comment = value;
            }
        }


        public string Deleted
        {
            get
            {
                return this._deleted;
            }
            set
            {
                this._deleted = value;
            }
        }


        public string Isstop
        {
            get
            {
                return this._isstop;
            }
            set
            {
                this._isstop = value;
            }
        }


    }
    public partial class Belrator_FunctionHelpDescription
    {
        /// <summary>
        /// Maps a function's identifier to its on-screen title and its explanatory text.
        /// </summary>
        public string FunctionName { get; set; }    //功能名称(标识名)
        public string TitleName { get; set; }       //标题名-即，界面名称
        public string Explain { get; set; }         //功能说明
        public string Comment { get; set; }         //备注
    }
    /// <summary>
    /// Describes a notice with its sender and receiver. Num is an int that defaults to 0, and every
    /// string field starts empty, except PushType, an auto-property that starts null.
    /// </summary>
    public class Belrator_ManageNotice
    {

        private int _num;

        private string _noticetitle = "";

        private string _content = "";

        private string _time = "";

        private string _employeeid = "";

        private string _ReciveID = "";

        private string _ReciveName = "";

        private string _employeename = "";

        public int Num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }

        public string ReciveName
        {
            get
            {
                return this._ReciveName;
            }
            set
            {
                this._ReciveName = value;
            }
        }
        /// <summary>
        /// The receiver ID and name are separate values. Nothing here checks that they describe the
        /// same person.
        /// </summary>
        public string ReciveID
        {
            get
            {
                return this._ReciveID;
            }
            set
            {
                this._ReciveID = value;
            }
        }


        public string NoticeTitle
        {
            get
            {
                return this._noticetitle;
            }
            set
            {
                this._noticetitle = value;
            }
        }


        public string Content
        {
            get
            {
                return this._content;
            }
            set
            {
                this._content = value;
            }
        }


        /// <summary>
        /// The time is held as a string with no format fixed at this level.
        /// </summary>
        public string Time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }


        public string EmployeeID
        {
            get
            {
                return this._employeeid;
            }
            set
            {
                this._employeeid = value;
            }
        }


        public string EmployeeName
        {
            get
            {
                return this._employeename;
            }
            set
            {
                this._employeename = value;
            }
        }

        public string PushType { get; set; }
    }
    public partial class Belrator_PtypeCollectionEntity
    {
        /// <summary>
        /// Nub is text while PtypeRecID is an int, so an unset record ID reads 0 rather than null.
        /// </summary>
        public string Nub { get; set; }

        public string LoginId { get; set; }

        public int PtypeRecID { get; set; }

        public string Createdate { get; set; }

        public string PtypeType { get; set; }


    }
    public partial class Belrator_Register
    {

        /// <summary>
        /// No field in this class has an initializer, so every property reads null until it is
        /// assigned.
        /// </summary>
        private string _FirstStartTime;

        private string _RegisterTime;

        private string _pchardware;

        private string _RegisterEndTime;

        /// <summary>
        /// The user count is a string, so a caller has to parse it before comparing or doing
        /// arithmetic with it.
        /// </summary>
        private string _RegisterUsercount;

        /// <summary>
        /// Stores hardware details as one opaque string. The class does not inspect or compare it.
        /// </summary>
        private string _RegisterHardWareInfo;

        private string _Type;

        private string _IsStop;

        public string FirstStartTime
        {
            get
            {
                return this._FirstStartTime;
            }
            set
            {
                this._FirstStartTime = value;
            }
        }


        public string Pchardware
        {
            get
            {
                return this._pchardware;
            }
            set
            {
                this._pchardware = value;
            }
        }


        public string RegisterTime
        {
            get
            {
                return this._RegisterTime;
            }
            set
            {
                this._RegisterTime = value;
            }
        }


        public string RegisterEndTime
        {
            get
            {
                return this._RegisterEndTime;
            }
            set
            {
                this._RegisterEndTime = value;
            }
        }


        public string RegisterUsercount
        {
            get
            {
                return this._RegisterUsercount;
            }
            set
            {
                this._RegisterUsercount = value;
            }
        }


        public string RegisterHardWareInfo
        {
            get
            {
                return this._RegisterHardWareInfo;
            }
            set
            {
                this._RegisterHardWareInfo = value;
            }
        }


        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }


        public string IsStop
        {
            get
            {
                return this._IsStop;
            }
            set
            {
                this._IsStop = value;
            }
        }
    }

    public partial class RegisterUserInfo
    {
        /// <summary>
        /// Every value is an auto-property string that reads null until set. The state is free
        /// text, so its allowed values are not fixed here.
        /// </summary>
        public string DeviceID { get; set; }
        public string BeginDate { get; set; }
        public string LastDate { get; set; }
        public string State { get; set; }
        public string Comment { get; set; }
    }
    public partial class MethodClass
    {
        /// <summary>
        /// Describes a method call. Method names the operation, and ReqData carries the payload.
        /// </summary>
        public string Method { get; set; }
        public string Date { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// Typed as object, so any payload compiles. A consumer must cast or convert it to the
        /// shape it expects.
        /// </summary>
        public object ReqData { get; set; }//子类结构，或对象，返回类型的集合
    }


    public class SubmitProductRegModel
    {
        /// <summary>
        /// Every code in this registration request is a string with allowed values listed in its
        /// trailing comment. No check here rejects a value outside those lists.
        /// </summary>
        public string DesCode { get; set; }         //所属服务器标识码（0001默认服务器，0002、0003其它服务器）
        public string ProductCode { get; set; }     //产品识别码（1000非零售版(标准版);1001掌上通;1002标准版;2001小程序;3001扫码机）
        public string GraspEdition { get; set; }    //掌上通专用（A=掌上通BASIC版；B=掌上通运营版；C=掌上通专业版；D=掌上通电批版；E=掌上通门店版；Z=掌上通授权管理版）
        public string GraspDogNo { get; set; }      //掌上通专用（如是掌上通产品:授权管理版的加密锁型号:WK02-20000;电批版的加密锁型号:WK03-31560;BS版的加密锁型号:WK03-31210）（如是其它版取值说明:三位或二位客户代码）
        public string GraspGMCloud { get; set; }    //掌上通专用（Y=使用挂接，N=不使用挂接）
        /// <summary>
        /// The single-edition and multi-edition forms are told apart only by content, as the
        /// comma-joined form shows. This class does not split or validate it.
        /// </summary>
        public string CodeNumber { get; set; }      //注册码（15位后台生成的注册唯一码（如需开多版，以","相连12位））
        public string PayType { get; set; }         //支付方式(1=按用户数付费，2=按设备数付费）
        public string RegType { get; set; }         //注册码类型（0000=开通全部功能模块和功能，0001=开通掌上通主体+营销管理模块，0002=仅开通掌上通主体）
        /// <summary>
        /// The user count is held as text, so it has to be parsed before use together with PayType.
        /// </summary>
        public string RegUserNum { get; set; }      //用户数
        public string Version { get; set; }         //软件版本
        public string ProName { get; set; }         //省名称
        public string CityName { get; set; }        //城市名称
        public string Compary { get; set; }         //公司名称
        public string Person { get; set; }          //联系人
        public string Mobile { get; set; }          //手机号码
    }
    public partial class ServerRegDecode
    {
        /// <summary>
        /// Pairs the code the user typed with the client hardware information that is sent along
        /// with it.
        /// </summary>
        public string CodeNumber { get; set; }    //输入的注册码
        public string ActivationCode { get; set; }//客户端硬件信息
    }
    public partial class RegisterReturnModel
    {
        /// <summary>
        /// A generic reply of a code, a message and a payload. ReValue is an object, so receivers
        /// must know from the code or the call which type to expect.
        /// </summary>
        public string ReCode { get; set; }
        public string ReMessage { get; set; }
        public object ReValue { get; set; }
    }
    /// <summary>
    /// Groups the request types for selection lists. Most of them page with Page defaulting to 1
    /// and PageSize to 50, so an unfilled request asks for the first page of 50 rows.
    /// </summary>
    public class Belrator_Select_Model
    {
        public class BtypeListModel
        {
            public string Type { get; set; }
            public string SearchValue { get; set; }
            /// <summary>
            /// An int flag defaulting to 0. Setting it nonzero is the way to restrict the list to
            /// customer trading units.
            /// </summary>
            public int OnlyBtype { get; set; } = 0;//是否只显示客户往来单位
            /// <summary>
            /// ParID gives a parent ID for browsing one level of a tree. Leaving it null means no
            /// parent is sent.
            /// </summary>
            public string ParID { get; set; }

            public int Page { get; set; } = 1;
            public int PageSize { get; set; } = 50;
        }

        /// <summary>
        /// Has the same search and paging shape as the trading-unit list, minus the customer-only
        /// flag.
        /// </summary>
        public class EmployeeListModel
        {
            public string Type { get; set; }
            public string SearchValue { get; set; }
            public string ParID { get; set; }

            public int Page { get; set; } = 1;
            public int PageSize { get; set; } = 50;
        }
        public class StockListModel
        {
            public string Type { get; set; }
            public string SearchValue { get; set; }
            public string ParID { get; set; }

            public int Page { get; set; } = 1;
            public int PageSize { get; set; } = 50;
        }
        public class UserListModel
        {
            /// <summary>
            /// Convert.ToString on a string returns that same string, so the default is simply
            /// "PTypeID". This is the only list request here with a preset Type.
            /// </summary>
            public string Type { get; set; } = Convert.ToString("PTypeID");
            public string SearchValue { get; set; }
            public int Page { get; set; } = 1;
            public int PageSize { get; set; } = 50;
        }
        /// <summary>
        /// Carries only a user ID, which starts as an empty string. It has no search or paging
        /// fields.
        /// </summary>
        public class LodeListModel
        {

            public string UserID { get; set; } = "";


        }
        /// <summary>
        /// Has the same shape as the stock and employee list requests: a type, a search value, a
        /// parent ID and paging defaults.
        /// </summary>
        public class PtypeListModel
        {
            public string Type { get; set; }
            public string SearchValue { get; set; }
            public string ParID { get; set; }

            public int Page { get; set; } = 1;
            public int PageSize { get; set; } = 50;
        }
    }
    /// <summary>
    /// Describes one sign-in record with location, timing and mileage. No field has an initializer,
    /// so every property reads null until it is set. Every value, including coordinates and
    /// mileage, is text.
    /// </summary>
    public class Belrator_Signing
    {
        private string _employeeid;

        private string _lodeid;

        private string _employeename;

        private string _departmentid;

        private string _departmentname;

        private string _time;

        private string _longitude;

        private string _latitude;

        private string _address;

        private string _accuracy;

        private string _endtime;

        private string _comment;

        private string _qiantype;

        private string _onlinetype;

        private string _obligate;

        private string _obligate1;

        private string _obligate2;

        private string _obligate3;

        private string _btypeId;

        private string _BTypeName;

        private string _DayMileage;

        /// <summary>
        /// The trip mileage and the daily mileage are separate strings. Nothing here adds one into
        /// the other.
        /// </summary>
        private string _Mileage;

        private string _BetweenTime;

        private string _LoadTime;

        private string _LeaveAddress;

        public string QianType
        {
            get
            {
                return this._qiantype;
            }
            set
            {
                this._qiantype = value;
            }
        }
        public string LeaveAddress
        {
            get
            {
                return this._LeaveAddress;
            }
            set
            {
                this._LeaveAddress = value;
            }
        }
        public string Lodeid
        {
            get
            {
                return this._lodeid;
            }
            set
            {
                this._lodeid = value;
            }
        }


        public string LoadTime
        {
            get
            {
                return this._LoadTime;
            }
            set
            {
                this._LoadTime = value;
            }
        }
        /// <summary>
        /// The time span is held as text alongside LoadTime and Endtime. It is not computed from
        /// them here.
        /// </summary>
        public string BetweenTime
        {
            get
            {
                return this._BetweenTime;
            }
            set
            {
                this._BetweenTime = value;
            }
        }
        public string Mileage
        {
            get
            {
                return this._Mileage;
            }
            set
            {
                this._Mileage = value;
            }
        }
        public string DayMileage
        {
            get
            {
                return this._DayMileage;
            }
            set
            {
                this._DayMileage = value;
            }
        }
        public string OnLinetype
        {
            get
            {
                return this._onlinetype;
            }
            set
            {
                this._onlinetype = value;
            }
        }

        public string EmployeeID
        {
            get
            {
                return this._employeeid;
            }
            set
            {
                this._employeeid = value;
            }
        }


        public string Endtime
        {
            get
            {
                return this._endtime;
            }
            set
            {
                this._endtime = value;
            }
        }
        public string BTypeName
        {
            get
            {
                return this._BTypeName;
            }
            set
            {
                this._BTypeName = value;
            }
        }

        public string EmployeeName
        {
            get
            {
                return this._employeename;
            }
            set
            {
                this._employeename = value;
            }
        }


        public string DepartmentID
        {
            get
            {
                return this._departmentid;
            }
            set
            {
                this._departmentid = value;
            }
        }


        public string DepartmentName
        {
            get
            {
                return this._departmentname;
            }
            set
            {
                this._departmentname = value;
            }
        }


        public string Time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }


        /// <summary>
        /// The lower-case names longitude and latitude are kept exactly as written, unlike the
        /// Longitude and Latitude in the address model.
        /// </summary>
        public string longitude
        {
            get
            {
                return this._longitude;
            }
            set
            {
                this._longitude = value;
            }
        }


        public string latitude
        {
            get
            {
                return this._latitude;
            }
            set
            {
                this._latitude = value;
            }
        }


        public string Address
        {
            get
            {
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }


        public string Accuracy
        {
            get
            {
                return this._accuracy;
            }
            set
            {
                this._accuracy = value;
            }
        }


        public string Comment
        {
            get
            {
                return this._comment;
            }
            set
            {
                this._comment = value;
            }
        }


        /// <summary>
        /// The four obligate properties are general-purpose string slots with no meaning assigned
        /// in this class.
        /// </summary>
        public string obligate
        {
            get
            {
                return this._obligate;
            }
            set
            {
                this._obligate = value;
            }
        }


        public string obligate1
        {
            get
            {
                return this._obligate1;
            }
            set
            {
                this._obligate1 = value;
            }
        }


        public string obligate2
        {
            get
            {
                return this._obligate2;
            }
            set
            {
                this._obligate2 = value;
            }
        }


        public string obligate3
        {
            get
            {
                return this._obligate3;
            }
            set
            {
                this._obligate3 = value;
            }
        }


        public string BtypeId
        {
            get
            {
                return this._btypeId;
            }
            set
            {
                this._btypeId = value;
            }
        }


    }

    public partial class Belrator_UpimageModel
    {
        /// <summary>
        /// Stays null until the Lupimage getter or setter touches it.
        /// </summary>
        private List<Belrator_UpimageDetaModel> _lupimage;
        public string Num { get; set; }
        public string ImgIn { get; set; }
        public string Name { get; set; }
        public string billdate { get; set; }
        public string comment { get; set; }
        public string typename { get; set; }
        public string loginname { get; set; }
        public string times { get; set; }
        public string address { get; set; }
        public string viewName { get; set; }
        public string viewId { get; set; }
        /// <summary>
        /// The getter creates an empty list on first read, so a reader never gets null. For
        /// example, after the property is set to null, the next read returns a new list with Count
        /// 0. Items added to the returned list go straight into the stored instance.
        /// </summary>
        public List<Belrator_UpimageDetaModel> Lupimage
        {
            get
            {
                if (this._lupimage == null)
                {
                    this._lupimage = new List<Belrator_UpimageDetaModel>();
                }
                return this._lupimage;
            }
            set
            {
                this._lupimage = value;
            }
        }
    }
}
