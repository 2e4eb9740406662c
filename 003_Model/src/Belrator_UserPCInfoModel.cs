using System;
namespace Model
{
    /// <summary>
    /// Registration record for one company server, with contact details and a custom address and
    /// port.
    /// </summary>
    public class Belrator_UserPCInfoModel
    {
        public Belrator_UserPCInfoModel()
        { }
        /// <summary>
        /// 身份识别码
        /// </summary>
        public string Codenumber { get; set; }
        /// <summary>
        /// 公司代号
        /// </summary>
        public string SysID { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string Compary { get; set; }
        /// <summary>
        /// 行业类型
        /// </summary>
        public string Industry { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Person { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 自定义URL
        /// </summary>
        public string PCUrl { get; set; }
        /// <summary>
        /// 自定义端口
        /// </summary>
        public string PCPort { get; set; }
        /// <summary>
        /// 数据库备注
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// 服务URL
        /// </summary>
        public string WXSerUrl { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }




    }
}
