/*
 * Holds one image record as plain strings, each private field read and written through its
 * matching property with no checks or conversion; a partial class, so other declarations may add
 * members. Every field starts null and stays null until a caller sets it.
 */
namespace Model
{
   public partial class Belrator_UpimageDetaModel
    {
        /// <summary>
        /// The empty constructor sets nothing, so callers fill the object through the setters after
        /// creating it.
        /// </summary>
        public Belrator_UpimageDetaModel()
        { }

        #region Model

        /// <summary>
        /// These backing fields have no initializers, unlike those in Belrator_UserLimit, so a
        /// getter for any value never assigned returns null rather than an empty string.
        /// </summary>
        private string _num;
        private string _imgin;
        private string _name;
        private string _billdate;
        private string _comment;
        private string _typename;
        private string _loginname;
        private string _times;
        private string _address;
        private string _publicId;
        private string _pageType;

        /// <summary>
        /// 第一级类型
        /// </summary>
        public string Num
        {
            set { _num = value; }
            get { return _num; }
        }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgIn
        {
            set { _imgin = value; }
            get { return _imgin; }
        }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// From here on the property names are lower case; callers use these exact spellings, so
        /// renaming one changes every place that reads or writes it.
        /// </summary>
        public string billdate
        {
            set { _billdate = value; }
            get { return _billdate; }
        }
        public string comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string typename
        {
            set { _typename = value; }
            get { return _typename; }
        }
        public string loginname
        {
            set { _loginname = value; }
            get { return _loginname; }
        }
        public string times
        {
            set { _times = value; }
            get { return _times; }
        }
        public string address
        {
            set { _address = value; }
            get { return _address; }
        }
        public string publicId
        {
            set { _publicId = value; }
            get { return _publicId; }
        }
        public string pageType
        {
            set { _pageType = value; }
            get { return _pageType; }
        }
    }
    #endregion Model
}
