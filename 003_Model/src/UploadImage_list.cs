/*
 * Holds one image-list row as plain get/set properties with no checks. Each string field starts
 * empty, and Num is an int that starts at 0.
 */
namespace Model
{
	/// <summary>
	/// UploadImage_list。
	/// </summary>
	public partial class UploadImage_list
	{
		public UploadImage_list()
		{}
		#region Model
		/// <summary>
		/// This field has no initializer, but as an int it still starts at 0.
		/// </summary>
		private int _num;
        private string _billid = "";
        private string _ImageTypeid="";
        /// <summary>
        /// ImgIn is held as text like the other strings; this class enforces no size or format on
        /// it.
        /// </summary>
        private string _ImgIn = "";
		private string _comment="";
		/// <summary>
		/// Times is a string, so no number or format check happens here.
		/// </summary>
		private string _times="";
		private string _deleted="";
		private string _isstop="";
		private string _Detailrowid="";
        private string _obligate2 = "";
        private string _obligate1 = "";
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
        public string Detailrowid
        {
            set { _Detailrowid = value; }
            get { return _Detailrowid; }
        }
        public string Times
        {
            set { _times = value; }
            get { return _times; }
        }
		public string ImageTypeid
		{
			set{ _ImageTypeid=value;}
			get{return _ImageTypeid;}
		}
        public string ImgIn
        {
            set { _ImgIn = value; }
            get { return _ImgIn; }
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
