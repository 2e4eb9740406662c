/*
 * Edits and deletes the accessory rows attached to a bill, and looks up stock cost prices for
 * product types, each against a per-supplier database chosen by SuppliserId. An edit first runs a
 * stored-procedure permission check and then settles a stock-ID prefix. For each compressed IMEI
 * entry it inserts one BillAccessoryList row and writes the decoded bytes into that row. It then
 * collects stock IDs and rebuilds the accessory table. Failures are reported through a message
 * string, not by throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Model;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {
        #region 修改账单配件
        /// <summary>
        /// 修改账单对应的配件
        /// </summary>
        /// <param name="model">账单对应的配件参数</param>
        /// <param name="Messsage">错误信息</param>
        /// <returns>账单配件</returns>
        public override System.Data.DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref String Messsage)
        {
            string message = string.Empty;
            System.Data.DataTable table = new DataTable();
            string userIds = string.Empty;
            string AccIdList = string.Empty;
            int result = 0;
            // This runs before the try block, so an exception here reaches the caller instead of
            // being put into Messsage.
            userIds = DbFactory.CreatUserIdByUserIds(model.UserIds, model.SuppliserId);
            try
            {
                object objData = new
                {
                    UserIds = userIds,
                    AID = model.AID,
                    AccID = model.AccID
                };

                using (var db = new DbFactory().CreatDbContext(model.SuppliserId))
                {
                    string ApiName = string.Format("Api_JXC_EditBillAccessory");
                    // Any positive value returned by Api_JXC_EditBillAccessory counts as a
                    // refusal, and the caller gets an empty table.
                    result = db.ExecuteSingle<int>(0, ApiName, objData, null, null, CommandType.StoredProcedure);
                    if (result > 0)
                    {
                        Messsage = "您没有权限操作账单";
                        return table;
                    }

                    string newApiName = string.Format("Api_JXC_GetBillWithSpecNameIsNotExist");
                    // Only the first row's BilAccStockIDList is used; with no rows, or an empty
                    // value, the prefix comes from CreatBilAccStockIdList below.
                    DataTable dt = db.ExecuteDataTable(newApiName, objData, null, null, CommandType.StoredProcedure);
                    if (dt.Rows.Count > 0)
                    {
                        AccIdList = dt.Rows[0]["BilAccStockIDList"].ToString();
                    }
                    // Both "null" and "" become "0" for the inserts and queries that follow;
                    // objData was built earlier and keeps the value from before this step.
                    userIds = userIds == "null" ? "0" : userIds;
                    userIds = userIds == "" ? "0" : userIds;
                    if (string.IsNullOrEmpty(AccIdList))
                    {
                        AccIdList = DbFactory.CreatBilAccStockIdList(model.SuppliserId, model.UserIds);
                    }

                    for (int i = 0; i < model.StockDetailImei.Count; i++)
                    {
                        try
                        {
                            byte[] imeiByteOne;
                            // Each entry is Base64 text of compressed bytes; after decompressing,
                            // the BinaryReader reads the whole stream, so imeiByteOne holds the
                            // full decompressed content.
                            byte[] decompressArray = CompressHelper.Decompress(Convert.FromBase64String(model.StockDetailImei[i]));
                            MemoryStream ms = new MemoryStream(decompressArray);
                            BinaryReader br = new BinaryReader(ms);
                            imeiByteOne = br.ReadBytes((Int32)ms.Length);

                            Dictionary<string, object> dict = new Dictionary<string, object>();
                            dict.Add("UserIds", userIds);
                            dict.Add("BillAccessoryNumberID", model.AID);
                            dict.Add("Remark", model.Remark);
                            // Removing dashes, spaces and colons turns the timestamp into a
                            // 14-digit yyyyMMddHHmmss suffix, which is appended to the prefix to
                            // form this row's key.
                            string bilAccStockIdList = AccIdList + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(" ", "").Replace(":", "");
                            dict.Add("BilAccStockIDList", bilAccStockIdList);
                            dict.Add("IsDelete", "0");
                            dict.Add("SecondAccountList", "");
                            // The row is inserted with an empty Imei so the update below can find
                            // it by its key plus the empty-Imei condition, then write the binary
                            // value as a parameter.
                            dict.Add("Imei", "");
                            bool isInserted = SqlHelper.Insert(new DbFactory().CreatConnectionString(model.SuppliserId), "BillAccessoryList", dict);
                            if (!isInserted)
                            {
                                Messsage = "操作失败";
                                return table;
                            }
                            // The empty-Imei condition limits the update to rows that have not yet
                            // received bytes, so rows filled in earlier iterations keep their
                            // values.
                            string sql = string.Format("Update BillAccessoryList Set Imei=@Imei Where BillAccessoryNumberID='{0}' And UserIds='{1}' And BilAccStockIDList='{2}' And (Imei Is Null Or DATALENGTH(Imei)=0)", EscapeAccessorySqlText(model.AID), EscapeAccessorySqlText(userIds), EscapeAccessorySqlText(bilAccStockIdList));
                            int imeiResult = SqlHelper.ExecuteSqlWithImage(new DbFactory().CreatConnectionString(model.SuppliserId), sql, imeiByteOne);
                            // Zero rows updated counts as failure; rows inserted for earlier
                            // entries are not removed here.
                            if (imeiResult <= 0)
                            {
                                Messsage = "操作失败";
                                return table;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // An exception on one entry stops the loop and returns the empty table
                            // with the exception text.
                            Messsage = ex.Message;
                            return table;
                        }
                    }
                    string AccStockIDList = string.Empty;

                    // StockCount is the number of IMEI entries processed; string values have their
                    // single quotes doubled before they are placed in the literal SQL.
                    string ExecuteSql = "Exec Api_JxcGetBillMasterStockList @StockCount=" + model.StockDetailImei.Count.ToString() + ",@BillMasterNumber='" + EscapeAccessorySqlText(model.AID) + "',@UserIds='" + EscapeAccessorySqlText(userIds) + "'";
                    DataTable stockTable = db.ExecuteDataTable(ExecuteSql, null, null, null, CommandType.Text);
                    Messsage = "操作成功";
                    if (stockTable.Rows.Count > 0)
                    {
                        foreach (DataRow rows in stockTable.Rows)
                        {
                            // The procedure returns each ID in a column named Messsage; for rows
                            // "A" and "B" the loop builds "A,B," and the trim leaves "A,B".
                            AccStockIDList += rows["Messsage"].ToString() + ",";
                        }
                        AccStockIDList = AccStockIDList.TrimEnd(new char[] { ',' });
                    }

                    // Only this success path fills the table; every earlier return hands back the
                    // empty DataTable created at the start.
                    table = GetBillAccessoryTable(model.SuppliserId, model.BillType, model.AID, userIds, model.AccID, AccStockIDList);
                }
            }
            catch (System.Exception ex)
            {
                Messsage = ex.Message;
                return table;
            }
            return table;
        }
        #endregion

        #region DeleteBillAccessoryByAccountBill
        /// <summary>
        /// 删除账单对应的配件
        /// </summary>
        /// <param name="model">对象</param>
        /// <returns>提示信息</returns>
        public override string DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model)
        {
            string messsage = string.Empty;
            string ApiName = string.Empty;
            string userIds = string.Empty;
            // Quotes are doubled first, then each comma becomes ',' so that "1,2" turns into
            // 1','2, which inside ('{0}') reads ('1','2'). This changes the caller's model.
            model.AccID = model.AccID.Replace("'", "''").Replace(",", "','");

            userIds = DbFactory.CreatUserIdByUserIds(model.UserIds, model.SuppliserId);

            try
            {
                object objData = new
                {
                    UserIds = userIds,
                    AID = model.AID,
                    AccID = model.AccID
                };

                using (var db = new DbFactory().CreatDbContext(model.SuppliserId))
                {
                    ApiName = string.Format("Delete From BillAccessory Where AccID In ('{0}')", model.AccID);
                    int intResult = db.Execute(ApiName, objData, null, null, null);

                    // Only a positive affected-row count reports success; if no AccID matched, the
                    // failure message is returned.
                    if (intResult > 0)
                    {
                        messsage = "删除成功";
                    }
                    else
                    {
                        messsage = "删除失败";
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions are not rethrown; the caller sees the exception text as the returned
                // message.
                messsage = ex.Message;
            }
            return messsage;
        }
        #endregion

        #region GetPTypeStockCostPrice
        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a single-quoted SQL literal; null is
        /// returned unchanged as null.
        /// </summary>
        private static string EscapeAccessorySqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Fills in PTypeStockCostPrice on each item of the caller's list and returns that same
        /// list. With an empty list it still opens the context but runs no query.
        /// </summary>
        public virtual List<PTypeList> GetPTypeStockCostPrice(PGetPTypeStockCostPrice model)
        {
            System.Data.DataTable table = new DataTable();
            string dbName = string.Empty;
            string sqlPTypeSpec = string.Empty;
            string sqlSpecOrder = string.Empty;

            List<PTypeList> objPTypeList = new List<PTypeList>();

            using (var db = new DbFactory().CreatDbContext(model.SuppliserId))
            {
                for (int i = 0; i < model.PTypeList.Count; i++)
                {
                    // When a spec name is given, the query filters on it and orders by
                    // WPTypeSpecNumberID, so Top 1 picks the lowest matching spec ID. Otherwise
                    // there is no spec filter and no ORDER BY.
                    if (string.IsNullOrEmpty(model.PTypeList[i].WPTypeSpecName) == false)
                    {
                        sqlPTypeSpec = " And WPTypeSpecName=@WPTypeSpecName";
                        sqlSpecOrder = " Order By WPTypeSpecNumberID";
                    }
                    else
                    {
                        sqlPTypeSpec = string.Empty;
                        sqlSpecOrder = string.Empty;
                    }
                    string sql = string.Format("Select Top 1 dbo.F_GetPTypeStockCostPrice(WPTypeSpecNumberID) As PTypeStockCostPrice From WPTypeSpec Where IsDelete = 0 And WPTypeNumberID = @WPTypeNumberID{0}{1}", sqlPTypeSpec, sqlSpecOrder);
                    object objData = new
                    {
                        WPTypeNumberID = model.PTypeList[i].WPTypeNumberID,
                        WPTypeSpecName = model.PTypeList[i].WPTypeSpecName
                    };
                    // One query runs per list item, each with its own WPTypeNumberID and
                    // WPTypeSpecName parameters.
                    table = db.ExecuteDataTable(sql, objData, null, null, CommandType.Text);
                    if (table.Rows.Count > 0)
                    {
                        // The price is stored as text; a database NULL becomes an empty string
                        // through DBNull.ToString.
                        model.PTypeList[i].PTypeStockCostPrice = table.Rows[0]["PTypeStockCostPrice"].ToString();
                    }
                    else
                    {
                        // When no live spec matches, the price is set to "0" rather than left
                        // unchanged.
                        model.PTypeList[i].PTypeStockCostPrice = "0";
                    }
                }
            }
            return model.PTypeList;
        }
    }
}
