/*
 * Builds raw SQL text from request models and runs it through SqlHelper to return attendance audit
 * types and customer visit data for a user. The audit-type list looks up the user's group ids,
 * then runs a stored procedure once per group and pairs each id with its result table. The
 * type-set method passes the user code and an optional GroupName filter to another stored
 * procedure. The visit report left-joins every client the user may see onto a union of
 * classification rows and not-visited record counts, then sorts by that count.
 */
using System;
using System.Collections.Generic; //泛型类名
using Model;
using System.Data;
using System.Data.SqlClient;
using RALMEVEL.HashObject;
using static Model.JsonClass;
namespace DBUtility.PhoneInterface
{
    // 考勤接口
    /// <summary>
    /// 考勤接口
    /// </summary>
    public partial class Belrator_UserKaoQin
    {
        /// <summary>
        /// 获取出差、加班、请假类型
        /// </summary>
        /// <param name="model">用户编码</param>
        public List<HashObject> GetAttendanceAuditTypeList(GetAttendanceAuditTypeListModel model)
        {
            List<HashObject> ht = new List<HashObject>();

            HashObject h = new HashObject();
            // The user code is null-coalesced and has its single quotes doubled so it stays inside
            // the string literal; every user code in this file is escaped the same way.
            string sql = "select FId from OT_UserGroupRelation where Userid = '" + (model.UserCode ?? string.Empty).Replace("'", "''") + "'";
            DataTable userGroupRelationDt = SqlHelper.ExecuteDataSet(CommandType.Text, sql).Tables[0];
            // With no group rows the loop is skipped and an empty list is returned, not null.
            if (userGroupRelationDt.Rows.Count > 0)
            {
                for (int gn = 0; gn < userGroupRelationDt.Rows.Count; gn += 1)
                {
                    // A fresh HashObject per group keeps each entry's FId and DataTable together,
                    // so two group rows give two list entries.
                    h = new HashObject();
                    string groupid = userGroupRelationDt.Rows[gn]["FId"].ToString();
                    sql = "exec proc_OT_GetAttendanceAuditTypeList '" + (model.UserCode ?? string.Empty).Replace("'", "''") + "'," + groupid;
                    DataTable dt = SqlHelper.ExecuteDataSet(CommandType.Text, sql).Tables[0];
                    h.SaveHashtable("FId", groupid);
                    h.SaveHashtable("DataTable", dt);
                    ht.Add(h);
                }
            }

            return ht;
        }
        /// <summary>
        /// 获取出差、加班、请假 SET类型编码
        /// </summary>
        /// <param name="model">用户编码、出差、加班、请假类型</param>
        public DataTable GetAttendanceAuditTypeSet(GetAttendanceAuditTypeSetModel model)
        {
            string filterSQL = "";
            // Only a GroupName that converts to 3 adds a filter; any other value leaves filterSQL
            // empty, so the procedure gets an empty second argument.
            if (StringExtend.ToDecimal(model.GroupName) == 3)
            {
                filterSQL = StringExtend.Append(filterSQL, " and ", "GroupName", "=", "3");
            }
            // The filter clause is quote-escaped as well because it is passed to the procedure as
            // a string literal argument.
            string sql = "exec proc_OT_GetAttendanceAuditTypeSet '" + (model.UserCode ?? string.Empty).Replace("'", "''") + "','" + filterSQL.Replace("'", "''") + "'";
            
            return SqlHelper.ExecuteDataSet(CommandType.Text, sql).Tables[0];
        }
        /// <summary>
        /// 根据客户状态获取客户拜访信息
        /// </summary>
        /// <param name="model">工号、客户类型（为空取全部）</param>
        public DataTable GetCustomerVisitReportByBType(GetCustomerVisitReportModel model)
        {
            string sqlAddFilter = string.Empty;
            // Managers get the always-true filter 1=1 and see all clients, while others see only
            // clients whose ClientMgrId is their own code; this filter is repeated in all three
            // queries below.
            if (pubcls.CheckIsManager(model.UserCode, model.UserCode))
            {
                sqlAddFilter = "1=1 ";
            }
            else
            {
                sqlAddFilter = "ClientMgrId = '" + (model.UserCode ?? string.Empty).Replace("'", "''") + "' ";
            }
            GraspBaseData gd = new GraspBaseData();
            // Base set: every client visible to the user, with an empty cl and a count of '0'. It
            // is the left side of the final join, so clients with no visit rows still appear.
            string unVistStr = @"SELECT ClientName AS name,ClientCode AS code,'' as cl,'0' as cnt FROM WT_CR_Creditrate WHERE " + sqlAddFilter;//include 公共部分 '' as cl,'0' as cnt 公共部分
            string fmt1 = "";
            string orderCol1 = "", orderCol2 = "";
            if (Convert.ToInt32(model.Bsort).Equals(2))
            {
                fmt1 = " SignInDate desc ";
            }
            if (Convert.ToInt32(model.Bsort).Equals(3))
            {
                fmt1 = "VisitDate desc";
            }
            string cntStr = "1";
            // BType 0 replaces the constant cnt of 1 with a per-client row count, which is why a
            // GROUP BY is added below whenever cntStr is not "1".
            if (Convert.ToInt32(model.BType).Equals(0))
            {
                orderCol1 = "VisitDate ";
                orderCol2 = " acClientCode ";
                cntStr = "CAST(COUNT(1) AS CHAR(1))";
            }
            if (Convert.ToInt32(model.BType).Equals(2))
            {
                orderCol1 = fmt1;
                orderCol2 = fmt1;
            }
            string sqlVisit = @"SELECT ClientName AS name,"+
            " ClientCode AS code,"+
            " gd.GraspBase_Value AS lable,"+
            " " + cntStr + " AS cnt" +
            " FROM WT_CR_Creditrate LEFT JOIN Grasp_Base_Data gd ON gd.GraspBase_ID = WT_CR_Creditrate.Btype AND gd.GraspBase_Code = '" + ((int)(GraspBaseDataEnum.WT_CR_Creditrate_Btype)) + "' WHERE " + sqlAddFilter + "  ";
            // gd is newly constructed, so this branch depends on its default GraspBase_ID; a zero
            // value falls back to the fixed pair of BType codes.
            if (gd.GraspBase_ID.ToInt() == 0)
            {
                sqlVisit += "AND WT_CR_Creditrate.BType IN (8153952,8151970) ";
            }
            else
            {
                sqlVisit += "AND WT_CR_Creditrate.Btype=CAST('" + gd.GraspBase_ID + "' AS INT)";
            }
            if (cntStr != "1")
            {
                sqlVisit += " GROUP BY ClientName,ClientCode,gd.GraspBase_Value ";
            }
            sqlVisit += " UNION ALL ";
            // The second union branch counts, per client, the records marked 未拜访 for clients found
            // in the 客户拜访 records, grouped by name, code and Desc1.
            sqlVisit += "SELECT ClientName AS name,ClientCode AS code,Desc1 AS lable,CAST(COUNT(1) AS CHAR(1)) AS cnt FROM WT_CR_Creditrate_Record re LEFT JOIN WT_CR_Creditrate ON re.RelationId=WT_CR_Creditrate.ClientCode  " +
            " WHERE " + sqlAddFilter + "  AND re.ClientCode IN (SELECT ClientCode FROM (SELECT RelationId AS ClientCode,MAX(Id) AS Id FROM WT_CR_Creditrate_Record WHERE TYPE='客户拜访' GROUP BY RelationId) t)" +
            "  AND Desc1 = '未拜访' ";
            if (gd.GraspBase_ID.ToInt() == 0)
            {
                sqlVisit += "AND WT_CR_Creditrate.BType IN (8153952,8151970) ";
            }
            else
            {
                sqlVisit += "AND WT_CR_Creditrate.Btype=CAST('" + gd.GraspBase_ID + "' AS INT)";
            }
            sqlVisit += " GROUP BY ClientName,ClientCode,Desc1 ";
           
            //统一结果集
            string sqlJoin = "SELECT c.[name] AS name,c.code AS code,CASE WHEN v.lable IS NULL THEN '' ELSE v.lable END AS lable,"+
                        " CASE WHEN v.cnt > 0 THEN v.cnt ELSE c.cnt END AS cnt " +
                        "FROM ({0}) c "+
                        " LEFT JOIN ({1}) v "+
                        "ON c.code=v.code" ;
            string sqlOrder =" ORDER BY cnt desc, code";

            // {0} becomes the base client set and {1} the union. The LEFT JOIN on code keeps every
            // base client, turns a missing lable into '', and falls back to cnt '0' when no
            // positive count matches. A client matched by both union branches appears once per
            // matching row, and the ordering puts counted clients first, with ties broken by code.
            string sql = string.Format(sqlJoin, unVistStr, sqlVisit) + sqlOrder;
            return SqlHelper.ExecuteDataSet(CommandType.Text, sql).Tables[0];
        }
    }
}
