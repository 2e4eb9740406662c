namespace Model
{
    /// <summary>
    /// Links a chat account to a company account set, named by both database name and account-set
    /// name.
    /// </summary>
    public partial class Belrator_UserWeChatModel
    {

        public Belrator_UserWeChatModel()
        { }
        /// <summary>
        /// 数据库名
        /// </summary>
        public string ZTDBName { get; set; }
        /// <summary>
        /// 帐套名称
        /// </summary>
        public string ZTName { get; set; }
        /// <summary>
        /// 身份识别码
        /// </summary>
        public string Codenumber { get; set; }
        /// <summary>
        /// 公司代号
        /// </summary>
        public string SysID { get; set; }
        /// <summary>
        /// 微信编号
        /// </summary>
        public string WeChatID { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string LoginID { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 微信姓名
        /// </summary>
        public string Person { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public string Cfilldt { get; set; }

    }
}
