/*
 * Reverses a bill's approval and attaches pictures to an accounting bill, and each public method
 * returns its status rather than throwing. CMUnAuditing can first call an external unaudit
 * service, then runs two stored procedures in a fixed order and stops at the first failure.
 * SubmitEditBillAccessoryByAccountBill checks for an existing attachment and resolves the bill
 * number. It then stores each base64 picture as an insert followed by an image update, and finally
 * returns the table built from the newest picture names. The static BillPictureLock is shared by
 * every instance in the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using Model;
using System.Web.Security;
using Newtonsoft.Json;
using System.IO;
using System.Data.SqlTypes;

using System.Runtime.CompilerServices;

using System.IO.Compression;
using CM = DBUtility.CMAPIHelper;

namespace DBUtility.PhoneInterface
{
    internal partial class BillAuditService2 : PhoneCommodityOperationsExtended
    {

        /// <summary>
        /// Static, so one lock covers every instance in the process; it keeps the picture insert
        /// and its MAX(ID) image update together, so no other call on this path can insert a row
        /// between them.
        /// </summary>
        private static readonly object BillPictureLock = new object();

        public BillAuditService2()
        {

        }

        /// <summary>
        /// 反审核单据
        /// </summary>
        public string CMUnAuditing(string DbName, string LoginID, string nBillID, string BillIndexType, string OperatorId, string AudExplain, string AudStat)
        {
            // For the listed BillIndexType codes the external unaudit runs first, and any
            // non-empty reply returns an error before any procedure runs; all other types go
            // straight to the procedures.
            if (new string[] { "307", "309", "314", "347", "344", "341", "342", "345", "352", "326" }.Contains(BillIndexType))
            {
                var submit = GetSubmitBill();
                var ex = CMWS.OtherUnAuditReturnMessage(submit, DbName, LoginID, CM.SysUtil.UserGuid, nBillID, EditionName);
                if (!string.IsNullOrEmpty(ex))
                {
                    return "调用接口CMOtherUnAuditing出错";
                }
            }
            var dt = DateTime.Now;
            // Only today's date, formatted yyyy-MM-dd, is sent as @dtConfirm to both procedures.
            string ConfirmDate = ASPUtility3.DateTimeToStrUS(ref dt, "yyyy-MM-dd");

            IDataParameter[] InParam = SqlHelper.CreateParams("@nvcGuid", CM.SysUtil.UserGuid, "@accid", nBillID, "@parttype", BillIndexType, "@EmpID", OperatorId, "@dtConfirm", ConfirmDate, "@AudExplain", AudExplain, "@Operator", "");

            bool b;
            // P_BillConfim must succeed before P_UnExamineInterface is attempted; each failure
            // returns a message naming the procedure that failed.
            if (SqlHelper.HasAuthExecuteNonQuery(
                SQlDbStringHander.C_String(EditionName, SQLDbHandle.DbConn(DbName)),
                "P_BillConfim",
                InParam))
            {
                b = true;
            }
            else
            {
                b = false;
                return "调用P_BillConfim出错";
            }

            // The second parameter set adds @AudStat and leaves out @Operator, which the first set
            // sends as an empty string.
            InParam = SqlHelper.CreateParams("@nvcGuid", CM.SysUtil.UserGuid, "@accid", nBillID, "@parttype", BillIndexType, "@EmpID", OperatorId, "@dtConfirm", ConfirmDate, "@AudStat", AudStat, "@AudExplain", AudExplain);
            if (SqlHelper.HasAuthExecuteNonQuery(SQlDbStringHander.C_String(EditionName, SQLDbHandle.DbConn(DbName)),
                "P_UnExamineInterface", InParam))
            {
                b = true;
            }
            else
            {
                b = false;
                return "调用P_UnExamineInterface出错";
            }

            // Once both procedures have run successfully, the reply is the acknowledgement.
            return GetACK_OK();
        }


        /// <summary>
        /// Returns true only when the table returned for the batch has at least one row; zero rows
        /// gives false whatever the procedures report.
        /// </summary>
        private bool IsAuditClick(string DbName, string OperatorId, string BillNumberId, string BillType)
        {
            var IsClick = false;
            var Result = "";
            // The batch is built as literal T-SQL text, with the caller's values turned into
            // N'...' literals by QuoteSqlValue.
            var ContractBillDetailCmd = CMInterfaceClass.TSQLStringPlugin.GetConstracyBillDetailExcuteCommand(new string[]
            {
                "EXEC P_GetBillApprovalRouteDetail2",
                "@nvcGUID='" + CM.SysUtil.UserGuid + "'",
                "@OperatorID=" + QuoteSqlValue(OperatorId.ToString()),
                "@billnumberid="+QuoteSqlValue(BillNumberId),
                "@BillType="+QuoteSqlValue(BillType),
                "@OutMsg="
            }, false);

            // For the YQST and BGST bill types, a P_SearchBillAppRC call is appended to the same
            // batch, separated by a space, so both commands go in one round trip.
            if (System.Convert.ToString(BillType).Equals(Constant.S_BillType_YQST))
            {
                string[] pYqInParam = new string[]
                {
                    "EXEC P_SearchBillAppRC",
                    "@nvcGUID='" + CM.SysUtil.UserGuid + "'",
                    "@BillType=" + Constant.S_BillType_YQST,
                    "@BillNumberID=" + QuoteSqlValue(BillNumberId),
                    "@OperatorID=" + QuoteSqlValue(OperatorId.ToString())
                };
                string YqSearchBillAppRCCmd = CMInterfaceClass.TSQLStringPlugin.GetConstracyBillDetailExcuteCommand(
                    pYqInParam, false);

                ContractBillDetailCmd = ContractBillDetailCmd + " " + YqSearchBillAppRCCmd;
            }
            else if (System.Convert.ToString(BillType).Equals(Constant.S_BillType_BGST))
            {

                string[] pYqInParam = new string[]
                {
                    "EXEC P_SearchBillAppRC",
                    "@nvcGUID='" + CM.SysUtil.UserGuid + "'",
                    "@BillType=" + Constant.S_BillType_BGST,
                    "@BillNumberID=" + QuoteSqlValue(BillNumberId),
                    "@OperatorID=" + QuoteSqlValue(OperatorId.ToString())
                };
                string YqSearchBillAppRCCmd =
                    CMInterfaceClass.TSQLStringPlugin.GetConstracyBillDetailExcuteCommand(pYqInParam, false);

                ContractBillDetailCmd = ContractBillDetailCmd + " " + YqSearchBillAppRCCmd;
            }

            var SearchDt = SqlHelper.FillDataTable(DbName, ContractBillDetailCmd);

            if (SearchDt.Rows.Count > 0)
            {
                Result = Convert.ToString(SearchDt.Rows[0]["Msg"]);
                IsClick = true;
            }



            return IsClick;
        }

        /// <summary>
        /// Doubles each single quote and wraps the value in N'...'; for example, O'Neil becomes
        /// N'O''Neil'. A null string makes Replace throw.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            return "N'" + Convert.ToString(value).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Results go back through Messsage, and the returned table stays empty unless every step
        /// up to the final menu request succeeds.
        /// </summary>
        public override System.Data.DataTable SubmitEditBillAccessoryByAccountBill(Model.JsonClass.EditBillAccessoryByAccountBill model, ref string Messsage)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            string BillType = string.Empty;
            string BillId = string.Empty;
            int rst = 0;
            BillType = DapperConsoleMigration_1.CmConvert.ToString(model.AccountingBillType, model.Module);
            try
            {
                // The same parameter object feeds both the existence check and the attachment
                // lookup.
                object param = Mapper.AutoMapper.ToDbParameters(BillType, model.Id, model.AttachmentLocation);
                using (var act = DbContext.GetInstance(KWDbCommon.CmConvert.ToString(EditionName), model.Module))
                {
                    var sproc = string.Format(CoreGlobalDapperSqlUspApi.uspApi_void_AppendInsertAttachmentByAccountingNumberID);
                    rst = act.ExecuteSingle<int>(DbContext.Entity, sproc, param);
                    // A positive result means the attachment already exists, so the method returns
                    // the empty table with a message and inserts nothing.
                    if (rst > 0)
                    {
                        Messsage = "附件已存在";
                        return dt;
                    }

                    rst = 0;
                    var sqlStrDetail = string.Format(CoreGlobalDapperSqlUspApi.uspApi_ds_GetAttachmentByAccountingNumberID);
                    var Attachments = act.FillDataTable(sqlStrDetail, param, null, null, CommandType.StoredProcedure);
                    if (Attachments.Rows.Count > 0)
                    {
                        // The bill number comes from AccountingNumber in the first attachment row,
                        // if there is one.
                        BillId = Convert.ToString(Attachments.Rows[0]["AccountingNumber"]);
                    }

                    // CGBJ is stored as CGJHD and CGCJ as CGDD; the remapped type is used for the
                    // inserts, the image update, the name query and the menu request.
                    BillType = BillType == UPSystemPluginsConstant.S_BillType_CGBJ ? UPSystemPluginsConstant.S_BillType_CGJHD : BillType;
                    BillType = BillType == UPSystemPluginsConstant.S_BillType_CGCJ ? UPSystemPluginsConstant.S_BillType_CGDD : BillType;
                    if (string.IsNullOrEmpty(BillId))
                    {
                        BillId = DapperConsoleMigration_1.CmConvert.ToString(model.Module, model.AccountingBillType);
                    }

                    // Each picture is handled separately, so an exception for one, such as invalid
                    // base64, is swallowed and the loop moves on to the next.
                    for (int i = 0; i < model.PictureList.Count; i++)
                    {
                        try
                        {
                            byte[] buffer = Convert.FromBase64String(model.PictureList[i].PictureData);
                            MemoryStream ms = new MemoryStream(buffer);
                            BinaryReader br = new BinaryReader(ms);
                            buffer = br.ReadBytes(Convert.ToInt32(ms.Length));

                            Dictionary<string, object> picture = new Dictionary<string, object>();
                            picture.Add("BillType", BillType);
                            picture.Add("BillId", model.Id);
                            picture.Add("Remark", model.Remark);
                            var now = DateTime.Now;
                            // FileName is BillId followed by the timestamp with its separators
                            // removed; for example, BillId A1 gives A1 plus 14 digits. Two
                            // pictures stored in the same second get the same name.
                            picture.Add("FileName", BillId + ASPUtility3.DateTimeToStrUS(ref now, "yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(" ", "").Replace(":", ""));
                            picture.Add("PictureType", "jpg");
                            picture.Add("Creator", "");
                            picture.Add("CreateDate", "");
                            picture.Add("Sort", 0);
                            picture.Add("Note", "");
                            lock (BillPictureLock)
                            {
                                bool inserted = SqlHelper.InsertData(SQlDbStringHander.C_String(EditionName, SQLDbHandle.DbConn(model.Module)), "BillPicture", picture);
                                if (!inserted)
                                {
                                    // When the row insert fails, the picture is skipped and not
                                    // counted in rst.
                                    continue;
                                }

                                // Both values are formatted into the SQL text, so single quotes
                                // are doubled first; the image bytes travel as the @Picture
                                // parameter.
                                string safeId = Convert.ToString((object)model.Id).Replace("'", "''");
                                string safeType = Convert.ToString((object)BillType).Replace("'", "''");
                                // The image is written to the highest ID matching this BillId and
                                // BillType, which is the row inserted just above.
                                string updateSql = string.Format("UPDATE BillPicture SET Picture=@Picture WHERE ID=(SELECT MAX(ID) FROM BillPicture WHERE BillId='{0}' AND BillType='{1}')", safeId, safeType);
                                int updated = SqlHelper.UpdateImage(SQlDbStringHander.C_String(EditionName, SQLDbHandle.DbConn(model.Module)), updateSql, buffer);
                            }
                            rst += 1;
                        }
                        catch
                        {
                        }
                    }

                    string MenuId = string.Empty;
                    int count = model.PictureList.Count;
                    // TOP uses the number of pictures submitted, not the number stored, and ORDER
                    // BY ID DESC returns the newest names first.
                    string sqlMenu = "SELECT TOP " + count.ToString() + " PictureName FROM BillPicture WHERE BillId=@BillId AND BillType=@BillType ORDER BY ID DESC";
                    var Pictures = act.FillDataTable(sqlMenu, new { BillId = model.Id, BillType }, null, null, CommandType.Text);

                    // The success message is set no matter how many pictures were actually stored.
                    Messsage = "附件操作成功";
                    if (Pictures.Rows.Count > 0)
                    {
                        System.Collections.IEnumerator ienum = Pictures.Rows.GetEnumerator();
                        while (ienum.MoveNext())
                        {
                            DataRow dr = (DataRow)ienum.Current;
                            MenuId = MenuId + Convert.ToString(dr["PictureName"]) + ",";
                        }
                        // Names are joined with commas, newest first; for example, rows inserted
                        // as x then y give "y,x". An empty result leaves MenuId empty.
                        MenuId = MenuId.TrimEnd(new char[] { ',' });
                    }

                    // Only this call fills the returned table, passing the remapped BillType and
                    // the joined names.
                    dt = P_GetSubmittedBillMenu_Request(model.Module, model.LoginID, model.Id, BillType, model.AttachmentLocation, MenuId);
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the using block ends here, and the exception's message is
                // returned in place of a status.
                Messsage = ex.Message;
                return dt;
            }
            return dt;
        }

    }
}
