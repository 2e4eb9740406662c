/*
 * Controller actions that read commission-rule ("percentage bill") data and return it as JSON
 * inside a WebResResult. One action looks for existing room and item rule rows of a given
 * percentage type that are tied to supplied users or items, using a union query assembled piece by
 * piece. Another lists bills together with a comma-joined item-name column, with optional
 * filtering by name or number. Two more fetch plan-class data through a service picked by
 * mTransType, and they differ only in the boolean they pass to it. Every action starts with
 * IsSuccess false and sets it true only after its query returns; on an exception it logs, puts the
 * exception text in ErrMsg and returns empty or partial Data.
 */
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using static EVTAVIA.Controllers.WLTManageController;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        

        #region 房间提成分铺设置

        /// <summary>
        /// Returns rule rows of PercentageType linked to the supplied users (RuleType 0) or items
        /// (RuleType 1), optionally narrowed to one bill. When rows are found, IsSuccess stays true
        /// and ErrMsg is also filled, so callers detect a clash from Data or ErrMsg rather than
        /// from IsSuccess.
        /// </summary>
        public string GetHasSetCurrentRuleOfUser(string PercentageBillID
            , PercentageTypeEnum PercentageType
            , List<CurrentRuleOfUser> RuleOfUserData)
        {
            WebResResult wr = new WebResResult();
            wr.IsSuccess = false;
            try
            {
                // Selecting CenterID does not change the count, so this rejects only a null or
                // empty list; the CenterID values themselves are never checked.
                if (RuleOfUserData == null || RuleOfUserData.Select(n => n.CenterID).Count() <= 0)
                {
                    wr.IsSuccess = false;
                    wr.ErrMsg = "传入私人定制（房间和好码）数据不完整";
                    return wr.ToJson();
                }

                // Entries whose RuleType is neither 0 nor 1 fall into neither array and add no
                // filter; for example, types [0,0,1,2] give two user IDs and one item ID.
                string[] RuleUserArr = RuleOfUserData.Where(n => n.RuleType == 0).Select(x => x.UserID).ToArray();
                string[] RuleItemArr = RuleOfUserData.Where(n => n.RuleType == 1).Select(x => x.UserID).ToArray();

                SqlDbParameters dbpn = new SqlDbParameters();
                dbpn.Add("PercentageType", PercentageType);
                //给查找房间和好码添加参数
                DataTable dt = new DataTable();
                StringBuilder sb = new StringBuilder();
                // Both halves of the union expose the same columns (TypeName, PID, Code, PTypeID,
                // RoomID, PlanClass, Discounts, Name). Item rows put their ItemID in the RoomID
                // column, so the outer filters on T work the same for rooms and items.
                sb.Append("select * from (");
                //房间表
                sb.Append("select 'Room' as TypeName,A.*,B.RoomName Name from(select b.PID,p.Code,b.PTypeID,b.RoomID,b.PlanClass,b.Discounts FROM dbo.PercentageBillRoom AS b");
                // Grouping PwType 0 plan data by Code, PTypeID and PlanClass removes exact
                // repeats, but a PTypeID/PlanClass pair with several codes still yields one rule
                // row per code.
                sb.Append(" LEFT JOIN (SELECT Code,PTypeID,PlanClass FROM dbo.PTypePlanData WHERE PwType = 0 GROUP BY Code,PTypeID,PlanClass) AS p ON b.PTypeID = p.PTypeID AND b.PlanClass = p.PlanClass WHERE b.PercentageType=@PercentageType) AS A");
                // Room names are looked up in both the local and the cloud-host room tables; a
                // RoomID present in both would produce two rows.
                sb.Append(" left join (select RoomID,RoomName from dbo.SettingRoom union all select RoomID,RoomName from dbo.CloudHostSettingRoom) B on A.RoomID=B.RoomID");
                //好码表
                sb.Append(" union all select 'Item' as TypeName,A.*,B.Name from(select pi.PID,p.Code,i.PTypeID,pi.ItemID AS RoomID,pi.PlanClass,pi.Discounts FROM dbo.PercentageBillItems AS pi LEFT JOIN dbo.ItemMaster AS i ON pi.ItemID = i.ItemID");
                sb.Append(" LEFT JOIN (SELECT Code,PTypeID,PlanClass FROM dbo.PTypePlanData WHERE PwType = 0 GROUP BY Code,PTypeID,PlanClass) AS p ON i.PTypeID = p.PTypeID AND pi.PlanClass = p.PlanClass WHERE pi.PercentageType=@PercentageType) AS A");
                // WHERE 1=1 lets every optional filter below begin with "and".
                sb.Append(" left join dbo.GambleItemsMaster AS B on A.RoomID=B.ItemID) AS T WHERE 1=1");
                // The bracket opened here or in the else branch is closed once further down. User
                // and item conditions are therefore ORed inside one group that is ANDed with the
                // rest: both arrays give "and (users or items)", only items gives "and ( items)".
                if (RuleUserArr.Length > 0)
                {
                    sb.Append("  and (T.PID in(select PID from PercentageBillUser where PercentageType=@PercentageType and UserID in (@RuleUserArr))");
                    dbpn.Add("@RuleUserArr", RuleUserArr);
                }
                if (RuleItemArr.Length > 0)
                {
                    if (RuleUserArr.Length > 0)
                    {
                        sb.AppendLine(" or");
                    }
                    else
                    {
                        sb.AppendLine(" and (");
                    }
                    sb.AppendLine(" T.PID in(select PID from PercentageBillGambleItems where PercentageType=@PercentageType and ItemId in (@RuleItemArr))");
                    dbpn.Add("@RuleItemArr", RuleItemArr);
                }
                // This condition matches the two ways a bracket can be opened above, so exactly
                // one closing bracket is added whenever one was opened.
                if (RuleUserArr.Length > 0 || RuleItemArr.Length > 0)
                {
                    sb.Append(")");
                }
                // The bill filter is appended after the user/item group, so it restricts the
                // result whether or not that group exists.
                if (!string.IsNullOrWhiteSpace(PercentageBillID))
                {
                    sb.Append(" and T.PID=@PercentageBillID ");
                    dbpn.Add("@PercentageBillID", PercentageBillID);
                }

                dt = DbHelper.ExecuteDataTable(this.DataBaseConfigsingleton, sb.ToString(), dbpn, null, null, CommandType.Text);
                wr.IsSuccess = true;
                wr.Data = dt;

                // The message names the type through the enum's ToString, so it shows the member
                // name rather than its number.
                if (dt.Rows != null && dt.Rows.Count > 0)
                    wr.ErrMsg = string.Format("当前已存在{0}规则设置", PercentageType.ToString());

            }
            catch (Exception ex)
            {
                this.WriteLogQue(OMSTransHelper.i18nInstance.LangDictValue("GetHasSetCurrentRuleOfUser") + "异常", ex.ToString());
                wr.ErrMsg = ex.ToString();
                wr.Data = new DataTable();
            }
            return wr.ToJson();
        }


        /// <summary>
        /// 获取当前点位配置规则列表
        /// </summary>
        /// <returns></returns>
        public string GetPercentageRuleList(string Type = "", string Value = "")
        {
            // Type chooses which column Value filters; any other Type, or a blank Value, returns
            // every bill.
            WebResResult wr = new WebResResult();
            wr.IsSuccess = false;

            try
            {
               
                DataTable dt = new DataTable();
                SqlDbParameters dbp = new SqlDbParameters();

                StringBuilder strB = new StringBuilder();
                strB.Append("SELECT  A.[PercentageBillID], [PercentageName], [PercentageNumber], [PercentageType], [PercentageTime], [Status], [GambleItemName], A.[Name] FROM ( ");
                strB.Append("SELECT PercentageBillID, PercentageName, ");
                strB.Append("PercentageNumber , PercentageType , PercentageTime , Status,[Name]  ");
                strB.Append("FROM dbo.PercentageBill  ");

                // For each bill, FOR XML PATH concatenates ",ItemMchName@Name" for every linked
                // item, and STUFF removes the leading comma, so two items give "m1@a,m2@b"; a bill
                // with no items gets NULL. The tables are named with explicit database names, so
                // those databases must be reachable from this connection.
                strB.Append(@") AS A LEFT JOIN ( SELECT D.[PercentageBillID],STUFF((
                                                            SELECT ',' + ItemMchName +'@'+ A.Name FROM [RALMEVEL_GameManageAreano].[dbo].[ItemMaster] A
                                                            INNER JOIN  [RALMEVEL_GameManageAreano].[dbo].[PTypeMaster]  B 
                                                            ON A.PTypeID = B.PTypeID  INNER JOIN  RALMEVEL_CenterManageArea.dbo.PercentageBillItems C ON A.[ItemID] = C.[ItemID]
                                                              WHERE C.[PercentageBillID] = D.[PercentageBillID] ORDER BY  D.PercentageBillID
                                                     	FOR XML PATH('')),1,1,'') GambleItemName,D.[Name] FROM [CenterManage].[dbo].[PercentageBill] D) B ON A.[PercentageBillID] = B.[PercentageBillID] ");
                // The two Type checks compare against different strings, so at most one WHERE
                // clause is appended.
                if (Type == "PercentageName" && !string.IsNullOrWhiteSpace(Value))
                {
                    dbp.Add("@Value", Value);
                    strB.Append(" WHERE  PercentageName LIKE '%'+@Value+'%'  ");
                }
                if (Type == "PercentageNumber" && !string.IsNullOrWhiteSpace(Value))
                {
                    // In this branch the parameter value already carries wildcards, and the SQL
                    // wraps it in another pair.
                    dbp.Add("@Value", "%" + Value + "%");
                    strB.Append(" WHERE  PercentageNumber LIKE '%'+@Value+'%'  ");
                }

           
                dt = DbHelper.ExecuteDataTable(this.DataBaseConfigsingleton, strB.ToString(), dbp, null, null, CommandType.Text);
                wr.IsSuccess = true;
                wr.Data = dt;
            }
            catch (Exception ex)
            {
                this.WriteLogQue(OMSTransHelper.i18nInstance.LangDictValue("GetPercentageRuleList") + "异常", ex.ToString());
                wr.ErrMsg = ex.ToString();
                wr.Data = new DataTable();
            }
            return wr.ToJson();
        }

       

        /// <summary>
        /// 获取点位提成方案信息
        /// </summary>
        /// <param name="PercentageBillID"></param>
        /// <returns></returns>
        public string GetPercentagePTypePlanClassList(string PercentageBillID, string PTypeID = "")
        {
            // Returns plan-class entries for a bill, optionally limited to one PTypeID, via the
            // edition service with the flag false.
            WebResResult wr = new WebResResult();
            wr.IsSuccess = false;
            // The list is created before the try block, so the catch can still return whatever the
            // service had assigned.
            List<DBUtility.WEBEditionName.BaseWEBEditionName.PTypePlanData> ResList = new List<DBUtility.WEBEditionName.BaseWEBEditionName.PTypePlanData>();
            try
            {
                // The factory picks the service implementation from mTransType; the same
                // transaction type is passed to the call as well.
                DBUtility.WEBEditionName.BaseWEBEditionName ptServiceA = DBUtility.WEBEditionName.WEBEditionNameFactory.Create(this.mTransType);
                ResList = ptServiceA.GetPercentagePTypePlanClassList(this.DataBaseConfigsingleton, this.mTransType, PercentageBillID, false, PTypeID);

                if (ResList != null && ResList.Count > 0)
                {
                    // PArgs is cleared on every entry so it goes out as null in the JSON.
                    ResList.ForEach(n => { n.PArgs = null; });
                }
                wr.IsSuccess = true;
                wr.Data = ResList;
            }
            catch (Exception ex)
            {
                this.WriteLogQue(OMSTransHelper.i18nInstance.LangDictValue("GetPercentagePTypePlanClassList") + "异常", ex.ToString());
                wr.ErrMsg = ex.ToString();
                wr.Data = ResList;
            }
            return wr.ToJson();
        }
       
        /// <summary>
        /// 获取长期模式下当前游戏的【所有点位】配置的提成方案（以编辑的房间列表为主）
        /// </summary>
        /// <param name="PercentageBillID">编辑的点位ID</param>
        /// <returns></returns>
        public string GetEditedPercentagePTypePlanClassList(string PercentageBillID, string PTypeID = "")
        {
            WebResResult wr = new WebResResult();
            wr.IsSuccess = false;
            List<DBUtility.WEBEditionName.BaseWEBEditionName.PTypePlanData> ResList = new List<DBUtility.WEBEditionName.BaseWEBEditionName.PTypePlanData>();
            try
            {
                DBUtility.WEBEditionName.BaseWEBEditionName ptsBus = DBUtility.WEBEditionName.WEBEditionNameFactory.Create(this.mTransType);

                // This is the same call as in GetPercentagePTypePlanClassList except for the true
                // flag, which is the only difference between the two actions.
                ResList = ptsBus.GetPercentagePTypePlanClassList(this.DataBaseConfigsingleton, this.mTransType, PercentageBillID, true, PTypeID);

                if (ResList != null && ResList.Count > 0)
                {
                    ResList.ForEach(n => { n.PArgs = null; });
                }
                wr.IsSuccess = true;
                wr.Data = ResList;
            }
            catch (Exception ex)
            {
                // The log label is the same one used by GetPercentagePTypePlanClassList, so
                // failures from the two actions look alike in the log.
                this.WriteLogQue(OMSTransHelper.i18nInstance.LangDictValue("GetPercentagePTypePlanClassList") + "异常", ex.ToString());
                wr.ErrMsg = ex.ToString();
                wr.Data = ResList;
            }
            return wr.ToJson();

        }
        #endregion

    }
}
