/*
 * Reverses the audit of acceptance bills and attaches images to them. CMUnAuditing first asks
 * CheckIsPushU9 about two bill types and stops if it reports a message; otherwise it runs two
 * stored procedures that share one timestamp. SubmitEditBillAccessoryByAccountBill resolves the
 * bill source and refuses duplicate submissions. It then stores each Base64 image as a
 * QOL_BillAccessory row, reads back the newest file names, and builds its result through
 * GetAccessoryResult. IsAuditClick builds a parameterized query whose row count decides its true
 * or false answer, and every database context it opens is disposed in a finally block.
 */
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 验收单反审核及附件处理
    /// </summary>
    internal partial class BillAuditService : ExtendedPhoneInterface
    {
        public BillAuditService() : base()
        {
        }

        #region 验收单反审核
        /// <summary>
        /// Returns a user message string rather than throwing; the success text is returned once
        /// both procedures run, without inspecting their results.
        /// </summary>
        public string CMUnAuditing(string DbName, string LoginID, string nBillID, string BillIndexType, string OperatorId, string AudExplain, string AudStat)
        {
            // Only these two bill types go through the push check; any other BillIndexType goes
            // straight to the procedures.
            string[] Strs = "QOL_CheckOrderBill,QOL_PassProduct".Split(',');
            if (Strs.Contains(BillIndexType))
            {
                SubmitBill submitBill = new SubmitBill();
                // A non-empty message means the bill has not been finally approved, so the method
                // returns before any database change.
                string Mess = submitBill.CheckIsPushU9(DbName, LoginID, "", nBillID, EditionName); //判断是否是是终审
                if (!string.IsNullOrEmpty(Mess))
                {
                    return "待U9审批通过才可进行审核驳回！";
                }
            }

            // The timestamp is formatted once and passed to both procedures, so their records
            // carry the same operation time.
            DateTime temptime = DateTime.Now;
            string OptDate = temptime.ToString("yyyy-MM-dd HH:mm:ss");

            IDataParameter[] paramCheckResult = new IDataParameter[]
            {
                (IDataParameter) AppUtil.CreateParam("@nOrgID", ""),
                (IDataParameter) AppUtil.CreateParam("@nBillID", nBillID),
                (IDataParameter) AppUtil.CreateParam("@BillIndexType", BillIndexType),
                (IDataParameter) AppUtil.CreateParam("@OperatorId",OperatorId),
                (IDataParameter) AppUtil.CreateParam("@OptDate",OptDate),
                (IDataParameter) AppUtil.CreateParam("@AudExplain",AudExplain),
                (IDataParameter) AppUtil.CreateParam("@cRemark", "")
            };

            DBHelperSQL.ExecuteProName(DbName, "proc_CMUnAuditing", paramCheckResult);

            // The second procedure receives the bill id under @nActionType and also gets AudStat,
            // which the first call does not.
            IDataParameter[] paramUnAudit = new IDataParameter[]
            {
                (IDataParameter)  AppUtil.CreateParam("@nOrgID", ""),
                (IDataParameter)  AppUtil.CreateParam("@nActionType", nBillID),
                (IDataParameter)  AppUtil.CreateParam("@BillIndexType", BillIndexType),
                (IDataParameter)  AppUtil.CreateParam("@OperatorId", OperatorId),
                (IDataParameter)  AppUtil.CreateParam("@OptDate", OptDate),
                (IDataParameter)  AppUtil.CreateParam("@AudExplain", AudExplain),
                (IDataParameter)  AppUtil.CreateParam("@AudStat", AudStat)
            };

            DBHelperSQL.ExecuteProName(DbName, "proc_CMUnAuditingBill", paramUnAudit);

            return "操作成功";
        }

        /// <summary>
        /// 验证审核是否允许驳回
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="OperatorId"></param>
        /// <param name="BillNumberId"></param>
        /// <param name="BillType"></param>
        /// <returns></returns>
        private bool IsAuditClick(string DbName, string OperatorId, string BillNumberId, string BillType)
        {
            bool Ifdeal = false;
            DataTable dt = new DataTable();

            DateTime temptime = DateTime.Now;
            // The pieces are concatenated in order; the entries holding "@..." names become
            // placeholders bound by the anonymous object below, while the current time is written
            // into the text as a literal.
            string[] paramssql = new string[17];
            paramssql[0] = @"select * from QOL_CheckOrderAudit where cOptionType <>'PJ' and nBillID = ";
            paramssql[1] = "@OperatorId";
            paramssql[2] = @" and cIndex = ";
            paramssql[3] = "@BillNumberId";
            paramssql[4] = @"  and AuditResult = '0' and cBillNo<>";
            paramssql[5] = "@BillType";
            paramssql[6] = " and ";
            paramssql[7] = "@OperatorId";
            paramssql[8] = " not in (select OperatorId from QOL_CheckOrderAudit where nBillID = ";
            paramssql[9] = "@OperatorId";
            //驳回验收单，待单据修改重提后，再驳回
            paramssql[10] = @" and CAST((CONVERT(FLOAT,ReSubmitDate)+CONVERT(FLOAT,AuditDate)*24*60) AS DATETIME)<= '";
            // The subquery compares a value computed from ReSubmitDate and AuditDate against this
            // literal time, and operators it returns are excluded by the outer NOT IN.
            paramssql[11] = temptime.ToString("yyyy-MM-dd HH:mm:ss");
            paramssql[12] = @"' and cIndex = ";
            paramssql[13] = "@BillNumberId";
            paramssql[14] = @"  and AuditResult = '0' and cBillNo<>";
            paramssql[15] = "@BillType";
            paramssql[16] = ")";

            // string.Format is called without arguments, so the concatenated text passes through
            // unchanged while it contains no braces.
            string strSQL = string.Format(string.Concat(paramssql));
            // Only QOL_PassProduct and QOL_FAI add extra filters; any other BillType runs the base
            // query alone.
            switch (BillType)
            {
                case "QOL_PassProduct":
                    // Excludes a fixed set of cOptionType codes, the row whose "cIndex,cBillNo"
                    // equals the @IndexBillNo pair, and rows whose nAuditID is this operator.
                    strSQL += " and (cOptionType<>9 and cOptionType<>11 and cOptionType<>20 and cOptionType<>100 and cOptionType<>101 and cOptionType<>102 and cIndex + ',' + cBillNo <> @IndexBillNo and nAuditID<>@OperatorId)";
                    break;
                case "QOL_FAI":
                    strSQL += " and (cOptionType<>5 and cOptionType<>22 and cOptionType<>8 and cOptionType<>100 and cOptionType<>101 and cOptionType<>102 and cIndex + ',' + cBillNo <> @IndexBillNo and nAuditID<>@OperatorId)";
                    break;
            }

            DbContext auditCon = DapperConnection.CreateContext(DbName);
            try
            {
                // Each property of the anonymous object binds one placeholder; IndexBillNo joins
                // BillNumberId and BillType with a comma, so "12" and "QOL_FAI" give "12,QOL_FAI".
                dt = auditCon.GetDataTable(strSQL, new
                {
                    @OperatorId = OperatorId,
                    @BillNumberId = BillNumberId,
                    @BillType = BillType,
                    @IndexBillNo = BillNumberId + "," + BillType
                }, null, null, CommandType.Text);
            }
            finally
            {
                if (auditCon != null) auditCon.Dispose();
            }
            // Any matching row makes the method return true; an empty result returns false.
            if (dt.Rows.Count > 0)
            {
                Ifdeal = true;
            }

            return Ifdeal;
        }


        #endregion

        #region QOL单据查询C#实现
        /// <summary>
        /// 修改验收单附件
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Messsage"></param>
        /// <returns></returns>
        public override DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref string Messsage)
        {
            // This table stays empty on the early return and on any exception, so callers must
            // read Messsage to tell failure from success.
            DataTable ResultNodeDT = new DataTable();
            string UpdateBillTypeStr = string.Empty;
            string WorkFlowNoteExpLog = string.Empty;
            int totalNum = 0;

            UpdateBillTypeStr = GetUpdateBillType(model.cSource, model.DbName);
            try
            {
                // Built once before the remapping below, so both stored procedures receive the
                // value GetUpdateBillType returned, not the mapped type.
                var parameters = new
                {
                    @CSBILLNO = UpdateBillTypeStr,
                    @OperatorId = model.OperatorId,
                    @nBillID = model.nBillID
                };

                DbContext dbCon = DapperConnection.CreateContext(model.DbName);
                try
                {
                    totalNum = dbCon.ExecuteSingle<int>(0, "proc_CM_GetCheckOrderBillMessageDetail", parameters, null, null, CommandType.StoredProcedure);
                    // A positive count means attachments were already submitted; the empty table
                    // is returned with that message and the finally block still disposes the
                    // context.
                    if (totalNum > 0)
                    {
                        Messsage = "该单据附件已提交，请勿重复提交";
                        return ResultNodeDT;
                    }
                    totalNum = 0;

                    // The node name from the first row prefixes each file name; with no rows it
                    // falls back to GetWorkFlowNoteExpLog using the raw cSource.
                    DataTable resultNode = dbCon.GetDataTable("proc_CMWorkFlowNote", parameters, null, null, CommandType.StoredProcedure);
                    if (resultNode.Rows.Count > 0)
                    {
                        WorkFlowNoteExpLog = resultNode.Rows[0]["cNodeName"].ToString();
                    }

                    // Attachments are stored under the mapped type: QOL_CheckOrderBill becomes
                    // QOL_FAI and QOL_SparePartsbill becomes QOL_PassProduct; other values are
                    // kept.
                    UpdateBillTypeStr = UpdateBillTypeStr == "QOL_CheckOrderBill" ? "QOL_FAI" : UpdateBillTypeStr;
                    UpdateBillTypeStr = UpdateBillTypeStr == "QOL_SparePartsbill" ? "QOL_PassProduct" : UpdateBillTypeStr;

                    if (string.IsNullOrEmpty(WorkFlowNoteExpLog))
                    {
                        WorkFlowNoteExpLog = GetWorkFlowNoteExpLog(model.DbName, model.cSource);
                    }

                    for (int index = 0; index < model.ImageList.Count; index++)
                    {
                        // A failed decode or insert for one image is passed on to the outer
                        // handler, which ends the loop and reports the error message.
                        try
                        {
                            // Each list entry is Base64 text; invalid text throws FormatException,
                            // which the outer catch turns into the message.
                            byte[] fileBytes = Convert.FromBase64String(model.ImageList[index].ToString());
                            MemoryStream ms = new MemoryStream(fileBytes);
                            BinaryReader reader = new BinaryReader(ms);
                            // Reading the whole stream back yields the same bytes that were
                            // decoded.
                            fileBytes = reader.ReadBytes(Convert.ToInt32(ms.Length));

                            Dictionary<string, object> fileRow = new Dictionary<string, object>();
                            fileRow.Add("cSource", UpdateBillTypeStr);
                            fileRow.Add("cOperatorId", model.OperatorId);
                            fileRow.Add("cRemark", model.Remark);
                            // The file name is the node name followed by the timestamp with
                            // dashes, spaces and colons removed, so "yyyy-MM-dd HH:mm:ss.fff"
                            // becomes "yyyyMMddHHmmss.fff", keeping the dot.
                            fileRow.Add("cFileName", WorkFlowNoteExpLog + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff").Replace("-", "").Replace(" ", "").Replace(":", ""));
                            fileRow.Add("cFileType", ".jpg");
                            fileRow.Add("cFilePath", "");
                            fileRow.Add("cMemo", "");
                            fileRow.Add("nState", 0);
                            fileRow.Add("cExtend", "");
                            // The row is inserted without image data; the next statement fills it
                            // in.
                            DBHelperSQL.Insert(model.DbName, "QOL_BillAccessory", fileRow);

                            // Sets the bytes on every row for this operator and source whose
                            // ImgContent is still null, which includes the row just inserted; the
                            // returned row count is not checked.
                            string updateSql = "update QOL_BillAccessory set ImgContent=@ImgContent where cOperatorId=@OperatorId and cSource=@CSBILLNO and ImgContent is null; select @@ROWCOUNT";
                            dbCon.ExecuteSingle<int>(0, updateSql, new { @ImgContent = fileBytes, @OperatorId = model.OperatorId, @CSBILLNO = UpdateBillTypeStr }, null, null, CommandType.Text);
                            totalNum += 1;
                        }
                        catch
                        {
                            throw;
                        }
                    }

                    string fileNames = string.Empty;
                    int fileCount = model.ImageList.Count;
                    // The image count is written into the SQL as the TOP value and ordering by nID
                    // descending picks the newest rows for this operator and source; an empty
                    // ImageList gives TOP 0 and no names.
                    string fileSql = "select top " + fileCount.ToString() + " cFileName from QOL_BillAccessory where cOperatorId=@OperatorId and cSource=@CSBILLNO order by nID desc";
                    DataTable fileTable = dbCon.GetDataTable(fileSql, new { @OperatorId = model.OperatorId, @CSBILLNO = UpdateBillTypeStr }, null, null, CommandType.Text);

                    // Set before the result is built; if GetAccessoryResult throws, the outer
                    // catch replaces it with the exception message.
                    Messsage = "提交成功";
                    if (fileTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in fileTable.Rows)
                        {
                            fileNames = fileNames + row["cFileName"].ToString() + ",";
                        }
                        // Names are joined newest first with a comma after each, and the trailing
                        // comma is trimmed, so "A,B," becomes "A,B".
                        fileNames = fileNames.TrimEnd(new char[] { ',' });
                    }

                    ResultNodeDT = GetAccessoryResult(model.DbName, model.AuditResult, model.OperatorId, UpdateBillTypeStr, model.nBillID, fileNames);
                }
                finally
                {
                    if (dbCon != null) dbCon.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Failures from decoding, inserts, queries or result building all end here,
                // returning the still-empty table.
                Messsage = ex.Message;
                return ResultNodeDT;
            }
            return ResultNodeDT;
        }
        #endregion
    }
}
