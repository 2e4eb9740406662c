/*
 * Forwards customer card inserts built from a BillIndex to one data-layer instance and returns its
 * int result unchanged.
 */
using static Model.JsonClass;

namespace BLL.Interface
{
    
    // 客户卡片

    public class Belrator_CusCard:BaseInterfaceBLL
    {
        private readonly DBUtility.PhoneInterface.Belrator_CusCard dal = new DBUtility.PhoneInterface.Belrator_CusCard();
        public Belrator_CusCard()
        {
        }

        /// <summary>
        /// 客户卡片数据插入
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(string DbName, string EditionName, BillIndex model)
        {
            // EditionName is passed to the data layer as an argument, not used to pick an
            // implementation.
            return dal.Add(DbName, EditionName, model);
        }
    }
}
