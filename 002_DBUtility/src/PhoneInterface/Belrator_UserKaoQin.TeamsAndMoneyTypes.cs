/*
 * Reads attendance configuration for the phone interface: shift sets, the teams assigned to them,
 * their members and time slots, vehicle types with their audit state, and money (event) types with
 * their out-field details. Each method opens its own database handle from the caller's UserID,
 * runs one or more queries, and returns either the raw DataTable or HashObjects built from the
 * rows. Column and key names mostly come from StringResources. GetAttendanceTeamSetAndTimeList and
 * GetMoneyTypeList run follow-up queries keyed on values read from the first query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using static Model.JsonClass;
using Model;
using RALMEVEL.HashObject;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_UserKaoQin
    {
        /// <summary>
        /// 考勤系統-獲取考勤班次和班組列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetAttendanceTeamSetAndTimeList(GetAttendanceTeamSetAndTimeListModel model)
        {
            HashObject result = new HashObject();

            string selectSql = string.Empty;

            // A non-empty Criteria selects teams joined to their set and filters on the set's
            // State. Otherwise sets alone are selected and filtered by the State taken from
            // Remark. Either value must parse as an integer, or long.Parse throws before any query
            // runs.
            if (!string.IsNullOrEmpty(model.Criteria))
            {
                selectSql = string.Format(@"select Belrator_AttendanceTeam.AttendanceTeamID,Belrator_AttendanceTeam.AttendanceSetID,Belrator_AttendanceTeam.AttendanceTeamNo,Belrator_AttendanceTeam.AttendanceTeamName,
Belrator_AttendanceTeam.TeamLeaderID,Belrator_AttendanceTeam.ConstantMemberCount,Belrator_AttendanceTeam.ChangeMemberCount,Belrator_AttendanceTeam.Remark,Belrator_AttendanceTeam.State,
Belrator_AttendanceTeam.OperationStaffID,Belrator_AttendanceTeam.OperationDate,Belrator_AttendanceSet.AttendanceSetName from Belrator_AttendanceTeam
left join Belrator_AttendanceSet on Belrator_AttendanceSet.AttendanceSetID=Belrator_AttendanceTeam.AttendanceSetID
where Belrator_AttendanceSet.State={0}", long.Parse(model.Criteria.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture));
            }
            else
            {
                selectSql = string.Format(@"select Belrator_AttendanceSet.AttendanceSetID,Belrator_AttendanceSet.AttendanceSetNo,Belrator_AttendanceSet.AttendanceSetName,
Belrator_AttendanceSet.StartDate,Belrator_AttendanceSet.EndDate,Belrator_AttendanceSet.Remark,Belrator_AttendanceSet.State,Belrator_AttendanceSet.OperationStaffID,
Belrator_AttendanceSet.OperationDate from Belrator_AttendanceSet
where Belrator_AttendanceSet.State={0}", long.Parse(Convert.ToString(model.Remark).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture));
            }

            // The first table of the result is used. Every later query reuses the same UserID to
            // pick the database.
            DataTable dt = new DataBaseHelper().GetDataBase(model.UserID).Query(selectSql).Tables[0];

            DataTable dtTeamMember = new DataTable();

            // When no row matches, the method skips the member and time queries and returns an
            // empty HashObject.
            if (dt.Rows.Count > 0)
            {
                // Only the first row's value in the column named by resource 625576 is used, so
                // members and time slots come from a single team or set. The single value goes
                // inside IN ('...').
                selectSql = string.Format(@"select Belrator_AttendanceOrganiseMember.AttendanceTeamID,Belrator_AttendanceOrganiseMember.userid,user_base.username
from Belrator_AttendanceOrganiseMember
left join user_base on user_base.userid=Belrator_AttendanceOrganiseMember.userid
where Belrator_AttendanceOrganiseMember.AttendanceTeamID in ('{0}')", GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(625576)]));

                dtTeamMember = new DataBaseHelper().GetDataBase(model.UserID).Query(selectSql).Tables[0];

                #region 获取班次时间段信息

                // Time slots are returned in order of WorkTimeStart, earliest first, and only
                // those with State 305476 are included.
                selectSql = string.Format(@"select Belrator_AttendanceTime.AttendanceTimeID,Belrator_AttendanceTime.AttendanceSetID,Belrator_AttendanceTime.TimeType,Belrator_AttendanceTime.AttendanceTimeNo,
Belrator_AttendanceTime.AttendanceTimeName,Belrator_AttendanceTime.WorkTime,Belrator_AttendanceTime.WorkDayHours,Belrator_AttendanceTime.WorkTimeStart,
Belrator_AttendanceTime.WorkTimeEnd,Belrator_AttendanceTime.OvertimeStart,Belrator_AttendanceTime.CalculatedAccordingToType,Belrator_AttendanceTime.State
from Belrator_AttendanceTime
where Belrator_AttendanceTime.AttendanceSetID in('{0}') and Belrator_AttendanceTime.State=305476 order by Belrator_AttendanceTime.WorkTimeStart ASC", GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(625576)]));

                DataTable dbTimeData = new DataBaseHelper().GetDataBase(model.UserID).Query(selectSql).Tables[0];

                #endregion

                // Scalar fields come from the first row only. Key 433643 is always set to an empty
                // string, whatever the row holds.
                result.Add(StringResources.GetString(625576), GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(625576)]));
                result.Add(StringResources.GetString(12156499), GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(12156499)]));
                result.Add(StringResources.GetString(11813035), GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(11813035)]));
                result.Add(StringResources.GetString(12156516), GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(12156516)]));
                result.Add(StringResources.GetString(12156527), GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(12156527)]));
                result.Add(StringResources.GetString(12156544), GraspConvertHelper.ToString(dt.Rows[0][StringResources.GetString(12156544)]));
                result.Add(StringResources.GetString(433643), "");
                // The member and time tables are converted to lists under fixed keys. An empty
                // table still produces an entry.
                result.Add("dbProcTeamMember", new DataTableHelper().DataTableToList(dtTeamMember));
                result.Add("dbProcTime", new DataTableHelper().DataTableToList(dbTimeData));
                return result;
            }
            return result;
        }

        /// <summary>
        /// 考勤系統-獲取考勤審核車輛類型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetAttendanceAuditVehicleList(GetAttendanceAuditVehicleListModel model)
        {
            // The left join keeps vehicles that have no matching apply record; for those,
            // AuditState is null. A vehicle with several apply records appears once per record.
            string selectSql = string.Format(@"select Belrator_AttendanceVehicle.*,Belrator_IntellectApply.AuditState from Belrator_AttendanceVehicle
left join Belrator_IntellectApply on Belrator_IntellectApply.SourceType='attendance_vehicle' and Belrator_IntellectApply.SourceID=Belrator_AttendanceVehicle.VehicleID
where Belrator_AttendanceVehicle.State={0}", IntConstants.GetInt(305664));

            DataTable dt = new DataBaseHelper().GetDataBase(model.UserID).Query(selectSql).Tables[0];

            return dt;
        }

        /// <summary>
        /// 考勤系統-（线上外勤提交、线上外勤审核）获取考勤事件类型列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<HashObject> GetMoneyTypeList(GetMoneyTypeListModel model)
        {
            // The result has one HashObject per active money type, each carrying its own list of
            // out-field rows.
            GraspBaseData gbd = new GraspBaseData();
            List<HashObject> listResult = new List<HashObject>();

            HashObject doneDataDetail = new HashObject();

            string selectSql = string.Format("select * from Belrator_MoneyType where State={0}", IntConstants.GetInt(305672));

            DataTable dt = new DataBaseHelper().GetDataBase(model.UserID).Query(selectSql).Tables[0];

            if (GraspConvertHelper.ToInt(dt.Rows.Count) > 0)
            {
                for (int i = 0; i < GraspConvertHelper.ToInt(dt.Rows.Count); i++)
                {
                    // A new HashObject is created on each pass. Reusing one object would make
                    // every list entry the same object, and the second Add of a key would collide.
                    doneDataDetail = new HashObject();
                    // The filter fragment wraps this row's MoneyTypeID between two resource
                    // strings and is placed into the query template from resource 12157324. This
                    // issues one extra query per money type.
                    string moneyTypeWhere = StringResources.GetString(12157293) + GraspConvertHelper.ToString(dt.Rows[i]["MoneyTypeID"]) + StringResources.GetString(50560);
                    selectSql = string.Format(StringResources.GetString(12157324), moneyTypeWhere);

                    DataTable dtOutField = new DataBaseHelper().GetDataBase(model.UserID).Query(selectSql).Tables[0];

                    doneDataDetail.Add("MoneyTypeID", GraspConvertHelper.ToString(dt.Rows[i]["MoneyTypeID"]));
                    doneDataDetail.Add(StringResources.GetString(12157732), GraspConvertHelper.ToString(dt.Rows[i][StringResources.GetString(12157732)]));
                    doneDataDetail.Add(StringResources.GetString(42937), GraspConvertHelper.ToString(dt.Rows[i][StringResources.GetString(42937)]));
                    doneDataDetail.Add(StringResources.GetString(12157749), GraspConvertHelper.ToString(dt.Rows[i][StringResources.GetString(12157749)]));
                    // The raw value in the column named by resource 1876688 is converted to an int
                    // and resolved to a display name through the MoneyType base data, using the
                    // caller's Status.
                    doneDataDetail.Add(StringResources.GetString(12157782), gbd.GetBaseDataName(model.UserID, model.Status, GraspBaseDataEnum.MoneyType, GraspConvertHelper.ToInt(GraspConvertHelper.ToString(dt.Rows[i][StringResources.GetString(1876688)]))));
                    doneDataDetail.Add(StringResources.GetString(433643), GraspConvertHelper.ToString(dt.Rows[i][StringResources.GetString(433643)]));
                    // The out-field table is stored as a list under a fixed key, so callers get
                    // the nested detail together with the type.
                    doneDataDetail.Add("dbProcOutField", new DataTableHelper().DataTableToList(dtOutField));
                    listResult.Add(doneDataDetail);
                }
            }

            return listResult;
        }

        /// <summary>
        /// 考勤系統-線上外勤和有效性異常審核列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetMoneyTypeAuditUserList(GetMoneyTypeAuditUserListModel model)
        {
            string moneyTypeWhere = "";
            // With no Code, the filter fragment stays empty and the template from resource
            // 12157824 runs unfiltered.
            if (!string.IsNullOrEmpty(model.Code))
            {
                // Each single quote in Code is doubled, the SQL escape for a quote inside a string
                // literal, before the value is placed between the two resource fragments.
                moneyTypeWhere = moneyTypeWhere + StringResources.GetString(12157293) + model.Code.Replace("'", "''") + StringResources.GetString(51021);
            }

            // The assembled fragment fills placeholder {0} of the resource template. The returned
            // table has whatever columns that template selects.
            string selectSql = string.Format(StringResources.GetString(12157824), moneyTypeWhere);

            DataTable dt = new DataBaseHelper().GetDataBase(model.UserID).Query(selectSql).Tables[0];

            return dt;
        }
    }
}
