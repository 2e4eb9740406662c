/*
 * Holds one uploaded-image record as plain properties with no logic. Each string property reads
 * and writes its own private field, and that field starts as an empty string. Num starts at zero.
 */
namespace Model
{
	/// <summary>
	/// UploadImage。
	/// </summary>
	public partial class UploadImage
	{
		public UploadImage()
		{}
		#region Model
		/// <summary>
		/// Every string field below starts empty rather than null, so a new object returns "" from
		/// its getters until a setter stores something else; setters store whatever they get, null
		/// included.
		/// </summary>
		private int _num=0;
		private string _billid="";
		private string _btypeid="";
		private string _btypename="";
		private string _imagetypeid="";
		/// <summary>
		/// The bill date is kept as text, and nothing here parses or checks its format.
		/// </summary>
		private string _billdate="";
		private string _etypeid="";
		private string _DeviceID="";
		private string _GPS="";
		private string _address="";
		private string _comment="";
		/// <summary>
		/// Deleted and Isstop are strings, not booleans, so any text can be stored in them.
		/// </summary>
		private string _deleted="";
		private string _isstop="";
        private string _zt = "";
        private string _obligate2 = "";
        private string _obligate1 = "";
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
		public int Num
		{
			set{ _num=value;}
			get{return _num;}
		}
		public string BillID
		{
			set{ _billid=value;}
			get{return _billid;}
		}
        public string BtypeID
        {
            set { _btypeid = value; }
            get { return _btypeid; }
        }
        public string BtypeName
        {
            set { _btypename = value; }
            get { return _btypename; }
        }
        public string DeviceID
        {
            set { _DeviceID = value; }
            get { return _DeviceID; }
        }
        public string GPS
        {
            set { _GPS = value; }
            get { return _GPS; }
        }
      
        /// <summary>
        /// This is the one auto-implemented property, with no explicit field; it is an int, unlike
        /// the string ids, and it starts at 0.
        /// </summary>
        public int BTypeRecID
        {
            get ;
            set ;
        }
        
		public string ImageTypeid
		{
			set{ _imagetypeid=value;}
			get{return _imagetypeid;}
		}
		public string BillDate
		{
			set{ _billdate=value;}
			get{return _billdate;}
		}
		public string ETypeID
		{
			set{ _etypeid=value;}
			get{return _etypeid;}
		}
		public string Comment
		{
			set{ _comment=value;}
			get{return _comment;}
		}
		public string Deleted
		{
			set{ _deleted=value;}
			get{return _deleted;}
		}
		public string Isstop
		{
			set{ _isstop=value;}
			get{return _isstop;}
		}
        public string ZT
        {
            set { _zt = value; }
            get { return _zt; }
        }
		public string obligate1
        {
            set{ _obligate1=value;}
            get{return _obligate1;}
        }
		public string obligate2
        {
            set{ _obligate2=value;}
            get{return _obligate2;}
        }

		#endregion Model
	}
}
