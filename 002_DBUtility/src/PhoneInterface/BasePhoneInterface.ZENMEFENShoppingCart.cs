/*
 * Reads and records e-commerce stock for bill lines, and handles the mini-program shopping cart.
 * GetStockPub asks the edition-specific interface returned by Create for stock rows, then writes
 * each row's quantity back to the bill through the inventory-control DAL.
 * GetZENMEFENInventoryControlData picks which bill header to filter on by edition. The add and
 * edit cart methods hand the model to Reflection.ProcessRequestMethod; when that reports an error
 * text, the model and its fields are escaped and written to Log_PhoneInterface instead. The delete
 * method removes Log_PhoneInterface rows by ID, and each cart method reports through ResCode and
 * ResMessage as well as its bool return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using DBUtility;
using Microsoft.CSharp.RuntimeBinder;
using System.Web;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static Model.JsonClass;
using Model;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Runtime.Caching;
using System.Web.Security;
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        #region 电商库存接口

        /// <summary>
        /// 获取电商配货单明细单库存
        /// </summary>
        /// <param name="DBname">数据库名</param>
        /// <param name="EditionName">小程序版本名</param>
        /// <param name="BillNumberID">单据流水号</param>
        /// <param name="KTypeID">源头供货商 用客户类别加 编号串 用空字段串切割 【必填】</param>
        /// <param name="PTypeID_">商品编号串</param>
        public void GetStockPub(string DBname, string EditionName, string BillNumberID, string KTypeID, string PTypeID_)
        {
            // The edition name selects which BasePhoneInterface implementation runs the stock
            // query, so the same call can give different rows per mini-program edition.
            BasePhoneInterface BasePhoneInterface = Create(EditionName);
            double Qty = 0;
            var table = new System.Data.DataTable();
            var dh = new Belrator_BillSubmitOfInventoryControlDAL();
            Model.JsonClass.GetBatchPTypeStockQtyObject ds = new Model.JsonClass.GetBatchPTypeStockQtyObject();
            ds.EditionName = EditionName;
            ds.DBname = DBname;
            // Token and WarehouseID are sent empty, so the query is driven only by database,
            // edition, bill number, KTypeID and the product code string.
            ds.Token = "";
            ds.BillNumberID = BillNumberID;
            ds.KTypeID = KTypeID;
            ds.PTypeID = PTypeID_;
            ds.WarehouseID = String.Empty;
            // The loop below reads the columns 库存数量 and 商品编号 by name, so the returned table must
            // carry both.
            table = BasePhoneInterface.GetStockPub(ds);
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Qty = Convert.ToDouble(table.Rows[i]["库存数量"].ToString());
                    // Only the database, bill number, KTypeID, product code and quantity are
                    // passed; every other argument of UpdateWarehQtyOfPtype is an empty string.
                    dh.UpdateWarehQtyOfPtype(DBname, BillNumberID, KTypeID, "", table.Rows[i]["商品编号"].ToString(), "", Qty.ToString(), "", "", "");
                }
            }
        }

        /// <summary>
        /// 获取电商销售变更单明细单库存
        /// </summary>
        /// <param name="EditionName">小程序版本</param>
        /// <param name="DBName">数据库名</param>
        /// <param name="BillNumberID">单据流水号</param>
        /// <returns></returns>
        public System.Data.DataTable GetZENMEFENInventoryControlData(string EditionName, string DBName, string BillNumberID)
        {
            System.Data.DataTable Table = new DataTable();
            string SqlWhere = String.Empty;
            string SafeBillNumberID = EscapeSqlValue(BillNumberID);
            // PHOTOQL and PHOTOGC filter on the sales change order header; every other edition,
            // PHOTOQLTAB included, filters on the PodToBill purchase order header, so the two
            // later branches build the same clause.
            if (new string[] { "PHOTOQL", "PHOTOGC" }.Contains(EditionName))
            {
                SqlWhere = string.Format(" and Belrator_SalesChangesOrderMain.BillNumberID ='{0}'", SafeBillNumberID);
            }
            else if (new string[] { "PHOTOQLTAB" }.Contains(EditionName))
            {
                SqlWhere = string.Format(" and Belrator_Purchase_PodToBillOrderMain.BillNumberID ='{0}'", SafeBillNumberID);
            }
            else
            {
                SqlWhere = string.Format(" and Belrator_Purchase_PodToBillOrderMain.BillNumberID ='{0}'", SafeBillNumberID);
            }
            // The context is built from the configured version type and the given database name,
            // and the finally block disposes it even when the query throws.
            DbContext dbContext = ContextFactory.CreateContext(Define.USEversionType, DBName);
            int? outlen = null;
            try
            {
                Table = dbContext.ExecuteDataTable(SqlWhere, null, null, outlen, CommandType.StoredProcedure);
            }
            finally
            {
                if (dbContext != null) dbContext.Dispose();
            }
            return Table;
        }
        #endregion

        #region 电商微信小程序接口
        /// <summary>
        /// 商品加入购物车提交接口
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool ZENMEFENSubmitPTypeJoinShoppingCart(Model.ZENMEFENSubmitPTypeJoinShoppingCart Model, ref string ResCode, ref string ResMessage)
        {
            var dt = new DataTable();
            string ErrorRemap = "";
            Reflection.ProcessRequestMethod(this, "ZENMEFENSubmitPTypeJoinShoppingCart", MethodInfo.GetCurrentMethod(), Model, out dt, out ErrorRemap);
            // IsEmptyOrNull checks ErrorRemap against DefinePhoneMethod.Default; when it holds,
            // the request counts as done and nothing is logged.
            if (CommonUtility.IsEmptyOrNull(ErrorRemap, DefinePhoneMethod.Default))
            {
                ResCode = "0";
                ResMessage = "购物车增加数据记录副本成功";
                return true;
            }
            else
            {
                // On failure ten values are gathered in the column order of the insert below: the
                // model itself, its message, edition, user and client identifiers, log ID, price
                // remark and temp model.
                object[] ObjArr = InitObjArr(10);
                ObjArr[0] = EntityHelper.Class_EntityModel(Model);
                ObjArr[1] = EntityHelper.Class_ResMessage(Model);
                ObjArr[2] = EntityHelper.Class_EditionName(Model);
                ObjArr[3] = EntityHelper.Class_UserID(Model);
                ObjArr[4] = EntityHelper.Class_UserName(Model);
                ObjArr[5] = EntityHelper.Class_ClientName(Model);
                ObjArr[6] = EntityHelper.Class_ClientId(Model);
                ObjArr[7] = EntityHelper.Class_PhoneLogID(Model);
                // When the model has no TempOutPriceRemark, the help text for code 44250 is stored
                // in its place.
                ObjArr[8] = CommonUtility.IsEmptyOrNull(EntityHelper.Class_TempOutPriceRemark(Model)) ? MessageHelper.GetHelpCode(44250) : EntityHelper.Class_TempOutPriceRemark(Model);
                ObjArr[9] = EntityHelper.Class_TempModel(Model);
                for (int i = 0; i < ObjArr.Length; i++)
                {
                    // Every value passes through EscapeSqlValue before being placed between single
                    // quotes, because the statement is built by string formatting rather than
                    // parameters.
                    ObjArr[i] = EscapeSqlValue(ObjArr[i]);
                }
                // Placeholders {0} to {9} map one-to-one onto ObjArr indices and onto the listed
                // columns.
                string Sql = StringHelper.StringFormat("insert into Log_PhoneInterface(ModelJsonString,FalseCause,EditionName,UserID,UserName,ClientName,ClientID,PhoneLogID,TempOutPriceRemark,TempModel) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')", ObjArr);
                int RowCount = DbHelperSQL.ExecuteNonQuery(BaseDALFactory.Create(Model.UserID).MainConnectionString, Sql);
                // A RowCount at or below NONE means the log row was not stored and gives code
                // 44253; otherwise code 44250 tells the caller the cart action failed but its
                // record was kept. Both returns compare two RESULT values rather than returning a
                // literal.
                if (RowCount <= (int)Define.RESULT.NONE)
                {
                    ResCode = "44253";
                    ResMessage = "加入购物车存储错误,请联系软件设计商";
                    return (int)Define.RESULT.NONE < (int)Define.RESULT.ERROR;
                }
                else
                {
                    ResCode = "44250";
                    ResMessage = "尝试加入购物车存储错误,记录存储成功!";
                    return (int)Define.RESULT.NONE < (int)Define.RESULT.SUCCESS;
                }
            }

        }
        /// <summary>
        /// 修改商品购物车信息提交接口
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool ZENMEFENShoppingCartPTypeEdit(Model.ZENMEFENShoppingCartPTypeEdit Model, ref string ResCode, ref string ResMessage)
        {
            var dt = new DataTable();
            string ErrorRemap = "";
            // Same flow as the add method, dispatching under the edit method's name and using
            // edit-specific messages on each path.
            Reflection.ProcessRequestMethod(this, "ZENMEFENShoppingCartPTypeEdit", MethodInfo.GetCurrentMethod(), Model, out dt, out ErrorRemap);
            if (CommonUtility.IsEmptyOrNull(ErrorRemap, DefinePhoneMethod.Default))
            {
                ResCode = "0";
                ResMessage = "购物车修改数据记录副本成功";
                return (int)Define.RESULT.NONE < (int)Define.RESULT.SUCCESS;
            }
            else
            {
                object[] ObjArr = InitObjArr(10);
                ObjArr[0] = EntityHelper.Class_EntityModel(Model);
                ObjArr[1] = EntityHelper.Class_ResMessage(Model);
                ObjArr[2] = EntityHelper.Class_EditionName(Model);
                ObjArr[3] = EntityHelper.Class_UserID(Model);
                ObjArr[4] = EntityHelper.Class_UserName(Model);
                ObjArr[5] = EntityHelper.Class_ClientName(Model);
                ObjArr[6] = EntityHelper.Class_ClientId(Model);
                ObjArr[7] = EntityHelper.Class_PhoneLogID(Model);
                ObjArr[8] = CommonUtility.IsEmptyOrNull(EntityHelper.Class_TempOutPriceRemark(Model)) ? MessageHelper.GetHelpCode(44250) : EntityHelper.Class_TempOutPriceRemark(Model);
                ObjArr[9] = EntityHelper.Class_TempModel(Model);
                for (int i = 0; i < ObjArr.Length; i++)
                {
                    ObjArr[i] = EscapeSqlValue(ObjArr[i]);
                }
                string Sql = StringHelper.StringFormat("insert into Log_PhoneInterface(ModelJsonString,FalseCause,EditionName,UserID,UserName,ClientName,ClientID,PhoneLogID,TempOutPriceRemark,TempModel) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')", ObjArr);
                int RowCount = DbHelperSQL.ExecuteNonQuery(BaseDALFactory.Create(Model.UserID).MainConnectionString, Sql);
                if (RowCount <= (int)Define.RESULT.NONE)
                {
                    ResCode = "44253";
                    ResMessage = "购物车修改存储错误,请联系软件设计商";
                    return (int)Define.RESULT.NONE < (int)Define.RESULT.ERROR;
                }
                else
                {
                    ResCode = "44250";
                    ResMessage = "尝试购物车修改存储错误,记录存储成功!";
                    return (int)Define.RESULT.NONE < (int)Define.RESULT.SUCCESS;
                }
            }
        }
        /// <summary>
        /// 删除商品购物车信息提交接口
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool ZENMEFENShoppingCartPTypeDelete(Model.ZENMEFENShoppingCartPTypeDelete Model, ref string ResCode, ref string ResMessage)
        {
            // Each entry in DelDataListArr contributes its ID to one delete statement against
            // Log_PhoneInterface, the table the add and edit fallbacks write to.
            List<DelDataList> list = Model.DelDataListArr;
            string Sql = "";
            // All statements are appended into one string and sent in a single ExecuteNonQuery
            // call, so one RowCount covers the whole batch.
            for (int i = 0; i < list.Count(); i++)
            {
                Sql += StringHelper.StringFormat("delete from Log_PhoneInterface where ID='{0}'", EscapeSqlValue(EntityHelper.Class_ID(list[i])));
            }
            // The connection string comes from the DAL created for the model's UserID, the same
            // source the add and edit log inserts use.
            int RowCount = DbHelperSQL.ExecuteNonQuery(BaseDALFactory.Create(Model.UserID).MainConnectionString, Sql);
            if (RowCount <= (int)Define.RESULT.NONE)
            {
                ResCode = "44253";
                ResMessage = "删除失败!";
                return (int)Define.RESULT.NONE < (int)Define.RESULT.ERROR;
            }
            else
            {
                ResCode = "44250";
                ResMessage = "尝试购物车删除记录副本成功!";
                return (int)Define.RESULT.NONE < (int)Define.RESULT.SUCCESS;
            }
        }
        #endregion

        #region 电商网站接口
        #endregion
    }
}
