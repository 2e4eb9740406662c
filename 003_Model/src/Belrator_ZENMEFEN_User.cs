using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using Model;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace Model
{
    /// <summary>
    ///商客通用户
    /// </summary>
    public partial class Belrator_ZENMEFEN_User: PubInterModel
    {
        /// <summary>
        /// SysID, UserTeam, BindStatus, SettlementWay, IsStop and Deleted are ints and default to 0
        /// when absent from JSON, which is indistinguishable from an explicit 0.
        /// </summary>
        public Belrator_ZENMEFEN_User() { }

        /// <summary>
        /// SysID
        /// </summary>
        public int SysID { get; set; }
        /// <summary>
        /// UserTeam
        /// </summary>
        public int UserTeam { get; set; }
        /// <summary>
        /// ZENMEFENUserID
        /// </summary>
        public string ZENMEFENUserID { get; set; }
        /// <summary>
        /// WeChatID
        /// </summary>
        public string WeChatID { get; set; }
        /// <summary>
        /// STypeID
        /// </summary>
        public string STypeID { get; set; }
        /// <summary>
        /// BTypeID
        /// </summary>
        public string BTypeID { get; set; }
        /// <summary>
        /// BindStatus
        /// </summary>
        public int BindStatus { get; set; }
        /// <summary>
        /// BTypeName
        /// </summary>
        public string BTypeName { get; set; }
        /// <summary>
        /// PassWord
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// Person
        /// </summary>
        public string Person { get; set; }
        /// <summary>
        /// Mobile
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// These link the shop user to back-office employee, user and warehouse records and to a
        /// pricing rule and scheme, all held as strings.
        /// </summary>
        public string GraspETypeID { get; set; }
        public string GraspUserID { get; set; }
        public string GraspKTypeID { get; set; }
        public string PriceRule { get; set; }
        public string PriceType { get; set; }
        public int SettlementWay { get; set; }
        /// <summary>
        /// Login times are kept as text, so ordering or comparing them depends on the format the
        /// source writes.
        /// </summary>
        public string FirstLoginTime { get; set; }
        public string LastLoginTime { get; set; }

        /// <summary>
        /// IsStop
        /// </summary>
        public int IsStop { get; set; }
        /// <summary>
        /// Deleted
        /// </summary>
        public int Deleted { get; set; }
        /// <summary>
        /// No rule on these two is enforced here; they pass through unchanged.
        /// </summary>
        public string XiwaMaxTime { get; set; }
        public string Explain { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }
    }

    /// <summary>
    /// BillHead and BillBody are created on first read, so code reading them never sees null and
    /// can add lines directly; assigning null only resets them until the next read.
    /// </summary>
    public partial class ZENMEFENSubmitBillReqData : PubInterModel
    {
        private BillHead _BillHead;
        /// <summary>
        /// 小票主表信息
        /// </summary>
        public BillHead BillHead { get { if (_BillHead == null) { _BillHead = new BillHead(); return _BillHead; } else return _BillHead; } set => _BillHead = value; }
        /// <summary>
        /// Json.NET reads this getter before filling the list, so deserialized lines are added to
        /// the lazily created list rather than a replacement.
        /// </summary>
        private List<BillBody> _BillBody;

        /// <summary>
        /// 小票从表信息
        /// </summary>
        public List<BillBody> BillBody { get { if (_BillBody == null) { _BillBody = new List<BillBody>(); return _BillBody; } else return _BillBody; } set => _BillBody = value; }


        /// <summary>
        /// 商客通用户ID
        /// </summary>
        public string ZENMEFENUserID { get; set; }

        /// <summary>
        /// 往来帐户ID
        /// </summary>
        public string BTypeID { get; set; }

        /// <summary>
        /// 价格政策
        /// </summary>
        public string PriceRule { get; set; }

        /// <summary>
        /// 价格方案
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 购物车类型
        /// </summary>
        public string CartType { get; set; }
    }

    /// <summary>
    /// CountNub is a string count of colours and specifications to show; it is not parsed here.
    /// </summary>
    public class ZENMEFENGetShoppingCartPTypeDataReqData : PubInterModel
    {
        /// <summary>
        /// 商客通用户ID
        /// </summary>
        public string ZENMEFENUserID { get; set; }

        /// <summary>
        /// 往来帐户ID
        /// </summary>
        public string BTypeID { get; set; }

        /// <summary>
        /// 分店ID
        /// </summary>
        public string GraspKTypeID { get; set; }

        /// <summary>
        /// 价格政策
        /// </summary>
        public string PriceRule { get; set; }

        /// <summary>
        /// 价格方案
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 购物车类型"MicroMallShoppingCart":微商城的购物车，"PatternShoppingCart":款式方案的购物车
        /// </summary>
        public string CartType { get; set; }

        /// <summary>
        /// 展示的颜色和规格的数量
        /// </summary>
        public string CountNub { get; set; }
    }

    /// <summary>
    /// 小票主表信息
    /// </summary>
    public class BillHead
    {
        /// <summary>
        /// BillID starts as an empty string, not null, so an unset bill id serializes as empty
        /// text.
        /// </summary>
        private string _BillID = "";
        public string BillID { get => _BillID; set => _BillID = value; }
        /// <summary>
        /// 到货日期
        /// </summary>
        public string ArriveDate { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string ConsigneeName { get; set; }

        /// <summary>
        /// 收货人移动电话
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 街道
        /// </summary>
        public string StreetName { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 地址ID
        /// </summary>
        public string AddressID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }
    }

    /// <summary>
    /// 小票从表信息
    /// </summary>
    public class BillBody
    {


        /// <summary>
        /// 购物车ID
        /// </summary>
        public string ShoppingCartID { get; set; }


    }
}
