/*
 * Reads and retires money-bill records for the phone interface, working on the MoneyBill,
 * DelayInventory and sbParameter tables. Each method opens its own database context from the
 * dbName carried by its request, so the methods share no state. The shared request model also
 * feeds parameters such as @DBillID to the SQL helpers. Read methods hand back a DataTable. The
 * repeal and status methods report their outcome through the ref Success, MsgType and Detail
 * strings. Repealing runs in a fixed order: an existence check, then the disabling updates, then a
 * notification.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Model;
using DBUtility;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using static Model.JsonClass;
using System.Web;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 业务员接口
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        #region 钞票相关
        /// <summary>
        /// 获取钞票图片
        /// </summary>
        public DataTable GetMoneyBillImage(GetMbImage_GetMbAuditDetail_SubmitRepealMb gmbImg)
        {
            // Any failure reaches the caller as a new plain Exception that carries only the
            // original message.
            try
            {
                // Rows come from joining each enabled MoneyBill to its DelayInventory record
                // (DlyType 3) through MbInventoryId. EmpName falls back to the raw login name when
                // no employee matches. MbCount counts every enabled bill under @DBillID, so the
                // same number repeats on each row. MbMatStatus is empty when ItemParameters has no
                // enabled match.
                string strSql = "SELECT Mb.MbType,Mb.MbWeight,Mb.MbAssociateComId,Mb.MbLoginName,Mb.MbUploadImagePath,Mb.MbBillNumber,Db.DlyReason,Mb.MbRemark,Mb.DBillID,EmpName = ISNULL((SELECT EmpName FROM Employees WHERE EmpCode = Db.DlyLoginName),Db.DlyLoginName),"
                                  + " Db.MatCode,Db.MatName,Db.MatStatus,MbCount = ISNULL((SELECT COUNT(0) FROM MoneyBill WHERE MbInventoryId = @DBillID AND MbIsEnable = 1),0),"
                                  + "MbMatStatus = ISNULL((SELECT ItpValue from ItemParameters WHERE ItpItemName ='MatStatus' and ItpCode = Db.MatStatus and ItpIsEnable=1), '') FROM MoneyBill Mb,DelayInventory Db WHERE Mb.MbInventoryId = Db.DBillID"
                                  + " AND Mb.MbIsEnable = 1 AND DB.DlyIsEnable = 1 AND Db.DlyType=3 AND Db.DBillID=@DBillID ORDER BY MbBillNumber ASC";

                // gmbImg supplies the value for @DBillID, and the query's single result set is
                // Tables[0].
                DataTable dt = DbHelperSQL.Query(DbContext.CreateBase(gmbImg.dbName), strSql, gmbImg).Tables[0];

                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 获得钞票审核明细
        /// </summary>
        /// <param name="gmbAD">钞票审核明细</param>
        public DataTable GetMoneyBillAuditDetail(GetMbImage_GetMbAuditDetail_SubmitRepealMb gmbAD)
        {
            // TOP 1 without ORDER BY returns at most one row. If several enabled records share the
            // DBillID, the query does not fix which one comes back. When none match, the table is
            // empty.
            string str = " SELECT TOP 1 DummyDepCode,DummyDepType,IsDelayDummy,IsImportStock,StoreCode ";
            str += "FROM DelayInventory WHERE DBillID = @DBillID ";

            str += " AND DlyIsEnable = 1 ";
            return DbHelperSQL.Query(DbContext.CreateBase(gmbAD.dbName), str, gmbAD).Tables[0];
        }

        /// <summary>
        /// 审核结束,提交撤销钞票
        /// </summary>
        public void SubmitRepealMoneyBill(GetMbImage_GetMbAuditDetail_SubmitRepealMb srMb, ref string Success, ref string MsgType, ref string Detail)
        {
            // The guard looks for the id in MoneyBill.DBillID. When no enabled row has it, the
            // method reports failure and returns without changing data.
            if (!SqlHelper.SqlExists(DbContext.CreateBase(srMb.dbName),"SELECT DBillID FROM MoneyBill WHERE DBillID = @DBillID AND MbIsEnable = 1", srMb))
            {
                Success = ASModel.Success.False;
                MsgType = ASModel.MsgType.false_const;
                Detail = "无此或已作废撤销钞票单";
                return;
            }

            try
            {
                // The three statements run as one batch. Bills attached to the inventory through
                // MbInventoryId are disabled first, then bills keyed by DBillID itself, then the
                // DelayInventory record.
                string strUpdateMb = " UPDATE MoneyBill SET MbIsEnable = 0 WHERE MbInventoryId = @DBillID ; ";
                string strUpdateBill = " UPDATE MoneyBill SET MbIsEnable = 0 WHERE DBillID = @DBillID ; ";
                string strUpdateDly = " UPDATE DelayInventory SET DlyIsEnable = 0 WHERE DBillID = @DBillID ";
                DbHelperSQL.ExecuteSql(DbContext.CreateBase(srMb.dbName), strUpdateMb + strUpdateBill + strUpdateDly, srMb);

                // The notification is sent only after the updates succeed. If it throws, the catch
                // reports an error even though the rows are already disabled.
                SendMessageXG smXG = new SendMessageXG();
                smXG.PutPlanMessage(
                    srMb.DBillID, "", "", srMb.ComId,
                    Const.STR_REPEAL, ASModel.Success.False, srMb.dbName, srMb.ToJSON(), "");

                // On success Detail keeps whatever value the caller passed in.
                Success = ASModel.Success.True;
                MsgType = ASModel.MsgType.true_const;
            }
            catch (Exception ex)
            {
                Success = ASModel.Success.False;
                MsgType = ASModel.MsgType.error_const;
                Detail = ex.Message;
            }
        }
        #endregion
        #region 网点服务
        /// <summary>
        /// 获取所有短信帐户
        /// </summary>
        /// <param name="dbName">数据库名</param>
        /// <param name="UserId">登录名</param>
        /// <param name="BillId">网点帐号</param>
        /// <param name="WantName">所需列别:0:全部帐户;1:共享帐户;2:私有帐户;3:已选帐户;4:已选登录名列表;5:已选账户列表;</param>
        /// <returns></returns>
        public DataTable getStrAboutMoneyBill(string dbName, string UserId, string BillId, int WantName)
        {
            // Both values are spliced into quoted SQL literals, so quotes are doubled and null
            // becomes an empty literal.
            string safeUserId = (UserId ?? "").Replace("'", "''");
            string safeBillId = (BillId ?? "").Replace("'", "''");
            string strSql = "";
            // Cases 0 and 4 filter by MbLoginName (UserId), and the rest filter by MbBillId. Case
            // 1 keeps non-private rows with MbOpenType 0. Case 2's GROUP BY collapses duplicate
            // rows. Cases 3 and 5 send identical SQL. A WantName outside 0 to 5 matches no case.
            switch (WantName)
            {
                case 0:
                    strSql = "SELECT MbBillId,MbBillName,MbOpenType,MbUnit,MbBank FROM sbParameter WHERE BillType >= 1 AND MbOpenType = 0 AND MbIsEnable = 1 AND MbLoginName = '" + safeUserId + "'";
                    break;
                case 1:
                    strSql = "SELECT MbBillId,MbBillName,MbOpenType,MbUnit,MbBank FROM sbParameter WHERE BillType >= 1 AND MbOpenType = 0 AND MbIsYesPrivate = 0 AND MbIsEnable = 1 AND MbBillId = '" + safeBillId + "'";
                    break;
                case 2:
                    strSql = "SELECT MbBillId,MbBillName,MbOpenType,MbUnit,MbBank FROM sbParameter WHERE BillType >= 1 AND MbOpenType = 1 AND MbIsEnable = 1 AND MbBillId = '" + safeBillId + "' group by MbBillId,MbBillName,MbOpenType,MbUnit,MbBank";
                    break;
                case 3:
                    strSql = "SELECT MbBillId,MbBillName,MbOpenType,MbUnit,MbBank FROM sbParameter WHERE BillType >= 1 AND MbOpenType = 1 AND MbIsEnable = 1 AND MbBillId = '" + safeBillId + "'";
                    break;
                case 4:
                    strSql = "SELECT MbBillId,MbBillName,MbOpenType,MbUnit,MbBank FROM sbParameter WHERE BillType >= 1 AND MbOpenType = 1 AND MbIsEnable = 1 AND MbLoginName = '" + safeUserId + "'";
                    break;
                case 5:
                    strSql = "SELECT MbBillId,MbBillName,MbOpenType,MbUnit,MbBank FROM sbParameter WHERE BillType >= 1 AND MbOpenType = 1 AND MbIsEnable = 1 AND MbBillId = '" + safeBillId + "'";
                    break;
            }
            return DbHelperSQL.Query(DbContext.CreateBase(dbName), strSql).Tables[0];
        }
        #endregion
        #region 发送客户资金
        /// <summary>
        /// 直接作废钞票
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool MoneyBillDlyAccount(SubmitAuditMoneyBillModel m)
        {
            // The whole model goes to the stored procedure as a single @XML parameter built by
            // GwFilePath.GetSqlParm.
            SqlParameter[] parms = { GwFilePath.GetSqlParm("@XML",m) };
            DbContext dt = DbContext.CreateBase(m.dbName);
            string procedure = "Sp_AccountCancelMoneyBill";
            bool isCan = DbHelperSQL.RunProcedure(dt, procedure, parms);
            // The procedure helper's boolean is returned as is.
            return isCan ? true : false;
        }
        #endregion

        /// <summary>
        /// 获取钞票状态
        /// </summary>
        public DataTable GetMoneyBillStatus(BillStatusRequestModel Model, ref string Success, ref string MsgType, ref string Detail)
        {
            //返回的数据表
            DataTable dt = new DataTable();
            try
            {
                //盘点ID条件
                string sWhereDInvID = string.Empty;

                // Ids are split on '|', quote-escaped and quoted, then joined. For example
                // "A1|B'2" becomes " AND MbInventoryId IN ('A1','B''2') ". An empty segment, as in
                // "A||B", adds a '' entry. A null or empty BillIDs adds no filter, so every
                // IsDelayDummy '2' row is aggregated.
                if (!string.IsNullOrEmpty(Model.BillIDs))
                {
                    var BillIDs = Model.BillIDs.Split('|').ToList();
                    for (int i = 0; i < BillIDs.Count; i++)
                    {
                        BillIDs[i] = "'" + BillIDs[i].Replace("'", "''") + "'";
                    }
                    var tmp = string.Join(",", BillIDs);
                    sWhereDInvID = " AND MbInventoryId IN ({0}) ".FormatTo(tmp);
                }

                var sb = new StringBuilder();

                // With no GROUP BY the query yields one summary row, so TOP 1000 has no effect.
                // Status and Type sum MbTypeCount, while StatusCount and TypeCount count rows.
                // Take rows (status 1, count 3), (status 2, count 5) and (status 1, count 2):
                // Status=5, Type=5, StatusCount=2, TypeCount=1, MbTotoal=3. The IsContinFinalSheet
                // columns split the same way: StandStatus and IsStandType count rows, while
                // IsStandTypeCount and IsStandCount sum MbTypeCount. With no matching rows, SQL
                // returns NULL sums.
                sb.AppendLine(@" SELECT TOP 1000 Status = SUM(CASE WHEN gb.MbStatus = '1' THEN MbTypeCount ELSE 0 END),
                                    Type = SUM(CASE WHEN gb.MbStatus = '2' THEN MbTypeCount ELSE 0 END),
                                    StatusCount = SUM(CASE WHEN gb.MbStatus = '1' THEN 1 ELSE 0 END),
                                    TypeCount = SUM(CASE WHEN gb.MbStatus = '2' THEN 1 ELSE 0 END),
                                    MbTotoal = SUM(1),
                                    StandStatus = SUM(CASE WHEN gb.IsContinFinalSheet = '1' THEN 1 ELSE 0 END),
                                    IsStandType = SUM(CASE WHEN gb.IsContinFinalSheet = '2' THEN 1 ELSE 0 END),
                                    IsStandTypeCount = SUM(CASE WHEN gb.IsContinFinalSheet = '1' THEN MbTypeCount ELSE 0 END),
                                    IsStandCount = SUM(CASE WHEN gb.IsContinFinalSheet = '2' THEN MbTypeCount ELSE 0 END)
                                FROM [MoneyBill] gb
                                WHERE 1 = 1 
                                AND	gb.IsDelayDummy = '2'
                                {0}".FormatTo(sWhereDInvID));
                var cnn = DbContext.CreateBase(Model.dbName);

                dt = SqlHelper.GetDataTable(cnn, sb.ToString(), Model);
            }
            catch (Exception ex)
            {
                // The ref values are set only on failure, and the caller then gets the empty table
                // created before the try.
                Success = ASModel.Success.False;
                MsgType = ASModel.MsgType.error_const;
                Detail = ex.Message;

                //日志记录
                LogHelper.writeErrorLog(Model.ToJSON(), "查询钞票状态信息失败。", ex);
            }
            // On success the ref strings are left untouched.
            return dt;
        }
    }
}
