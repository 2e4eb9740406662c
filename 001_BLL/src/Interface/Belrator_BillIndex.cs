/*
 * Each method forwards its arguments unchanged to the DBUtility.PhoneInterface.Belrator_BillIndex
 * instance held in dal and returns its result. EditionName is passed through as an ordinary
 * argument, not used to call PhoneInterface. No method catches exceptions, so data-layer failures
 * reach the caller. GetBtypecard is the only method that wraps its result in a HashObject.
 */
using static Model.JsonClass;
using System.Collections.Generic;
using System.Data;
using Singletons;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    public partial class Belrator_BillIndex:BaseInterfaceBLL
    {
        /// <summary>
        /// Created once per instance, never reassigned, and shared by every method.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Belrator_BillIndex dal = new DBUtility.PhoneInterface.Belrator_BillIndex();
        public Belrator_BillIndex()
        {
        }

        /// <summary>
        /// Returns the data layer's int as is; the image bytes and the file argument are forwarded
        /// without checks.
        /// </summary>
        public int UpdateBill(string DbName, string Billnumberid, byte[] imageBytes, string file)
        {
            return dal.UpdateBill(DbName, Billnumberid, imageBytes, file);
        }

        public HashObject GetBtypecard(UpLoadBtyBcardRootObject back)
        {
            // Wraps whatever the data layer returns with code string 3422 and an empty message and
            // collection.
            return InterfaceHashObject(ErrorCode, StringTable.GetString(3422), "", "", dal.GetBtypecard(back));
        }

        #region 销售单

        // 获取 销售单状态信息
        public string GetBillState(string DbName, string BillNumberID)
        {
            return dal.GetBillState(DbName, BillNumberID);
        }

        public bool Btypecardexists(string DbName, string EditionName, int BTypeRecID)
        {
            // EditionName is forwarded to the data layer here rather than used to choose an
            // implementation.
            return dal.Btypecardexists(DbName, EditionName, BTypeRecID);
        }

        public bool BtypecardDelete(string DbName, string EditionName, int BTypeRecID)
        {
            return dal.BtypecardDelete(DbName, EditionName, BTypeRecID);
        }

        /// <summary>
        /// 协议客户-销售出库单保存服务(保存客户限价稽核超额明细)
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool AgreementPriceBill(RootObject back)
        {
            return dal.AgreementPriceBill(back);
        }


        /// <summary>
        /// 协议客户-销售出库单删除服务(删除客户限价稽核超额明细)
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool AgreementPriceBillDelete(RootObject back)
        {
            return dal.AgreementPriceBillDelete(back);
        }

        #endregion

        #region 销售单数据插入,参考导入导出表的相关数据--2017年5月3日 02:04:52

        /// <summary>
        /// 是否存在销售单
        /// </summary>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool Exists(string DbName, string BillNumberID)
        {
            return dal.Exists(DbName,BillNumberID);
        }

        /// <summary>
        /// 插入销售单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public int Add(string DbName,BillIndex model, string EditionName)
        {
            return dal.Add(DbName, model, EditionName);
        }

        /// <summary>
        /// 根据单据编号是否存在销售出来单，
        /// HasRows:是返回单号，否返回空
        /// </summary>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public string IsExistsBillNumberID(string DbName, string BillNumberID)
        {
            return dal.IsExistsBillNumberID(DbName,BillNumberID);
        }

        /// <summary>
        /// 判断是否月结
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="Model"></param>
        /// <returns>月结返回true,否则返回False</returns>
        public bool IsMonthProc(string DbName,BillIndex Model, string EditionName)
        {
            // The whole BillIndex model is forwarded; which of its fields decide the answer is
            // left to the data layer.
            return dal.IsMonthProc(DbName,Model, EditionName);
        }

        public string IsOpeningAccounts(string DbName,int STypeRecID, string EditionName, string BillType, string BillID)
        {
            // Returns the data layer's string unchanged; STypeRecID is an int, while most keys
            // here are strings.
            return dal.IsOpeningAccounts(DbName, STypeRecID, EditionName, BillType, BillID);
        }

        /// <summary>
        /// The header and all five detail lists go to the data layer in one call. A new list must
        /// be added to this signature and to dal.Insert_BillIndex in the same position.
        /// </summary>
        public int Insert_BillIndex(string DbName, string LoginID, BillIndex model, List<BillPayList> ListBillPay, List<BillMulBrandList> ListBillMulBrand,
            List<BillGatherDataList> ListBillGatherData, List<BillList> modelList, List<DispatchGiveBackBillList> ListDispatchGiveBackData, string EditionName)
        {
            return dal.Insert_BillIndex(DbName, LoginID, model, ListBillPay, ListBillMulBrand, ListBillGatherData, modelList, ListDispatchGiveBackData, EditionName);
        }

        /// <summary>
        /// 调度返回的数据
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <param name="ListDispatchGiveBackData"></param>
        /// <returns></returns>
        public int DispatchGiveBackData(string EditionName, string DbName, string LoginID, List<DispatchGiveBackBillList> ListDispatchGiveBackData,BillIndex model)
        {
            // Arguments start with EditionName and then DbName, matching the data-layer call
            // rather than the DbName-first order used by most methods here.
            return dal.DispatchGiveBackData(EditionName, DbName, LoginID, ListDispatchGiveBackData,model);
        }

        public int Insert_DispatchBillIndex(DispatchBill model)
        {
            // No DbName argument is passed here, unlike the other data-layer calls in this class.
            return dal.Insert_DispatchBillIndex(model);
        }

        /// <summary>
        /// 删除销售标单，删除销售单
        /// 删除浪消单条目
        /// 根据单据编号删除付款条目
        /// 根据单据编号删除品牌
        /// </summary>
        /// <param name="BillNumberID"></param>
        /// <returns>返回true，删除所有条目成功；false 删除所有条目失败</returns>
        public bool Delete(string DbName, string BillNumberID)
        {
            return dal.Delete(DbName,BillNumberID);
        }

        public string GetDtypeId(string DbName, string typeid)
        {
            return dal.GetDtypeId(DbName,typeid);
        }

        #endregion
    }
}
