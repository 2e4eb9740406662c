/*
 * Database helpers for the phone interface that build a connection from a database name in their
 * arguments and run a stored procedure as an exec text command. Results come back as DataTables, a
 * bool with result codes written through ref parameters, an id string, or a flag written back
 * through ref. The methods keep no shared state between calls.
 */
using Dapper;
using Model;
using static Model.JsonClass;
using System;
using System.Data;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        #region 卡皇通获取商品列表
        /// <summary>
        /// 卡皇通获取商品列表
        /// </summary>
        /// <param name="Model">传入参数</param>
        public DataTable ZENMEFENGetLableInfoList(ZENMEFENGetBrandOrLableInfoListModel Model, ref string ResCode, ref string ResMessage)
        {
            // Created up front so that, if the query throws, the caller gets an empty table
            // instead of an exception; ResCode and ResMessage are never written here.
            DataTable dtRes = new DataTable();

            try
            {
                string strSql = " exec ZENMEFENGetLableInfoList @Plid=@Plid";


                using (var cnn = PhoneUtil.getdbcon(Model.ZENMEFENBtypeInfo.DecryptDbName))
                {
                    dtRes = cnn.QueryTable(strSql, null, commandType: CommandType.Text);
                }

            }
            catch (Exception ex)
            {

                FileLog.Log("严重错误 进入异常" + ex.ToString());
            }

            return dtRes;
        }
        #endregion

        #region 一键清空卡皇通购物车
        /// <summary>
        /// 一键清空卡皇通购物车
        /// </summary>
        /// <param name="Model">卡皇通客户Id及购物车内所有商品Guid集合</param>
        public bool ZENMEFENCleanShoppingCart(Model.ZENMEFENCleanShoppingCart Model, ref string ResCode, ref string ResMessage)
        {
            int res = 0;
            string strSql = " exec ZenmefenCleanShoppingCart @ZENMEFENUserid=@ZENMEFENUserid,@GUIDlist=@GUIDlist";
            using (var cnn = PhoneUtil.getdbcon(Model.ZENMEFENBtypeInfo.DecryptDbName))
            {
                // Execute returns the affected row count, which decides success below; with no
                // try/catch here, database errors reach the caller.
                res = cnn.Execute(strSql, new { ZENMEFENUserid = Model.ZENMEFENUserId, GUIDlist = Model.GUIDlist }, commandType: CommandType.Text);
            }


            // A count of zero or less sets ResCode to -1 with a message; on success ResMessage
            // keeps whatever value was passed in.
            if (res > 0)
            {
                ResCode = "0";
                return true;
            }
            else
            {
                ResCode = "-1";
                ResMessage = "获取失败";
                return false;
            }

        }
        #endregion

        //订单 客户需要修正销售价如果超过设置的价格无法成交  以下方法通过btypeid添加或修改id标识是否走价格控制逻辑
        public void getBtypePriceTrackConfig(string DBname, ref string btypeid, ref string BtypeFlag)
        {
            // First lookup: if a row comes back with a non-blank btypeid, that value replaces the
            // caller's btypeid, and the caller sees the new id through ref.
            string strsql = " exec getBtypePriceTrackConfig @btypeid=@btypeid";
            DataTable dtb = PhoneUtil.getdbTable(PhoneUtil.getdbcon(DBname), strsql, new { btypeid = btypeid });
            if (dtb.Rows.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(dtb.Rows[0]["btypeid"])))
                {
                    btypeid = string.Concat(dtb.Rows[0]["btypeid"]);
                }
            }
            // Second lookup uses the possibly replaced id, and BtypeFlag is the string "true" if
            // any row returns, otherwise "false". For example, if the first call returns btypeid
            // X, this call queries X and its row count sets the flag.
            strsql = " exec getBtypePriceTrackConfig @btypeid=@btypeid";
            dtb = PhoneUtil.getdbTable(PhoneUtil.getdbcon(DBname), strsql, new { btypeid = btypeid });
            if (dtb.Rows.Count > 0)
            {
                BtypeFlag = "true";
            }
            else
            {
                BtypeFlag = "false";
            }
        }

        //根据卡皇通用户编码获取对应的客户Id
        public string getZENMEFEN_UserStypeID(string DbName, string ZENMEFENUserID)
        {
            // Initial value, replaced by whatever ExecuteSingle returns for the btypeid column.
            string btypeid = string.Empty;
            string strSql = " exec ZENMEFEN_getZENMEFENUsertypeId @ZenmefenUserId=@ZenmefenUserId";
            using (var cnn = PhoneUtil.getdbcon(DbName))
            {
                btypeid = cnn.ExecuteSingle<string>("btypeid", strSql, new { ZenmefenUserId = ZENMEFENUserID }, commandType: CommandType.Text);
            }

            return btypeid;
        }

        //大客户获取多关系配送组人员
        public DataTable GetDispatchTeamUserInfo(Model.JsonClass.DispatchTeamUser model)
        {
            DataTable dt = new DataTable();
            string kvtype = string.Empty;
            string where = "";
            // Matches whole ids in a comma list. The parameter is wrapped in commas below, so beid
            // "3,7" becomes ",3,7,", and a row with beid 7 matches ",7," while 17 does not.
            if (!string.IsNullOrWhiteSpace(model.beid))
            {
                where = where + " and charindex(','+ltrim(e.beid)+',',@beid)>0 ";
            }

            // Without a team name no query runs and the empty table is returned; with a blank beid
            // the filter text passed is empty.
            if (!string.IsNullOrWhiteSpace(model.teamName))
            {
                // The filter is inserted inside single quotes as a literal, so its quote
                // characters are doubled.
                kvtype = string.Format(" exec GetDispatchTeamUserInfo @teamName=@teamName,@beid=@beid,@SqlFilter='{0}' ", where.Replace("'", "''"));
                using (var cnn = PhoneUtil.getdbcon(model.DBName))
                {
                    var param = new
                    {
                        teamName = model.teamName,
                        beid = string.Concat(",", model.beid, ",")
                    };
                    dt = cnn.QueryTable(kvtype, param, commandType: CommandType.Text);
                }
            }

            return dt;
        }

        /// <summary>
        /// Runs the stop-reason procedure with no parameters against the model's database and
        /// returns its rows as a table.
        /// </summary>
        public DataTable GetDispatchStopReason(Model.JsonClass.DispatchStopReason model)
        {
            using (var cnn = PhoneUtil.getdbcon(model.DBName))
            {
                string strSql = " exec GetDispatchStopReason";
                return cnn.QueryTable(strSql, null, commandType: CommandType.Text);
            }
        }
    }
}
