using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// 现存量检测
    /// </summary>
    public class belrator_cusstock : BaseInterfaceBLL
    {
        /// <summary>
        /// Fixed data layer used by Exists, Add, state and ClearBill; the ifXXX checks go instead
        /// to the edition-specific PhoneInterface.
        /// </summary>
        private readonly DBUtility.PhoneInterface.belrator_cusstock dal = new DBUtility.PhoneInterface.belrator_cusstock();
        public belrator_cusstock()
        {
        }

        #region 销售出库单相关 工具--2017年5月2日 23:21:45

        /// <summary>
        /// 获取销售单的状态
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public string gETsTATE(string DbName, string BillNumberID)
        {
            return dal.gETsTATE(DbName, BillNumberID);
        }

        /// <summary>
        /// 获取现存量表的状态信息
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public string GetCusStockBillStateByID(string DbName, string BillNumberID)
        {
            return dal.GetCusStockBillStateByID(DbName, BillNumberID);
        }

        /// <summary>
        /// 存在（草稿单）之前的数据结构
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="billtype"></param>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        public bool ifztExists(string DbName, string EditionName, string billtype, string vchcode)
        {
            // A fresh edition-based interface is resolved on every call; nothing is cached.
            BasePhoneInterface b = PhoneInterface(EditionName);
            return b.ifztExists(DbName, billtype, vchcode);
        }

        /// <summary>
        /// 存在（待上传单）之前的数据结构
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="billtype"></param>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        public bool ifusedExists(string DbName, string EditionName, string billtype, string vchcode)
        {
            // Same edition lookup as the draft check; billtype and vchcode are passed through
            // unchanged.
            BasePhoneInterface b = PhoneInterface(EditionName);
            return b.ifusedExists(DbName, billtype, vchcode);
        }

        /// <summary>
        /// 检验销售单是否存在订单
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="billtype"></param>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        public bool ifoverExists(string DbName, string EditionName, string billtype, string vchcode)
        {
            // Result comes from the edition implementation, so the same bill may be judged
            // differently in each edition.
            BasePhoneInterface b = PhoneInterface(EditionName);
            return b.ifoverExists(DbName, billtype, vchcode);
        }

        /// <summary>
        /// 待提交单
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="billtype"></param>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        public bool ifdraftexists(string DbName, string EditionName, string billtype, string vchcode)
        {
            // Checks for a pending-submit bill that ClearBill is meant to keep unique per machine.
            BasePhoneInterface b = PhoneInterface(EditionName);
            return b.ifdraftexists(DbName, billtype, vchcode);
        }

        /// <summary>
        /// 判断是否已存在现存量数据
        /// </summary>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool Exists(string DbName, string BillNumberID)
        {
            return dal.Exists(DbName, BillNumberID);
        }

        /// <summary>
        /// 现存量数据 根据销售单插入记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(string DbName, string EditionName, BillIndex model)
        {
            return dal.Add(DbName, EditionName, model);
        }

        /// <summary>
        /// 是否存在订单
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="billtype"></param>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        public bool IfDlyndxOrder(string DbName, string EditionName, string billtype, string vchcode)
        {
            // The order lookup depends on the edition, like the other ifXXX checks here.
            BasePhoneInterface b = PhoneInterface(EditionName);
            return b.IfDlyndxOrder(DbName, billtype, vchcode);
        }

        /// <summary>
        /// 用来清除 非待提交单的历史单据“清除待提交单”(保证每台机器最多只有 1单待提交单)
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillType"></param>
        /// <param name="OrderCode"></param>
        /// <param name="BillNumberID"></param>
        public void ClearBill(string DbName, string BillType, string OrderCode, string BillNumberID)
        {
            // Void: a failure shows only as an exception, and the caller gets no count of cleared
            // bills.
            dal.ClearBill(DbName, BillType, OrderCode, BillNumberID);
        }

        #endregion
    }
}
