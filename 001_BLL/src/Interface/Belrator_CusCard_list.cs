/*
 * Forwards a BillList line to one data-layer instance's Add and returns its int result, with no
 * exception handling.
 */
using static Model.JsonClass;

namespace BLL.Interface
{
    // 客户卡片明细
    
    public class Belrator_CusCard_list:BaseInterfaceBLL
    {
        private readonly DBUtility.PhoneInterface.Belrator_CusCard_list dal = new DBUtility.PhoneInterface.Belrator_CusCard_list();
        public Belrator_CusCard_list()
        {
        }

        /// <summary>
        /// 客户卡片明细
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(string DbName, string EditionName, BillList model)
        {
            // Takes a single BillList, so callers with several lines call it once per line.
            return dal.Add(DbName, EditionName, model);
        }
    }
}
