/*
 * Handles saving visit plans by passing the database name, edition name and bill model straight to
 * the data-access object and returning its integer result.
 */
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// 拜访计划
    /// 20220621
    /// </summary>
    public class belrator_cusstock_list : BaseInterfaceBLL
    {
        /// <summary>
        /// One data-access instance is created per business object and is never reassigned.
        /// </summary>
        private readonly DBUtility.PhoneInterface.belrator_cusstock_list dal = new DBUtility.PhoneInterface.belrator_cusstock_list();
        public belrator_cusstock_list() { }

        /// <summary>
        /// 新增或修改拜访计划
        /// 20220621
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(string DbName, string EditionName, BillList model)
        {
            // Does no validation, so whatever dal.Add returns or throws reaches the caller
            // unchanged.
            return dal.Add(DbName, EditionName, model);
        }
    }
}
