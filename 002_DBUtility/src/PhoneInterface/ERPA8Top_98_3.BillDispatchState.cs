/*
 * Updates a sales bill's dispatch state and notifies the shop, lists VIP card types, and records a
 * print confirmation for a bill. UpdateBIllDispatchState builds its queries from resource strings,
 * the quote-escaped bill number, an error-message prefix and an optional order-head fragment. It
 * does any work only when the purchase head matches a resource value: it loads two result tables,
 * then runs the update in a transaction. After a successful update it calls CommUpData for each
 * row of the second query and sends two messages through SendMessageXG, one for each table. The
 * other two methods each run one resource-based statement through the DbHelperFactory helper
 * chosen by the model's interface property.
 */
using System;
using System.Data;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    partial class ERPA8Top_98_3 : BasePhoneInterface
    {
        #region 更新销售单发货状态
        public override void UpdateBIllDispatchState(GetDispatchBillListModel model)
        {
            var exeResult = string.Empty;
            var errTable = new DataTable();
            var updateDispatchStatusTable = new DataTable();
            var syncPhoneDeliveryStatusTable = new DataTable();
            var syncPhoneDeliveryStatusTable2 = new DataTable();
            var syncPhoneDeliveryStatusSQL = "";
            var syncPhoneDeliveryStatusSQL2 = "";

            var ErrMsgPrefixStr = "更新销售单发货状态失败，失败原因：";
            var LowerCaseStr = String.Empty;
            // Doubling single quotes keeps the bill number inside its SQL string literal, so
            // O'Neil becomes O''Neil; a null bill number becomes empty.
            var escapedBillNo = (model.BillNO ?? string.Empty).Replace("'", "''");
            
            // Only enterprise 054838 gets this other prefix, which is written into all the SQL
            // texts below.
            if ((EntityOperate.GetTheEnterpriseID(model).Equals("054838")))
            {
                ErrMsgPrefixStr = "订单退回失败，失败原因：";
            }

            var listHeadForId = GetPurchaseHead(GetPhoneInterfaceProperty(model));
            var listHeadForIdStr = GetOrderHead(GetPhoneInterfaceProperty(model));

            // When the order head is empty, LowerCaseStr stays empty and the queries put nothing
            // in front of the bill number.
            if (!string.IsNullOrEmpty(listHeadForIdStr))
            {
                LowerCaseStr = string.Format(StringResources.GetString(6362155) + listHeadForIdStr + StringResources.GetString(51021));
            }

            // If the purchase head does not match, exeResult stays empty, so the method ends with
            // no query, no update and no message.
            if (listHeadForId == StringResources.GetString(2027340))
            {
                syncPhoneDeliveryStatusSQL = string.Format(StringResources.GetString(6362244) + ErrMsgPrefixStr +
                                                           StringResources.GetString(6363252) + LowerCaseStr +
                                                           escapedBillNo + StringResources.GetString(6365062));
                // This first table is later passed as the data for the first message.
                syncPhoneDeliveryStatusTable = GetDataTableByQueryText(syncPhoneDeliveryStatusSQL, GetPhoneInterfaceProperty(model));

                syncPhoneDeliveryStatusSQL2 = string.Format(StringResources.GetString(6365396) + ErrMsgPrefixStr +
                                                            StringResources.GetString(6366426) + LowerCaseStr +
                                                            escapedBillNo + StringResources.GetString(6365062));
                syncPhoneDeliveryStatusTable2 = GetDataTableByQueryText(syncPhoneDeliveryStatusSQL2, GetPhoneInterfaceProperty(model));

                using (var dbContext = new DbContext(DbContext.GetConnectionString(), GetPhoneInterfaceProperty(model)))
                {
                    // The second query runs again on a new DbContext, and its result drives the
                    // CommUpData loop. Its rows must have DocNO and FormCode columns.
                    errTable = dbContext.ExecuteDataTable(syncPhoneDeliveryStatusSQL2, null, null, null, CommandType.Text);
                }

                //更新销售单发货状态
                exeResult = string.Format(StringResources.GetString(6367936) + ErrMsgPrefixStr +
                                          StringResources.GetString(6368806) + LowerCaseStr +
                                          escapedBillNo + StringResources.GetString(6369698) + ErrMsgPrefixStr +
                                          StringResources.GetString(6370862) + LowerCaseStr +
                                          StringResources.GetString(58088) + escapedBillNo +
                                          StringResources.GetString(6371728));
            }

            if (!string.IsNullOrEmpty(exeResult))
            {
                using (var dbContext = new DbContext(DbContext.GetConnectionString(), GetPhoneInterfaceProperty(model)))
                {
                    var execSucceed = false;
                    try
                    {
                        dbContext.BeginTransaction();
                        // model.Shop is passed as the statement's parameter object. Success means
                        // at least one row was affected.
                        execSucceed = dbContext.Execute(exeResult, new { model.Shop }, dbContext.Transaction, null, null) > 0;
                        dbContext.Commit();
                    }
                    catch (Exception)
                    {
                        // Rollback runs only if a transaction was opened. The rethrow passes the
                        // failure to the caller, so no sync and no messages happen.
                        if (dbContext.HasTransaction)
                        {
                            dbContext.Rollback();
                        }
                        throw;
                    }

                    // If no row was affected, the commit still stands, but no sync and no message
                    // follow.
                    if (execSucceed)
                    {
                        foreach (DataRow row in errTable.Rows)
                        {
                            // Each row's document number and form code are passed, with the model,
                            // to CommUpData.
                            var syncResult = CommUpData(model, row["DocNO"].ToString(), row["FormCode"].ToString());
                        }

                        var send = new SendMessageXG();

                        // Message type, mode, priority and category come from IntConstants. The
                        // receiver is looked up for the shop on the same interface property.
                        var sendInfo = SendMessageXG.NewSendMessageDispatchModel();
                        sendInfo.MessageType = IntConstants.GetInt(180248);
                        sendInfo.SendMode = IntConstants.GetInt(180252);
                        sendInfo.Priority = IntConstants.GetInt(180256);
                        sendInfo.Category = IntConstants.GetInt(180260);
                        sendInfo.SysClient = model.Shop;
                        sendInfo.Receiver = GetShopReceiver(model.Shop, GetPhoneInterfaceProperty(model));
                        sendInfo.PhoneInterfaceProperty = GetPhoneInterfaceProperty(model);
                        sendInfo.Enterprise = model.Enterprise;
                        sendInfo.TempPara = "";
                        send.SendMessage(syncPhoneDeliveryStatusTable, sendInfo);

                        // A fresh model is built so no field set for the first message carries
                        // over into the second.
                        sendInfo = SendMessageXG.NewSendMessageDispatchModel();
                        sendInfo.MessageType = IntConstants.GetInt(180264);
                        sendInfo.SendMode = IntConstants.GetInt(180268);
                        sendInfo.Priority = IntConstants.GetInt(180272);
                        sendInfo.Category = IntConstants.GetInt(180276);
                        sendInfo.SysClient = model.Shop;
                        sendInfo.Receiver = GetShopReceiver(model.Shop, GetPhoneInterfaceProperty(model));
                        sendInfo.PhoneInterfaceProperty = GetPhoneInterfaceProperty(model);
                        sendInfo.Enterprise = model.Enterprise;
                        sendInfo.TempPara = "";
                        send.SendMessage(syncPhoneDeliveryStatusTable2, sendInfo);
                    }
                }
            }
        }

        #endregion
        
        #region 获取会员代码接口
        public override DataTable GetVipCardTypeList(GetGetVipCardTypeListObject m)
        {
            var SqlText = StringResources.GetString(6371893);
            // The query text is fixed, and the model only picks the database helper. The first
            // table of the returned data set is the result.
            return DbHelperFactory.Instance.GetDbHelper(GetPhoneInterfaceProperty(m)).ExecuteDataSet(SqlText).Tables[0];
        }
        #endregion 

        #region 更新仓库对方确认状态接口
         /// <summary>
         /// 成功返回 true 失败返回false
         /// </summary>
         /// <param name="model"></param>
        public override bool SubmitGraspBillPrintSuccess(SubmitGraspBillPrintSuccess  model)
         {
             // The second key derived from the bill type goes into the statement together with the
             // quote-escaped bill number.
             var secondKey = UNIMethodV2.GetSecondKey(model.BillType, GetPhoneInterfaceProperty(model));
             var SqlText = string.Format(StringResources.GetString(6428545), (model.BillNo ?? string.Empty).Replace("'", "''"), secondKey);
             var execResultInsert = DbHelperFactory.Instance.GetDbHelper(GetPhoneInterfaceProperty(model)).ExecuteNonQuery(SqlText);
              // Returns true when at least one row was affected and false when none was.
              return (execResultInsert > 0);
         } 
        #endregion
    }
}
