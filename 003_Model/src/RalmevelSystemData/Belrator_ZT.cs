namespace Model.RalmevelSystemData
{
    /// <summary>
    /// One company account set: its connection key, code, edition and the database it uses.
    /// </summary>
    public class Belrator_ZT
    {
        public Belrator_ZT()
        { }
        /// <summary>
        /// Spelled Nub, unlike the Num used in the other models; an int that defaults to 0.
        /// </summary>
        public int Nub { get; set; }
        /// <summary>
        /// 连接key（数据库名称）
        /// </summary>
        public string ConnectionKey { get; set; }
        /// <summary>
        /// 帐套编号
        /// </summary>
        public string ZTCode { get; set; }
        /// <summary>
        /// 帐套名称
        /// </summary>
        public string ZTname { get; set; }
        /// <summary>
        /// 版本类型
        /// </summary>
        public string EditionType { get; set; }
        /// <summary>
        /// 版本名称
        /// </summary>
        public string EditionName { get; set; }
        /// <summary>
        /// Display name of the edition, separate from EditionName.
        /// </summary>
        public string ShowEditionName { get; set; }
        /// <summary>
        /// 实际数据库使用的数据库名称
        /// </summary>
        public string SqlDatatBase { get; set; }
        /// <summary>
        /// 微信开发者ID
        /// </summary>
        public string WeChatAppID { get; set; }
        /// <summary>
        /// 是否使用虚拟版本
        /// </summary>
        public string Virtual { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public string State { get; set; }
    }
}
