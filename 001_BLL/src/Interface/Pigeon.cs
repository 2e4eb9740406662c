/*
 * Passes existence checks, updates and inserts of Model.Pigeon records in the named database
 * directly to a data-access object, adding no logic of its own. AddPigeon maps onto the data
 * layer's Add method.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// Pigeon
    /// </summary>
    public partial class Pigeon : BaseInterfaceBLL
    {
        private readonly DBUtility.PhoneInterface.Pigeon dal = new DBUtility.PhoneInterface.Pigeon();
        public Pigeon()
        {
        }
      
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string DbName, Model.Pigeon model)
        {
            return dal.Exists(DbName, model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string DbName, Model.Pigeon model)
        {
            return dal.Update(DbName, model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddPigeon(string DbName, Model.Pigeon model)
        {
            // The data layer's boolean result is returned unchanged.
            return dal.Add(DbName , model);
        }
    }
}
