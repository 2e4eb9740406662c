/*
 * Holds one limit setting as plain strings whose properties read and write their fields directly
 * with no checks. Nine of the ten fields start as empty strings, so their getters return "" until
 * set, while Num starts null.
 */
namespace Model
{
    public class Belrator_UserLimit
    {
        #region Model
        /// <summary>
        /// Num is the only field without an initializer, so code reading Num must handle null even
        /// though the other getters return "" when unset.
        /// </summary>
        private string _num;
        private string _typeid_ = "";
        private string _sort = "";
        private string _sortname = "";
        private string _limittype = "";
        private string _limitname = "";
        private string _limitvalue = "";
        /// <summary>
        /// Deleted is stored as a string, so any value the caller passes is kept unchanged and
        /// nothing here checks it.
        /// </summary>
        private string _deleted = "";
        private string _comment = "";
        private string _xiwamaxtime = "";
        /// <summary>
        /// The empty constructor relies on the field initializers above, so a new instance already
        /// returns "" from every property except Num.
        /// </summary>
        public Belrator_UserLimit()
        { }
        /// <summary>
        /// 系统限制时间
        /// </summary>
        public string xiwamaxtime
        {
            set { _xiwamaxtime = value; }
            get { return _xiwamaxtime; }
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        public string Deleted
        {
            set { _deleted = value; }
            get { return _deleted; }
        }
        public string Num
        {
            set { _num = value; }
            get { return _num; }
        }
        /// <summary>
        /// 用户类型
        /// </summary>
        public string TypeID_
        {
            set { _typeid_ = value; }
            get { return _typeid_; }
        }
        /// <summary>
        /// 分类大类
        /// </summary>
        public string Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        /// <summary>
        /// 分类大类中文名称
        /// </summary>
        public string SortName
        {
            set { _sortname = value; }
            get { return _sortname; }
        }
        /// <summary>
        /// 权限类
        /// </summary>
        public string LimitType
        {
            set { _limittype = value; }
            get { return _limittype; }
        }
        /// <summary>
        /// 动作名称（授权显示）
        /// </summary>
        public string LimitName
        {
            set { _limitname = value; }
            get { return _limitname; }
        }

        /// <summary>
        /// 功能（授权程序（中文页）
        /// </summary>
        public string LimitValue
        {
            // Setters also accept null, which replaces the empty-string default, so after that the
            // getter returns null.
            set { _limitvalue = value; }
            get { return _limitvalue; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
