/*
 * Exists, Add and Delete forward to one DBUtility.PhoneInterface.Belrator_BillIndex_List instance,
 * keyed by DbName and BillNumberID, with no exception handling.
 */
namespace BLL.Interface
{
    // <summary>
    // 销售单据主表
    // </summary>
    public partial class Belrator_BillIndex_List:BaseInterfaceBLL
    {
        private readonly DBUtility.PhoneInterface.Belrator_BillIndex_List dal = new DBUtility.PhoneInterface.Belrator_BillIndex_List();
        public Belrator_BillIndex_List()
        {
        }

        #region 4008 对应的两个表--2017年5月3日 02:03:08

        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool Exists(string DbName, string BillNumberID)
        {
            return dal.Exists(DbName, BillNumberID);
        }

        /// <summary>
        /// 销售单据
        /// </summary>
        /// <param name="EDITIONNAME"></param>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(string EDITIONNAME, string DbName, Model.Belrator_BillIndex_List model)
        {
            // EDITIONNAME comes before DbName here, unlike Belrator_BillIndex.Add, which takes
            // DbName first. Both are strings, so a swapped call still compiles.
            return dal.Add(EDITIONNAME, DbName, model);
        }

        public bool Delete(string DbName, string BillNumberID)
        {
            return dal.Delete(DbName, BillNumberID);
        }

        #endregion
    }
}
