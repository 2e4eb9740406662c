namespace Model
{
    /// <summary>
    /// Full check-in and check-out record; the sign-in and sign-out sides have separate position,
    /// accuracy, address and comment fields.
    /// </summary>
    public partial class Belrator_UserSignData
    {
        /// <summary>
        /// All members but BTypeRecID are strings; that one is an int, so it defaults to 0 rather
        /// than null.
        /// </summary>
        public Belrator_UserSignData()
        { }
        /// <summary>
        /// 是否支持绑定考勤
        /// </summary>
        public string BindingSign { get; set; }
        /// <summary>
        /// 签到签退类别
        /// </summary>
        public string SignType { get; set; }
        /// <summary>
        /// 是否离线签到
        /// </summary>
        public string OffLine { get; set; }
        /// <summary>
        /// 登录帐号
        /// </summary>
        public string LoginID { get; set; }

        /// <summary>
        /// 登录编号
        /// </summary>
        public string LodeID { get; set; }

        /// <summary>
        /// 考勤地点类别
        /// </summary>
        public int BTypeRecID { get; set; }

        /// <summary>
        /// 签到设备
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// 签到签退时间
        /// </summary>
        public string SignTime { get; set; }
        /// <summary>
        /// 签到经度
        /// </summary>
        public string Longitude { get; set; }
        /// <summary>
        /// 签到纬度
        /// </summary>
        public string Latitude { get; set; }
        /// <summary>
        /// 签到精度
        /// </summary>
        public string Accuracy { get; set; }
        /// <summary>
        /// 签到地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 签到备注
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// 签退时间
        /// </summary>
        public string SignOutTime { get; set; }
        /// <summary>
        /// 签退经度
        /// </summary>
        public string SignOutLongitude { get; set; }
        /// <summary>
        /// 签退纬度
        /// </summary>
        public string SignOutLatitude { get; set; }
        /// <summary>
        /// 签退精度
        /// </summary>
        public string SignOutAccuracy { get; set; }
        /// <summary>
        /// 签退地址
        /// </summary>
        public string SignOutAddress { get; set; }
        /// <summary>
        /// 签退备注
        /// </summary>
        public string SignOutComment { get; set; }
        /// <summary>
        /// 里程数
        /// </summary>
        public string Mileage { get; set; }
        /// <summary>
        /// 日计里程
        /// </summary>
        public string DayMileage { get; set; }
        /// <summary>
        /// 时间间隔
        /// </summary>
        public string BetweenTime { get; set; }
        /// <summary>
        /// 签到间隔
        /// </summary>
        public string LoadTime { get; set; }
        /// <summary>
        /// 工作台的编号
        /// </summary>
        public string SignByWorkBenchID { get; set; }
        /// <summary>
        /// 是否根据工作台签到
        /// </summary>
        public string SignByWorkBenchIn { get; set; }
        /// <summary>
        /// 临时签到方式（1=临时登录一下，2=需要进一步审批）
        /// </summary>
        public string SignByTempVisit { get; set; }
        /// <summary>
        /// 计数时间
        /// </summary>
        public string StayTime { get; set; }
        /// <summary>
        /// 百度、腾讯坐标
        /// </summary>
        public string UserBaiduSign { get; set; }
    }
}
