/*
 * Forwards customer-visit requests to a phone-interface implementation chosen by EditionName, and
 * wraps report results in a HashObject envelope. The plan and not-signed methods return the
 * implementation's ReturnList unchanged. The three report methods catch any exception, including
 * one from the lookup, and return a failure envelope from string-table entries instead of
 * throwing. The thirty-day report rewrites the model's dates before querying, and the detail
 * method pages the returned rows and packs them with a count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using static Model.JsonClass;
using RALMEVEL.HashObject;
using DBUtility.PhoneInterface;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Singletons;

namespace BLL.Interface
{
    /// <summary>
    /// 客户BLL类
    /// </summary>
    public partial class Belrator_CustomerDal : BaseInterfaceBLL
    {
        #region 商业拜访刻

        /// <summary>
        /// 新增或修改拜访计划
        /// 20220621
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <param name="BillDate"></param>
        /// <param name="BillNumberID"></param>
        /// <param name="UserID"></param>
        /// <param name="UserName"></param>
        /// <param name="Visitplan"></param>
        /// <param name="IsHighModle"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public ReturnList AddBTypeVisit(string DbName, string EditionName, string begindate, string enddate, string BillDate, string BillNumberID, string UserID, string UserName, List<AddBTypeVisitLisit> Visitplan, string IsHighModle, string Name)
        {
            // EditionName selects the implementation and is also passed on with every other
            // argument, untouched.
            return BasePhoneInterface.GetPhoneInterface(EditionName).AddBTypeVisit(DbName, EditionName, begindate, enddate, BillDate, BillNumberID, UserID, UserName, Visitplan, IsHighModle, Name);
        }

        /// <summary>
        /// 关闭未签到的拜访记录
        /// 20220621
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public ReturnList GetVisitNotSign(VisitNotSign Model)
        {
            // No try/catch here, so a failed lookup or query propagates to the caller; a null
            // Model throws before any lookup.
            return BasePhoneInterface.GetPhoneInterface(Model.EditionName).GetVisitNotSign(Model);
        }

        /// <summary>
        /// 业务拜访报表
        /// 20220622
        /// </summary>
        /// <returns></returns>
        public HashObject GetBTypeBusinessReport(GetBTypeBusinessReportObject model)
        {
            try
            {
                BasePhoneInterface DB = BasePhoneInterface.GetPhoneInterface(model.EditionName);
                // The success envelope carries the implementation's result as its data, with empty
                // text fields.
                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", DB.GetBTypeBusinessReport(model));
            }
            catch (Exception)
            {
                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), StringTable.GetString(47701), StringTable.GetString(4826), "");
            }
        }

        /// <summary>
        /// 30天拜访记录
        /// 20220622
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBTypeBusinessThirtyDayReport(GetBTypeBusinessReportObject model)
        {
            try
            {
                BasePhoneInterface DB = BasePhoneInterface.GetPhoneInterface(model.EditionName);
                // This mutates the caller's model: BillDate moves back 30 days and loses any time
                // of day through the yyyy-MM-dd format. DateTime.Parse throws on null or
                // unparseable text, which the catch turns into the failure envelope.
                model.BillDate = DateTime.Parse(model.BillDate).AddDays(-30).ToString("yyyy-MM-dd");
                // endBillDate moves forward one day in the same format, so the query sees the
                // widened range.
                model.endBillDate = DateTime.Parse(model.endBillDate).AddDays(1).ToString("yyyy-MM-dd");
                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", DB.GetBTypeBusinessThirtyDayReport(model));
            }
            catch (Exception)
            {
                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), StringTable.GetString(47760), StringTable.GetString(4826), "");
            }
        }

        /// <summary>
        /// 客户拜访计划详情统计
        /// 20220623
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBTypeVisitDetailData(GetBTypeVisitDetailData model)
        {
            try
            {
                // count is passed by ref, so the data-layer call can replace this starting value;
                // whatever it holds afterwards is returned as total.
                int count = IntConstants.GetInt(9364);
                BasePhoneInterface DB = BasePhoneInterface.GetPhoneInterface(model.EditionName);
                List<Dictionary<string, object>> list = DB.GetBTypeVisitDetailData(model, ref count);
                // BillDate on this model is read as a number through IntConverter.ToInt, then
                // offset by a constant before the list is paged.
                list = GetPageTable(list, IntConverter.ToInt(model.BillDate) - IntConstants.GetInt(9368));
                var v = new Dictionary<string, object>();
                // total comes from the data layer's count, not from the length of the paged list,
                // so it can exceed the rows returned.
                v.Add("total", count);
                v.Add("rows", list);
                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", v);
            }
            catch (Exception)
            {
                // Any failure yields an empty data value rather than an empty rows list.
                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");
            }
        }

        #endregion
    }
}
