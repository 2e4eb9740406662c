/*
 * Holds one address-book entry as string properties over private backing fields, with no logic
 * between get and set.
 */
namespace Model
{
	/// <summary>
	/// 通讯录实体类
	/// </summary>
	public partial class MyCustomerCommunicate
	{
        /// <summary>
        /// Only the last three fields have initializers, so LoginID, CusName and Tel read null
        /// until assigned, while Content, Date and Person read an empty string.
        /// </summary>
        string  _loginID,_CusName,_tel,_content="",_date="",_Person="";
        
		public MyCustomerCommunicate()
		{
			
		}
        /// <summary>
        /// LoginID
        /// </summary>
        public string LoginID
        {
            get { return _loginID; }
            set { _loginID = value; }
        }
        /// <summary>
        /// 通讯录姓名
        /// </summary>
        public string Person
        {
            get { return _Person; }
            set { _Person = value; }
        }
        /// <summary>
        /// 所属单位
        /// </summary>
        public string  CusName
        {
            get { return _CusName; }
            set { _CusName = value; }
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
        /// 备忘
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public string Date
        {
            // Date is kept as a string, so no format is checked when it is set.
            get { return _date; }
            set { _date = value; }
        }
	}
}
