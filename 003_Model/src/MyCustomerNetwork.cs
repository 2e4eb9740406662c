/*
 * Carries one customer's network record: login, customer identity, contact, location, state flags
 * and seven Obligate slots, all strings behind plain get/set pairs. Obligate1 to Obligate5 have
 * doc comments giving their meaning; Obligate and Obligate6 have none.
 */
namespace Model
{
	/// <summary>
	/// 网络资料实体类
	/// </summary>
	public partial class MyCustomerNetwork
	{
        /// <summary>
        /// Only _billNumberID has an initializer in this declaration, so _loginID, _loginName,
        /// _customID, _customName and _tel start null while _billNumberID starts empty.
        /// </summary>
        string _loginID, _loginName, _customID, _customName, _tel,_billNumberID="";
        /// <summary>
        /// Every field on this and the next two lines has an initializer, so those properties read
        /// an empty string, not null, on a new instance.
        /// </summary>
        string _address="", _TypeName = "", _longitude="", _latitude="", _deleted="",_person="";
		string _isstop="",_comment="";
        /// <summary>
        /// The seven Obligate fields all start empty, so reading an unused slot returns an empty
        /// string.
        /// </summary>
        string _obligate="", _obligate1="", _obligate2="", _obligate3="", _obligate4="", _obligate5="", _obligate6="";
		
        public MyCustomerNetwork()
		{
		}
        /// <summary>
        /// 通讯录
        /// </summary>
        public string Person
        {
            get {return _person; }
            set { _person = value; }
        }
        /// <summary>
        /// 客户分类
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        /// <summary>
        /// 标记单据ID
        /// </summary>
        public string BillNumberID
        {
            get { return _billNumberID; }
            set { _billNumberID = value; }
        }
        /// <summary>
        /// 登陆账号
        /// </summary>
        public string  LoginID
        {
            get { return _loginID; }
            set { _loginID = value; }
        }
        /// <summary>
        /// 登陆用户
        /// </summary>
        public string  LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string  CustomID
        {
            get { return _customID; }
            set { _customID = value; }
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomName
        {
            get { return _customName; }
            set { _customName = value; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string  Tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// 经度
        /// </summary>
        public string Longitude
        {
            // Longitude and Latitude are strings; nothing here parses or range-checks them, so any
            // text is accepted.
            get { return _longitude; }
            set { _longitude = value; }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        public string Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
        /// <summary>
        /// 失效
        /// </summary>
        public string Deleted
        {
            // Deleted and Isstop are strings rather than bools, and a new instance holds an empty
            // string for both, which is neither a true nor a false value.
            get { return _deleted; }
            set { _deleted = value; }
        }
        /// <summary>
        /// 停用
        /// </summary>
        public string Isstop
        {
            get { return _isstop; }
            set { _isstop = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        public string Obligate
        {
            get { return _obligate; }
            set { _obligate = value; }
        }
        /// <summary>
        /// 客户等级
        /// </summary>
        public string Obligate1
        {
            get { return _obligate1; }
            set { _obligate1 = value; }
        }
		/// <summary>
		/// 业务员
		/// </summary>
		public string Obligate2   
		{
			get{ return _obligate2;    }
			set{ _obligate2 = value;   }
		}
		/// <summary>
		/// 开始营业时间
		/// </summary>
		public string Obligate3    
		{
			// The opening and closing times in Obligate3 and Obligate4 are free strings; nothing
			// here ties one to the other.
			get{ return _obligate3;     }
			set{ _obligate3 = value;   }
		}
		/// <summary>
		/// 结束营业时间
		/// </summary>
		public string Obligate4    
		{
			get{ return _obligate4;     }
			set{ _obligate4 = value;   }
		}
          /// <summary>
          /// 客户期初欠款
          /// </summary>
		public string Obligate5    
		{
			// Obligate5's opening arrears is text as well, so any arithmetic on it needs a parse
			// first.
			get{ return _obligate5;     }
			set{ _obligate5 = value;   }
		}

		public string Obligate6    
		{
			get{ return _obligate6;     }
			set{ _obligate6 = value;   }
		}
	}
}
