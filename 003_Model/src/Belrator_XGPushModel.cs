using System;
namespace Model
{
    /// <summary>
    /// Push request; the summaries give the allowed codes for several string fields, but none is
    /// enforced here.
    /// </summary>
    public partial class Belrator_XGPushModel
    {
        public Belrator_XGPushModel()
        { }
        /// <summary>
        /// 当前数据库名称
        /// </summary>
        public string DbName { get; set; }
        /// <summary>
        /// 帐套名称
        /// </summary>
        public string ZTName { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 推送类别
        /// </summary>
        public string PushType { get; set; }
        /// <summary>
        /// 受理类别：1全部推送，2个别推送
        /// </summary>
        public string ApprovalType { get; set; }

        /// <summary>
        /// 业务类别 customer-客户业务 wait-等待 person-人事考勤
        /// </summary>
        public string BusinessType { get; set; }
        /// <summary>
        /// 单据类别
        /// </summary>
        public string BillType { get; set; }
        /// <summary>
        /// 单据类别名称
        /// </summary>
        public string BillTypeName { get; set; }
        /// <summary>
        /// 单据子方式
        /// </summary>
        public string STypeID { get; set; }
        /// <summary>
        /// 业务编号
        /// </summary>
        public string BillCode { get; set; }
        /// <summary>
        /// 业务ID(业务编号中的ID)
        /// </summary>
        public string BillID { get; set; }
        /// <summary>
        /// 标题（可以传，可以为空）
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容（可以传，可以为空）
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 关注登记编号
        /// </summary>
        public string ClientID { get; set; }
        /// <summary>
        /// 0：全部  1：IOS平台  2： Android平台
        /// </summary>
        public string Platform { get; set; }
        /// <summary>
        /// 推送范围 identification（按身份识别码区分，即：账号呼叫）standard（按系统标识码，即：编码)
        /// </summary>
        public string Version { get; set; }
    }
}
