namespace Model
{
    /// <summary>
    /// Slimmer check-in view: the location type is a string id with a display name, and it has no
    /// sign-out coordinates.
    /// </summary>
    public class Belrator_UserSignDataModel
    {
        public Belrator_UserSignDataModel()
        { }
        /// <summary>
        /// 账号
        /// </summary>
        public string LoginID { get; set; }

        public string SignType { get; set; }
        /// <summary>
        /// 登录编号 
        /// </summary>
        public string LodeID { get; set; }

        /// <summary>
        /// A string here, while Belrator_UserSignData holds the matching location type as an int
        /// BTypeRecID; copying between them needs a conversion.
        /// </summary>
        public string BTypeID { get; set; }
        /// <summary>
        /// 签到地点
        /// </summary>
        public string BTypeName { get; set; }
        /// <summary>
        /// 签到设备编号
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// 签到时间
        /// </summary>
        public string SignTime { get; set; }

        public string Longitude { get; set; }

        public string Latitude { get; set; }

        public string Accuracy { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Only the sign-out time and address are carried here; its position and accuracy live in
        /// Belrator_UserSignData.
        /// </summary>
        public string SignOutTime { get; set; }

        public string SignOutAddress { get; set; }

        public string Mileage { get; set; }

        public string DayMileage { get; set; }

        public string BetweenTime { get; set; }

        public string LoadTime { get; set; }

        public string Comment { get; set; }
    }
}
