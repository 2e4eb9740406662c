/*
 * Reads bound-user lists from the database and syncs bound users from the payment service into
 * GB_BindUsers. The two read methods build a query from the database prefix and map each row to a
 * user entry: one returns a JSON string and the other returns a list of objects. The sync method
 * asks GjyAction for the partner's bound users and inserts those not yet stored. All three methods
 * use the wltver settings for the connection string, database prefix and product version.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.Http;
using WLT_PAY;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Supplies the connection string, database prefix and product version that every method
        /// here reads.
        /// </summary>
        private DBUtility.RalmevelProductVersion wltver = new DBUtility.RalmevelProductVersion();
        private string redistcode;
        /// <summary>
        /// 获取绑卡用户列表
        /// </summary>
        /// <returns></returns>
        public string GetBindingUserList()
        {

            //初始化本地处理数据
            InitData();

            // The query text comes from the GetGJYListProductVersion app setting and follows the
            // database prefix. The result must contain UserName, MessageID, UserId and HImg
            // columns, or the row indexer throws.
            string Getver = ConfigurationManager.AppSettings["GetGJYListProductVersion"];
            DBUtility.DbHelperSQL helper = DBUtility.PubConstant.GetConnectionInterface(WLT_MobileMODEL.DBNodeRead, wltver.SuperManageConnStr);
            string strVar = GetDatabase(wltver.DatabasePrefix);
            string strSql = strVar + Getver + @"";


            System.Data.DataTable dt = helper.GetDataTable(strSql);
            List<MessageClass> mclist = new List<MessageClass>();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // IsDefaultHimg is "0" only when HImg equals the logo path exactly, otherwise
                    // "1". MessageShort carries the MessageID column.
                    mclist.Add(new MessageClass { MessageName = "", UserName = dr["UserName"].ToString(), MessageShort = dr["MessageID"].ToString(), UserId =dr["UserId"].ToString(),IsDefaultHimg=(dr["HImg"].ToString()== "/MUploadFile/images/logo.png" ? "0" : "1"), HImg =Common.GetUrlFromPath(dr["HImg"].ToString(), userimguri) });
                }
            }
            // No rows serializes as an empty JSON array.
            return Newtonsoft.Json.JsonConvert.SerializeObject(mclist);

        }
        /// <summary>
        /// 获取绑卡用户列表
        /// </summary>
        /// <param name="MessageID">商户号</param>
        /// <returns>返回绑卡用户列表</returns>
        public List<object> GetBindingUserListS(string MessageID)
        {

            DBUtility.DbHelperSQL helper = DBUtility.PubConstant.GetConnectionInterface(WLT_MobileMODEL.DBNodeRead, wltver.SuperManageConnStr);
            string strVar = GetDatabase(wltver.DatabasePrefix);
            // A null MessageID becomes empty, and single quotes are doubled to keep the value
            // inside the literal, e.g. O'Neil becomes 'O''Neil'.
            string strSql = strVar + "[func_GetBindingUserList] '" + (MessageID ?? string.Empty).Replace("'", "''") + "'";


            System.Data.DataTable dt = helper.GetDataTable(strSql);
            List<object> mclist = new List<object>();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Same mapping as above, but with an UserNameShort column in place of
                    // MessageShort.
                    mclist.Add(new { MessageName = "", UserName = dr["UserName"].ToString(), UserNameShort = dr["UserNameShort"].ToString(), UserId = dr["UserId"].ToString(), IsDefaultHimg = (dr["HImg"].ToString() == "/MUploadFile/images/logo.png" ? "0" : "1"), HImg = Common.GetUrlFromPath(dr["HImg"].ToString(), userimguri) });
                }
            }
            return mclist;

        }
        /// <summary>
        /// 获取绑卡用户列表
        /// </summary>
        public void GetGeneralBindingUserList()
        {
            // The method returns nothing, so its outcome shows only in the table or in the error
            // log.
            WLT_PAY.ResultMsg resumsg = new WLT_PAY.ResultMsg();

            try
            {

                WLT_PAY.GraspPayData pdmg = new WLT_PAY.GraspPayData();
                // PartnerID is sent along with the product version and the caller's IP address.
                string PartnerID = Request["PartnerID"];

                pdmg.SetValue("PartnerID", PartnerID);
                pdmg.SetValue("ProductVersion", wltver.ProductVersion);
                pdmg.SetValue("IpAddress", Common.GetClientIp(this));



                resumsg = WLT_PAY.GjyAction.GetGeneralBindingUserList(pdmg, DBUtility.PayAgent.WeChatGzhAction.WeChatGzhTypeEnum.BindingUser);

                // Rows are written only when the code is "300". Any other code leaves the table
                // untouched.
                if (resumsg.code == "300")
                {
                    var userlist = Newtonsoft.Json.JsonConvert.DeserializeObject<List<WLT_PAY.ResultGetGeneralBindingUserList>>(resumsg.data);

                    string SqlIn = string.Empty;

                    for (int ji = 0; ji < userlist.Count; ji++)
                    {

                        // The WHERE NOT EXISTS check skips users whose UserId is already stored,
                        // so repeated syncs add no duplicates.
                        SqlIn += DBUtility.PubConstant.FormatSql(@"
                                INSERT INTO [dbo].[GB_BindUsers](
                                    [id],[UserId],[NickName],[RealName],[PicUrl],[CreateTime]
                                ) SELECT
                                   newid(),'{0}','{1}','{2}','{3}','{4}' WHERE NOT EXISTS (SELECT [UserId] FROM [GB_BindUsers] WHERE UserId = '{0}')   ", userlist[ji].UserId, userlist[ji].NickName, userlist[ji].RealName, userlist[ji].HeadImgUrl, userlist[ji].CreateTime);

                        // A HeadImgUrl of "0" clears PicUrl, also for users stored by earlier
                        // syncs.
                        if (userlist[ji].HeadImgUrl == "0")
                        {
                            SqlIn += DBUtility.PubConstant.FormatSql(@"UPDATE [dbo].[GB_BindUsers] SET PicUrl='' where UserId='{0}' ", userlist[ji].UserId);
                        }

                    }
                    // Every statement is sent in one batch through a single ExecuteSql call.
                    int result = DBUtility.PubConstant.GetConnectionInterface(WLT_MobileMODEL.DBNodeRead, wltver.SuperManageConnStr).ExecuteSql(SqlIn.ToString());

                }
            }
            catch (Exception ex)
            {

                // Any failure, such as bad JSON or an SQL error, is logged and swallowed.
                DBUtility.DbLogHelperSQL.LogError("PayManageController/GetGeneralBindingUserList", "发生错误：" + ex.ToString());

            }
        }
    }
}
