using System.Collections.Generic;
using System.Data;
using System.Web;
using RALMEVEL.Tools;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// Thin pass-through to the inventory control DAL for submitting stock bills; each call opens
    /// its own work against DbName and none are grouped here.
    /// </summary>
    public partial class Belrator_BillSubmitOfInventoryControlBLL : BaseInterfaceBLL
    {
        /// <summary>
        /// One DAL instance per BLL instance, shared by every method below.
        /// </summary>
        private Belrator_BillSubmitOfInventoryControlDAL DAL = new Belrator_BillSubmitOfInventoryControlDAL();

        public Belrator_BillSubmitOfInventoryControlBLL() { }

        /// <summary>
        /// 库存单据提交（库存控制）
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool Insert_BillSubmitOfInventoryControl(string DbName, List<Model.Belrator_BillSubmitOfInventoryControl> Model)
        {
            return DAL.Insert_BillSubmitOfInventoryControl(DbName, Model);
        }

        /// <summary>
        /// 是否存在拆分单
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="BillType">单据类型</param>
        /// <param name="IsokControl">库存控制 true 存在 false 不存在</param>
        /// <returns></returns>
        public string GetCheckStock(string DbName, string BillType, ref string IsokControl)
        {
            return DAL.GetCheckStock(DbName, BillType, ref IsokControl);
        }

        /// <summary>
        /// 订单存在形式
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public string GetSaleOrderStates(string DbName)
        {
            return DAL.GetSaleOrderStates(DbName);
        }

        /// <summary>
        /// 更新库存和预计
        /// </summary>
        /// <param name="Models"></param>
        /// <returns></returns>
        public bool UpDateInventoryControl(string DbName, List<Model.Belrator_BillSubmitOfInventoryControl> Models)
        {
            return DAL.UpDateInventoryControl(DbName, Models);
        }

        /// <summary>
        /// 更新当前库存
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <param name="KTypeID"></param>
        /// <param name="CargoID"></param>
        /// <param name="PTypeID"></param>
        /// <param name="GoodsOrder"></param>
        /// <param name="StockQty"></param>
        /// <param name="GoodsNumber"></param>
        /// <param name="ProduceDate"></param>
        /// <param name="ValidDate"></param>
        /// <returns></returns>
        public bool UpDateStockQty(string DbName, string BillNumberID, string KTypeID, string CargoID, string PTypeID, string GoodsOrder, string StockQty, string GoodsNumber, string ProduceDate, string ValidDate)
        {
            return DAL.UpDateStockQty(DbName, BillNumberID, KTypeID, CargoID, PTypeID, GoodsOrder, StockQty, GoodsNumber, ProduceDate, ValidDate);
        }

        /// <summary>
        /// 库存控制
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="InventoryControl"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool GetControlinventory(string DbName, string InventoryControl, string BillNumberID)
        {
            return DAL.GetControlinventory(DbName, InventoryControl, BillNumberID);
        }

        /// <summary>
        /// 删除Area2TABLE_RT_IsBillTag的数据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool DeleteTableIsBillTag(string DbName, string BillNumberID)
        {
            return DAL.DeleteTableIsBillTag(DbName, BillNumberID);
        }

        /// <summary>
        /// 修改出入口头表标识
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool UpdateBillTagLog(string DbName, string BillNumberID)
        {
            return DAL.UpdateBillTagLog(DbName, BillNumberID);
        }

        /// <summary>
        /// 查询商品库存不足的记录
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public DataTable QueryGoodsStockInadequacy(string DbName, string EditionName, string BillNumberID)
        {
            BasePhoneInterface dal = CreateBaseDALInterface(EditionName);
            return dal.QueryGoodsStockInadequacy(DbName, EditionName, BillNumberID);
        }
    }
}
