/*
 * Groups plain data holders under WeChatModel: a logged-in user's details, a bill-type row, a
 * type-tree row and a daily sales summary. None of the nested classes has logic or validation, and
 * every property is a getter and setter over a string. Unset values therefore stay null, not
 * empty. The classes share no state and need no call order; callers fill and read them directly.
 */
using Newtonsoft.Json.Linq;

namespace Model
{
    /// <summary>
    /// 微信操作模块
    /// </summary>
    public partial class WeChatModel
    {
        #region 商客通保存登录者信息

        /// <summary>
        /// 商客通基本参数
        /// </summary>
        public partial class GetUserData
        {
            /// <summary>
            /// Backing fields start null, and each GetUserData property reads and writes one of
            /// them with no conversion or checks.
            /// </summary>
            private string sysid;
            private string loginid;
            private string mobile;
            private string wechatid;
            private string person;
            private string state;
            private string comment;

            /// <summary>
            /// 商客通KHTUserID（ZenmefenID）
            /// </summary>
            public string SysID { get => sysid; set => sysid = value; }
            /// <summary>
            /// 登录编号
            /// </summary>
            public string LoginID { get => loginid; set => loginid = value; }
            /// <summary>
            /// 手机
            /// </summary>
            public string Mobile { get => mobile; set => mobile = value; }
            /// <summary>
            /// 微信编号
            /// </summary>
            public string WeChatID { get => wechatid; set => wechatid = value; }
            /// <summary>
            /// 客户简称
            /// </summary>
            public string Person { get => person; set => person = value; }
            /// <summary>
            /// 客户状态
            /// </summary>
            public string State { get => state; set => state = value; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get => comment; set => comment = value; }
        }
        #endregion

        /// <summary>
        /// 下载表单
        /// </summary>
        public class ReturnBillNameWhere
        {
            /// <summary>
            /// Lower-case member names are kept as they stand, so Newtonsoft.Json, which by default
            /// uses member names, reads and writes these keys in lower case.
            /// </summary>
            public string billtype { get; set; }
            public string billname { get; set; }
            public string billhead { get; set; }
            public string typename { get; set; }
            public string billtypeid { get; set; }

        }

        /// <summary>
        /// Leveal, Sonnum and Soncount hold counts and levels as strings, so any numeric use of
        /// them needs parsing first.
        /// </summary>
        public class ReturnWhere
        {
            private string typeid;
            private string parid;
            private string leveal;
            private string sonnum;
            private string soncount;
            private string usercode;
            private string fullname;

            public string TypeID { get => typeid; set => typeid = value; }
            public string ParID { get => parid; set => parid = value; }
            public string Leveal { get => leveal; set => leveal = value; }
            public string Sonnum { get => sonnum; set => sonnum = value; }
            public string Soncount { get => soncount; set => soncount = value; }
            public string UserCode { get => usercode; set => usercode = value; }
            public string FullName { get => fullname; set => fullname = value; }
        }

        /// <summary>
        /// Quantities and totals are strings, so summing or comparing them needs parsing first, and
        /// a null value means it was never set.
        /// </summary>
        public class ReportDaySumMaryModel
        {
            /// <summary>
            /// Only CollectionBillTotal has an explicit backing field; the other members are
            /// auto-properties, which also start null.
            /// </summary>
            private string collectionbilltotal;

            /// <summary>
            /// 销售数量
            /// </summary>
            public string saleqty { get; set; }
            /// <summary>
            /// 销售金额
            /// </summary>
            public string saletotal { get; set; }
            /// <summary>
            /// Return quantity and total are held apart from the sale figures, and no net value is
            /// computed here.
            /// </summary>
            public string backsaleqty { get; set; }
            public string backsaletotal { get; set; }
            public string CollectionBillTotal { get => collectionbilltotal; set => collectionbilltotal = value; }
            public string loginid { get; set; }
            public string loginname { get; set; }
        }
    }
}
