/*
 * Undoes the audit of account bills and attaches uploaded image or video files to bills, both
 * against the database of a named account set. CMUnAuditing first sends seven bill types to
 * CmUn.CMUnAuditing, and uses the generic path only when that call returns a message. The generic
 * path reads permission rows, asks IsAuditClick whether other bills link to this one, runs the
 * unaudit procedure and then writes an audit log row. SubmitEditBillAccessoryByAccountBill refuses
 * audited bills, stores each base64 file as a t103 row plus its bytes, and passes the saved file
 * names to EditionAccessoryDemos. Outcomes are reported as Chinese message strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;


using Model;
using static Model.JsonClass;


namespace DBUtility.PhoneInterface
{
    internal partial class BillAuditService3 : PhoneReportGatewayExtended
    {
        /// <summary>
        /// 审核数据(反审核单据)
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="LoginID">登陆账号id</param>
        /// <param name="nBillID">单据id</param>
        /// <param name="BillIndexType">单据类型</param>
        /// <param name="OperatorId">审核人id</param>
        /// <param name="AudExplain">反审核原因</param>
        /// <param name="AudStat">审核状态</param>
        /// <returns></returns>
        public string CMUnAuditing(string DbName, string LoginID, string nBillID, string BillIndexType, string OperatorId, string AudExplain, string AudStat)
        {
            // An empty message from CmUn.CMUnAuditing ends the method with success. Any other
            // message is dropped and the generic stored-procedure path below runs for the same
            // bill.
            if (new string[] { "1045", "1046", "1048", "1050", "1053", "1054", "1055" }.Contains(BillIndexType))
            {
                var model = CMParam.EditionParameter();
                var Message = CmUn.CMUnAuditing(model, DbName, LoginID, AuditOpt.UnAuditing.ToString(), nBillID, EditionName);
                if (string.IsNullOrEmpty(Message))
                    return "反审核成功";
            }
            DateTime now = DateTime.Now;
            // tm is formatted once and passed both as the audit date for the unaudit procedure and
            // in the log insert further down.
            string tm = FormatUtils.DateTimeToString(now, DateTimeFormat.Default);
            // 反审核数据
            IDataParameter[] Parameters = { new SqlParameter("@li_billindex", DbConvert.ToInt32(BillIndexType)),
                new SqlParameter("@BillId", nBillID),new SqlParameter("@li_billtype", BillIndexType),new SqlParameter("@si_auditperson", OperatorId)
            ,new SqlParameter("@ldt_auditdate", tm),new SqlParameter("@wc_Remark", AudExplain),new SqlParameter("@ls_Date", "")  };
            // 判断审核权限，权限不足时不允许反审核
            string SelectString = "";
            // The batch reads a #temp table that must already exist on the connection used by
            // ExecuteSqlCallResult. When #temp is empty it returns default rows: a blank spSuperAD
            // and, for SystemId 0, the operator id converted to an integer as PersonnelId.
            SelectString = "IF(select count(1) from #temp)=0 begin select 0 SystemId,'spSuperAD' ParameterDisplayName,'spSuperAD' ParameterName, '' ParameterValue union all select 1 SystemId,'spSuperAD' ParameterDisplayName,'spSuperAD' ParameterName,'' ParameterValue union all select 0 SystemId,'PersonnelId' ParameterDisplayName,'PersonnelId' ParameterName, " + DbConvert.ToInt32(OperatorId) + " ParameterValue union all select 1 SystemId,'PersonnelId' ParameterDisplayName,'PersonnelId' ParameterName, '' ParameterValue end ";
            // The same default rows are returned when #temp holds exactly one row whose spSuperAD
            // is not 1. Only in the remaining cases are the real #temp rows used.
            SelectString += "else IF(select count(1) from #temp)=1 and exists(select 1 from #temp where isnull(spSuperAD,0)!=1) begin select 0 SystemId,'spSuperAD' ParameterDisplayName,'spSuperAD' ParameterName, '' ParameterValue union all select 1 SystemId,'spSuperAD' ParameterDisplayName,'spSuperAD' ParameterName,'' ParameterValue union all select 0 SystemId,'PersonnelId' ParameterDisplayName,'PersonnelId' ParameterName, " + DbConvert.ToInt32(OperatorId) + " ParameterValue union all select 1 SystemId,'PersonnelId' ParameterDisplayName,'PersonnelId' ParameterName, '' ParameterValue end ";
            SelectString += "else select * from #temp ";
            var auditDetails = SqlHelper.ExecuteSqlCallResult<AccessoryBillPhoneInterface.AuditDetail>(SelectString, "查询审绐权限失败", Constants.Default, true);
            // The check below runs only when the spSuperAD row's value is positive. It then
            // rejects the call if any row carries a larger value; for example, spSuperAD 2 with
            // another row at 5 returns the no-permission message.
            var IsSuperAD = auditDetails.FirstOrDefault(m => m.ParameterName == Constants.Default.spSuperAD);
            if (DbConvert.ToInt32(IsSuperAD.ParameterValue) > Constants.Default.ZeroValue)
            {
                if (auditDetails.Any(a => DbConvert.ToInt32(a.ParameterValue) > DbConvert.ToInt32(IsSuperAD.ParameterValue)))
                {
                    return "您没有相应权限，不能反审核";
                }
            }

            // 判断服装行业的单据是否被其他单据关联了，如果关联了，单据不允许反审核
            if (IsAuditClick(DbName, OperatorId, nBillID, BillType: BillIndexType))
            {
                // Any row returned by IsAuditClick counts as a link. This runs after the
                // permission check and before any data is changed, so a linked bill is left
                // untouched.
                return "该单据已被关联，不能进行反审核操作!";
            }

            bool result;
            // y_unaudit_account signals success with a positive return value. Zero or less stops
            // the method before any log row is written.
            if (SqlHelper.ExecuteProcedure(SqlHelper.LocalConnectionString(DbName), "y_unaudit_account", Parameters) > 0)
                result = true;
            else
                result = false;
            if (!result)
            {
                return "反审核失败";
            }

            // 增加反审核记录
            IDataParameter[] sqlParameter = { new SqlParameter("@ld_date", DateTime.Now),
                new SqlParameter("@nBillID", nBillID),new SqlParameter("@ls_BillType", BillIndexType),new SqlParameter("@OperatorId", OperatorId)
            ,new SqlParameter("@WC_Explain", tm),new SqlParameter("@wc_Auditing", AudExplain),new SqlParameter("@AuditingStat", AudStat)
            ,new SqlParameter("@EditionName", EditionName)  };
            // The log is inserted only after the unaudit has succeeded. A failed insert therefore
            // returns "反审核记录保存失败" while the bill stays unaudited.
            if (SqlHelper.ExecuteProcedure(SqlHelper.LocalConnectionString(DbName), "yp_AccountBIllAuditLog_Insert", sqlParameter) > 0)
                result = true;
            else
                result = false;

            return result ? "反审核完成" : "反审核记录保存失败";
        }

        /// <summary>
        /// 判断服装行业是否关联其他单据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="OperatorId"></param>
        /// <param name="BillNumberId"></param>
        /// <param name="BillType"></param>
        /// <returns></returns>
        private bool IsAuditClick(string DbName, string OperatorId, string BillNumberId, string BillType)
        {
            bool Result = false;
            string msg = "";
            var dt = new DataTable();
            // Default lookup command for every bill type except 1047 and 1050, which replace it
            // below with their own comma-separated parameter strings.
            string cmd = ("cmd15730" + "|@OperatorId=" + OperatorId + "|nBillID=" + BillNumberId + "||||").ToCMCommand();
            if (BillType.Equals("1047"))
            {
                string[] args =
               {
                    "cmd98072||",
                    ",@OperatorId="+OperatorId,
                    ",@Nf_SysDate="+System.DateTime.Now.ToString(DateTimeFormat.Default),
                    ",@BillId="+BillNumberId,
                    ",@lvc_BillType="+BillType,
                    ",@si_auditperson="+OperatorId,
                    ",@ldt_auditdate=getdate()",
                    ",@ls_li_BillIndexType="+BillType,
                    ",@ls_wc_Remark="+OperatorId,
                    ",@ls_Date="+"getdate::default"
               };
                cmd = string.Join("", args);
            }
            else if (BillType.Equals("1050"))
            {
                string[] args =
               {
                   "cmd93498||",
                   ",@OperatorId=" + OperatorId,
                   ",@Nf_SysDate=" + System.DateTime.Now.ToString(DateTimeFormat.Default),
                   ",@BillId=" + BillNumberId,
                   ",@lvc_BillType=" + BillType,
                   ",@si_auditperson="+OperatorId,
                   ",@ldt_auditdate=getdate()",
                   ",@ls_li_BillIndexType=" + BillType,
                   ",@ls_wc_Remark=" + OperatorId,
                   ",@ls_Date="+"getdate::default"
               };
                cmd = string.Join("", args);
            }

            // Only the first result table is read. Any row at all makes the method return true,
            // whatever the text in _Result.
            dt = SqlHelper.Query(SqlHelper.LocalConnectionString(DbName), cmd).Tables[0];

            if (dt.Rows.Count > 0)
            {
                msg = dt.Rows[0]["_Result"].ToString();
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Rejects bills the lookup command reports as audited, then saves each base64 file and
        /// returns the table built by EditionAccessoryDemos. On error the message parameter holds
        /// the text and the returned table is empty or partial.
        /// </summary>
        public override DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref string Messsage)
        {

            string operation = string.Empty;
            DataTable Result = new DataTable();
            string HttpResponseJson = string.Empty;
            int Every = DefaultNum.ZeroValue;
            operation = GetEditBillAccessoryOperation(model.BillType, model.DbName);
            try
            {
                var cmd = GetEditBillAccessoryCommand(operation, model.BillNumberId, model.OperatorId);
                using (DbContext DbContext = new DbContext(model.DbName))
                {
                    var Api = string.Format("api/CommandOperation/QueryCommand");
                    // The same cmd is run twice: first as a scalar count, where a positive value
                    // means the bill is audited, then as a query whose first row's "result" column
                    // supplies the file-name prefix.
                    Every = DapperExtensions.ExecuteSingle<int>(DbContext, 0, Api, cmd, null, null, CommandType.Text);
                    if (Every > 0)
                    {
                        Messsage = "不能修改已经审核的单据";
                        return Result;
                    }

                    Every = 0;
                    var APIs = string.Format("api/CommandOperation/QueryCommand");
                    var DtOptions = DapperExtensions.Query(DbContext, APIs, cmd, null, null, CommandType.Text);
                    if (DtOptions.Rows.Count > 0)
                    {
                        HttpResponseJson = DtOptions.Rows[0]["result"].ToString();
                    }

                    // The "image" and "video" operations are mapped to bill codes 1050 and 1047
                    // only after cmd has been built from the original operation value.
                    operation = string.Equals(operation, "image") ? "1050" : operation;
                    operation = string.Equals(operation, "video") ? "1047" : operation;
                    //判断是新增还是修改
                    if (string.IsNullOrEmpty(HttpResponseJson))
                    {
                        // When the lookup returns no prefix, the two-argument overload supplies
                        // one from the account set and bill type.
                        HttpResponseJson = GetEditBillAccessoryCommand(model.DbName, model.BillType);
                    }
                    //循环文件内容

                    for (int i = 0; i < model.FlieURI.Count; i++)
                    {
                        try
                        {
                            //获取Item，获取byte[]
                            var item = model.FlieURI[i];
                            // Invalid base64 throws here. The empty catch below skips that file,
                            // and it is not counted in Every.
                            var base64_data = Convert.FromBase64String(item.ToString());
                            MemoryStream ms = new MemoryStream(base64_data);
                            BinaryReader reader = new BinaryReader(ms);
                            base64_data = reader.ReadBytes(Convert.ToInt32(ms.Length));

                            // cf_FileName is the prefix followed by the current time as fourteen
                            // digits (yyyyMMddHHmmss once dashes, spaces and colons are removed).
                            // Files saved within the same second get the same name.
                            Dictionary<string, object> dictionaryImages = new Dictionary<string, object>
                            {
                                { "BillIndexType", operation },
                                { "nBillID", model.BillNumberId },
                                { "cf_FileExt", model.fileType },
                                { "cf_FileName", HttpResponseJson + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(" ", "").Replace(":", "") },
                                { "UpLoadState", "0" },
                                { "cf_FilePath", "" },
                                { "cf_remark", "" },
                                { "SrcType", 0},
                                { "FlieURI", "" }
                            };

                            // The t103 row is written before the bytes. A false result skips the
                            // file without counting it.
                            bool flag = SqlHelper.ModifyWithReturn(SqlHelper.LocalConnectionString(model.DbName), "t103", dictionaryImages);
                            if (!flag)
                            {
                                continue;
                            }

                            var commands = string.Format("cmd92994|@nBillID={0}|@BillIndexType={1}", model.BillNumberId, operation);
                            var Com = SqlHelper.ExecuteSqlInsertImg(SqlHelper.LocalConnectionString(model.DbName), commands, base64_data);
                            // Every counts files whose row and byte writes both ran without
                            // throwing. The value returned by ExecuteSqlInsertImg is not checked.
                            Every += 1;
                        }
                        catch
                        {

                        }
                    }
                    string IntStrings = string.Empty;
                    int IntCounts = Every;
                    // cmd92913 receives the saved-file count as @ii_err and the bill code as
                    // @file_path, and returns rows that carry cf_FileName.
                    string commond = string.Concat(new string[] { "cmd92913|@ii_err=", IntCounts.ToString(), "|@nBillID=", model.BillNumberId, "|@file_path=", operation, "|" });
                    var Files = DapperExtensions.Query(DbContext, APIs, commond, null, null, CommandType.Text);
                    // The message reports full success only when every submitted file was counted.
                    // An empty file list also counts as "保存成功".
                    Messsage = Every == model.FlieURI.Count ? "保存成功" : "部分文件保存失败";
                    if (Files.Rows.Count > 0)
                    {
                        foreach (DataRow row in Files.Rows)
                        {
                            IntStrings = IntStrings + row["cf_FileName"].ToString() + ",";
                        }
                        char[] charr = { ',' };
                        // Names are joined with a trailing comma, which is trimmed here; with no
                        // rows IntStrings stays empty.
                        IntStrings = IntStrings.TrimEnd(charr);
                    }

                    // The returned table comes from EditionAccessoryDemos, which receives the
                    // mapped bill code and the comma-joined file names.
                    Result = EditionAccessoryDemos(model.DbName, model.OtherNumberId, model.BillNumberId, operation, model.OperatorId, IntStrings);
                }
            }
            catch (Exception ex)
            {
                // Any exception outside the per-file loop ends the method. Its full text becomes
                // the message, and the table is returned as it stands.
                Messsage = ex.ToString();
                return Result;
            }
            return Result;
        }
    }
}
