using System;
namespace Model.RalmevelSystemData
{
    /// <summary>
    /// Licence registration record for one server, holding machine codes, dates, user count and
    /// status flags.
    /// </summary>
    public partial class Belrator_Data
    {
        public Belrator_Data()
        { }
        /// <summary>
        /// An int, so it defaults to 0 while every other member starts null.
        /// </summary>
        public int Num { get; set; }
        /// <summary>
        /// 机器码
        /// </summary>
        public string PCHardWareInfo { get; set; }
        /// <summary>
        /// 最初服务器使用日期
        /// </summary>
        public string FirstStartTime { get; set; }
        /// <summary>
        /// 现在服务器日期
        /// </summary>
        public string NowLoginDate { get; set; }
        /// <summary>
        /// 注册时间
        /// </summary>
        public string RegisterTime { get; set; }
        /// <summary>
        /// 注册终止时间
        /// </summary>
        public string RegisterEndTime { get; set; }
        /// <summary>
        /// 注册用户数
        /// </summary>
        public string RegisterUsercount { get; set; }
        /// <summary>
        /// 授权机器码
        /// </summary>
        public string RegisterHardWareInfo { get; set; }
        /// <summary>
        /// 授权类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 注册类型
        /// </summary>
        public string RegisterType { get; set; }
        /// <summary>
        /// 是否使用虚拟版本授权
        /// </summary>
        public string Virtual { get; set; }
        /// <summary>
        /// 授权是否停用
        /// </summary>
        public string IsStop { get; set; }
    }
}
