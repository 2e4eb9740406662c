using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// 客户通用Api请求参数模型
    /// </summary>
    public partial class ZenmefenRequestParaModel
    {
        /// <summary>
        /// Token starts as an empty string rather than null, so a request serialized before a token
        /// is assigned still carries the key with an empty value.
        /// </summary>
        private string token = "";
        public ZenmefenRequestParaModel() { }

        public string Method { get; set; }
        public string Date { get; set; }
        public string Token { get => token; set => token = value; }
        /// <summary>
        /// ReqData is typed as object so any request model can ride in it; Json.NET serializes its
        /// runtime type, but reading it back yields a JObject that must be converted by the caller.
        /// </summary>
        public object ReqData { get; set; }
    }

    /// <summary>
    /// Base for request models that carry the account and database routing values; subclasses
    /// inherit these four properties and serialize them alongside their own.
    /// </summary>
    public class PubInterModel
    {
        public PubInterModel() { }
        public string ZTCode { get; set; }

        public string ConnectionKey { get; set; }

        public string EditionName { get; set; }

        public string DBName { get; set; }
    }

    public partial class RalmevelZenmefenModel
    {
        /// <summary>
        /// 客户修改登录密码请求接口applogin/modifypassword
        /// </summary>
        public partial class ZENMEFENModifyPasswordReqData : PubInterModel
        {
            /// <summary>
            /// Old and new passwords travel as plain strings in this model; nothing here compares
            /// or checks them.
            /// </summary>
            public ZENMEFENModifyPasswordReqData() { }
            public string ZENMEFENUserID { get; set; }
            public string OldPassword { get; set; }
            public string NewPassword { get; set; }

        }

        /// <summary>
        /// 客户访问我的收藏接口operate/handledataptype请求
        /// </summary>
        public class HandleZENMEFENPtypeModel
        {
            public HandleZENMEFENPtypeModel() { }

            /// <summary>
            /// 操作类型来源为micromall
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 操作类型（add添加Ptype,delete删除Ptype)
            /// </summary>
            public string Type1 { get; set; }
            /// <summary>
            /// Status has no documented values in this model; callers decide what it holds.
            /// </summary>
            public string PtypeID { get; set; }
            public string ZENMEFENUserID { get; set; }
            public string Status { get; set; }
            /// <summary>
            /// 来源
            /// </summary>
            public string From { get; set; }
        }

        /// <summary>
        /// 客户访问微商城商品列表接口operate/getdataptypelist
        /// </summary>
        public class GetZENMEFENPtypeModel
        {
            public GetZENMEFENPtypeModel() { }

            public string ParID { get; set; }
            /// <summary>
            /// Page and PageSize default to zero here, unlike GetZENMEFENUserModel, so a caller that
            /// skips them sends zero for both.
            /// </summary>
            public int Page { get; set; }
            public int PageSize { get; set; }
        }
        /// <summary>
        /// 客户访问微商城我的收藏接口operate/getdatakhtuserptypelist
        /// </summary>
        public class GetZENMEFENUserPtypeModel
        {
            public GetZENMEFENUserPtypeModel() { }

            public string ParID { get; set; }
            public string ZENMEFENUserID { get; set; }
            public int Page { get; set; }
            public int PageSize { get; set; }
        }
        /// <summary>
        /// 客户访问微商城我的限量接口operate/getdatakhtuserlimitlist
        /// </summary>
        public class GetZENMEFENUserLimitModel
        {
            public GetZENMEFENUserLimitModel() { }

            /// <summary>
            /// TeamID and ZENMEFENUserID are both strings; an unset value serializes as null.
            /// </summary>
            public string TeamID { get; set; }
            public string ZENMEFENUserID { get; set; }
        }

        /// <summary>
        /// 客户操作微商城我的限量接口operate/handledatakhtuserlimit
        /// </summary>
        public partial class HandleZENMEFENUserLimitModel
        {
            public HandleZENMEFENUserLimitModel() { }
            /// <summary>
            /// 用户分组编号
            /// </summary>
            public string TeamID { get; set; }
            /// <summary>
            /// 键（属性字段)
            /// </summary>
            public string Key { get; set; }
            /// <summary>
            /// 限量
            /// </summary>
            public string Value { get; set; }
            /// <summary>
            /// 操作类型（add添加，update修改，delete删除)
            /// </summary>
            public string LimitID { get; set; }
            /// <summary>
            /// LimitID is documented above as the operation type, while Key and Value carry the
            /// field and the limit as text.
            /// </summary>
            public string ZENMEFENUserID { get; set; }
        }

        /// <summary>
        /// 客户联系我们接口operate/registerkhtinfo
        /// </summary>
        public class RegisterZENMEFENInfoModel
        {
            public RegisterZENMEFENInfoModel() { }
            /// <summary>
            /// 经销商登录编号
            /// </summary>
            public string DealerUserCode { get; set; }
            /// <summary>
            /// 公司名称
            /// </summary>
            public string Company { get; set; }
            /// <summary>
            /// 省
            /// </summary>
            public string Province { get; set; }
            /// <summary>
            /// 市
            /// </summary>
            public string City { get; set; }
            /// <summary>
            /// 客户类型
            /// </summary>
            public string RegisterType { get; set; }
            /// <summary>
            /// 联系人
            /// </summary>
            public string Person { get; set; }
            /// <summary>
            /// 手机
            /// </summary>
            public string Tel { get; set; }
            /// <summary>
            /// 用户数量/点值数
            /// </summary>
            public string Usercount { get; set; }
            /// <summary>
            /// 支付方式
            /// </summary>
            public string Payfor { get; set; }
            /// <summary>
            /// 版本类型
            /// </summary>
            public string VersionType { get; set; }
            /// <summary>
            /// 识别码
            /// </summary>
            public string RegisterUniqueID { get; set; }
        }

        /// <summary>
        /// 商品订货参数
        /// </summary>
        public partial class OrderingUnitModel
        {
            /// <summary>
            /// UnitNum is text, so the ordered quantity must be parsed before any arithmetic, and a
            /// non-numeric value is not rejected here.
            /// </summary>
            public OrderingUnitModel() { }
            /// <summary>
            /// 商品
            /// </summary>
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 订货数量
            /// </summary>
            public string UnitNum { get; set; }
        }

        ///<summary>
        ///获取商城用户信息
        ///</summary>
        public class GetZENMEFENUserModel
        {
            public GetZENMEFENUserModel() { }
            /// <summary>
            /// 往来类型
            /// </summary>
            public string StypeID { get; set; }
            /// <summary>
            /// 商客通用户简称
            /// </summary>
            public string BtypeName { get; set; }
            /// <summary>
            /// 手机名称
            /// </summary>
            public string Mobile { get; set; } 
            /// <summary>
            /// 联系人
            /// </summary>
            public string Person { get; set; }
            /// <summary>
            /// 用户分组
            /// </summary>
            public string UserTeam { get; set; }
            /// <summary>
            /// SelectType has no default, while paging starts at page 1 with 20 rows per page when
            /// the caller sets nothing.
            /// </summary>
            public string SelectType { get; set; }
            public int Page { get; set; } = 1;//页数
            public int PageSize { get; set; } = 20;//条数
        }


        /// <summary>
        /// 获取商城我的订单列表参数
        /// </summary>
        public class ZENMEFENGetOrderOfBillListModel
        {
            public ZENMEFENGetOrderOfBillListModel() { }

            /// <summary>
            /// 类型（my我的订单，all全部订单，sales门店全部订单)
            /// </summary>
            public string PageType { get; set; }
            /// <summary>
            /// 开始日期（默认当前日期）
            /// </summary>
            public string BeginDate { get; set; }
            /// <summary>
            /// 截止日期（默认当前日期）
            /// </summary>
            public string EndDate { get; set; }
            /// <summary>
            /// 订单编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 往来单位
            /// </summary>
            public string BtypeID { get; set; }
            /// <summary>
            /// 商客通用户ID
            /// </summary>
            public string ZENMEFENUserID { get; set; }
            /// <summary>
            /// These have no defaults, so an unset request sends page 0 and size 0.
            /// </summary>
            public int Page { get; set; }
            public int PageSize { get; set; }
        }

        /// <summary>
        ///  商城定单详情参数
        /// </summary>
        public class ZENMEFENGetOrderOfBillBodyModel
        {
            public ZENMEFENGetOrderOfBillBodyModel() { }
            /// <summary>
            /// 定单识别码
            /// </summary>
            public string BillID { get; set; }
        }

        /// <summary>
        /// 商城取消定单接口参数定义
        /// </summary>
        public class ZENMEFENCancelModel
        {
            public ZENMEFENCancelModel() { }
            /// <summary>
            /// 定单ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 退款原因
            /// </summary>
            public string RefundPw { get; set; }
            /// <summary>
            /// 操作人
            /// </summary>
            public string ZENMEFENUserID { get; set; }
        }
    }
}
