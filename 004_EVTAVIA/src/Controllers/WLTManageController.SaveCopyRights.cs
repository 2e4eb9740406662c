using System;
using System.Linq;

using System.Web.Mvc;
using Quartz;
using Quartz.Impl;
using DBUtility;
using System.Data.SqlClient;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 保存作品信息
        /// </summary>
        /// <returns></returns>
        public ActionResult SaveWLTCopyRights()
        {
            try
            {
                string msg_id = Request.Params["msg_id"];
                if (!string.IsNullOrEmpty(msg_id) && !string.IsNullOrEmpty(Request.Params["copyRightHolder"]))
                {
                    string all_msg_id = msg_id;
                    char[] comma = { ',' };
                    string[] arrMsgId = all_msg_id.Split(comma);
                    string copy_right_holder_name = Request.Params["copyRightHolder"];
                    string show_bank_string = Request.Params["showBankString"];
                    string type = Request.Params["type"];
                    string sub_type = Request.Params["subtype"];
                    // Counts every update that affected rows, across all ids and all three
                    // targets; one is enough for the success reply.
                    int success = 0;
                    for (int i = 0; i < arrMsgId.Length; i++)
                    {
                        // showBankString only acts as a flag, and its value is never read.
                        if (!string.IsNullOrEmpty(show_bank_string))
                        {
                            DbHelperSQL dbSql = new DbHelperSQL(PubData.conn, base.writeLogger);
                            string[] sqlPara = new string[9];
                            // The command text is built from marker strings, the id twice, the
                            // date and the holder name. Single quotes in the id and name are
                            // doubled before insertion.
                            sqlPara[0] = "@sql:";
                            sqlPara[1] = arrMsgId[i].Replace("'", "''");
                            sqlPara[2] = "#@###@#";
                            sqlPara[3] = arrMsgId[i].Replace("'", "''");
                            sqlPara[4] = "#@###@#modify_date='";
                            // The time part is fixed at midnight, so modify_date keeps only
                            // today's date.
                            sqlPara[5] = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                            sqlPara[6] = "',copy_right_holder_name='";
                            sqlPara[7] = copy_right_holder_name.Replace("'", "''");
                            sqlPara[8] = "'";
                            if (dbSql.ExecuteNonQuery(string.Concat(sqlPara)) > 0)
                            {
                                success += 1;
                            } 
                        }
                        // type and subtype also act only as flags, each selecting another
                        // PurchaseBLL update for the same id and name.
                        if (!string.IsNullOrEmpty(type))
                        {
                            if (new PurchaseBLL().UpdateBankNetPics(PubData.conn, arrMsgId[i], copy_right_holder_name, base.writeLogger) > 0)
                            {
                                success += 1;
                            }
                        }
                        if (!string.IsNullOrEmpty(sub_type))
                        {
                            if (new PurchaseBLL().UpdateGCPics(PubData.conn, arrMsgId[i], copy_right_holder_name, base.writeLogger) > 0)
                            {
                                success += 1;
                            }
                        }
                    }
                    // For example, with two ids and only type set, if one update hits rows,
                    // success is 1 and the reply is success.
                    if (success > 0)
                    {
                        return Content("保存成功！");
                    }
                    return Content("保存失败！");
                }
                return Content("保存失败！");
            }
            catch (Exception e)
            {
                // Any exception becomes the response text instead of an error status.
                return Content(e.ToResultString());
            }
        }
    }
}
