/*
 * Adds a stored-procedure product check to the phone interface chain and extends the partial
 * BasePhoneInterface with three operations. CMPJ_21_0 overrides CheckCommodity: it fills a
 * parameter set, runs a procedure on the unit's client database and turns the output parameters
 * into a single result string. GetSaleDetailReport passes a query token through a chain of filter
 * calls, each taking the previous token, then adds ordering and runs the query for the unit.
 * AddBtype and InsertPtype each replace an instance DataTable field with a new one-column table
 * before handing the instance to an execution helper. PhoneCommodityOperationsExtended adds
 * nothing to CMPJ_21_0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Model.JsonClass;
using System.Data;
using Model;
using System.Data.SqlClient;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Takes everything from CMPJ_19_0 and replaces only the CheckCommodity behaviour.
    /// </summary>
    class CMPJ_21_0 : CMPJ_19_0
    {
        public CMPJ_21_0()
        {

        }


        /// <summary>
        /// Always returns a string: a fixed message when the status output matches a constant, the
        /// cleaned text output otherwise, or an exception message if any step throws. Callers
        /// cannot tell these three cases apart by type.
        /// </summary>
        public override string CheckCommodity(PTypeRootObject UPback)
        {
            string RESULT = string.Empty;
            try
            {
                var spar = new SqlDbParameters();
                // The unit ID is used twice: once as an input value here and once to choose which
                // client database the procedure runs on.
                spar.AddInParameter(StringResources.GetString(8155611), DataTypeExtensions.Convert(UPback.UnitID));

                spar.AddInParameter(StringResources.GetString(8155634), StringResources.GetString(5567779));
                // An integer output parameter with a preset value. The status check below reads
                // its value after execution.
                spar.Add(StringResources.GetString(8155663), IntConstants.GetInt(231632), (DbType)IntConstants.GetInt(231636), (ParameterDirection)IntConstants.GetInt(231640));

                spar.Add(StringResources.GetString(8155682), string.Empty, (DbType)IntConstants.GetInt(231644), (ParameterDirection)IntConstants.GetInt(231648));

                spar.Add(StringResources.GetString(8913200), string.Empty, (DbType)IntConstants.GetInt(231652), (ParameterDirection)IntConstants.GetInt(231656));

                // A new connection is opened for UPback.UnitID on each call and is disposed when
                // the block ends, including when an exception is thrown.
                using (var db = CMApi.BizOp2.ClientDB(UPback.UnitID))
                {
                    int result = db.ExecuteNonQueryStoreProcedure(StringResources.GetString(8155709), spar);

                    // Output values can be read only after the procedure has run, so these reads
                    // must stay after the execute call.
                    RESULT = spar.Get<string>(StringResources.GetString(8155682));
                    if (spar.Get<int>(StringResources.GetString(8155663)) == IntConstants.GetInt(231660))
                    {
                        RESULT = StringResources.GetString(44250);
                    }
                    else
                    {
                        // Five different substrings are each replaced with the same replacement
                        // string, applied left to right on the result of the previous step.
                        RESULT = RESULT.Replace(StringResources.GetString(6035816), StringResources.GetString(6035825))
                            .Replace(StringResources.GetString(6035834), StringResources.GetString(6035825))
                            .Replace(StringResources.GetString(6035841), StringResources.GetString(6035825))
                            .Replace(StringResources.GetString(6035846), StringResources.GetString(6035825))
                            .Replace(StringResources.GetString(6035851), StringResources.GetString(6035825));
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are not rethrown. The message is returned in place of a result.
                RESULT = ex.Message.ToString();
            }
            return RESULT;
        }

    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Replaces the shared insertBtype field with a fresh table, so no rows from an earlier
        /// call remain, before passing this instance to N1008_ExecSql.
        /// </summary>
        public virtual List<object> AddBtype(AddNewBtypeRootObject model, string UpdateReason, string Distance, string DataType)
        {
            insertBtype = new DataTable();
            CommonFun.AddColumn(insertBtype, StringResources.GetString(3780454), "");
            return N1008_ExecSql(this, model, "", "", "");
        }
        /// <summary>
        /// Builds the sale detail query step by step on one token string and runs it against the
        /// database for m.UnitID.
        /// </summary>
        public virtual System.Data.DataTable GetSaleDetailReport(GetSaleDetailReportRootObject m)
        {

            string groupbythSql = string.Empty;
            string orderByTH = string.Empty;
            string orderByPTH = string.Empty;
            string unitPrice = string.Empty;
            // The request object's JSON token is the starting value that every later filter call
            // builds on.
            string token = Agent.GetJsonToken(m);
            // Chooses the ordering strings from interface_id. For example, for 296, 265 or the
            // default branch orderByPTH stays empty, so the ORDER BY step later receives an empty
            // second entry.
            switch (m.interface_id)
            {
                case 263:
                    orderByTH = StringResources.GetString(5168453);
                    groupbythSql = StringResources.GetString(5168487);
                    orderByPTH = StringResources.GetString(5168522);
                    break;
                case 266:
                    orderByTH = StringResources.GetString(5168580);
                    groupbythSql = StringResources.GetString(5168731);
                    orderByPTH = StringResources.GetString(5168832);
                    break;
                case 296:
                    orderByTH = StringResources.GetString(5168924);
                    groupbythSql = StringResources.GetString(5168963);
                    break;
                case 297:
                    orderByTH = StringResources.GetString(5169053);
                    groupbythSql = StringResources.GetString(5169101);
                    orderByPTH = StringResources.GetString(5169150);
                    break;
                case 264:
                    orderByTH = StringResources.GetString(5169253);
                    groupbythSql = StringResources.GetString(5169341);
                    orderByPTH = StringResources.GetString(5169518);
                    break;
                case 265:
                    orderByTH = StringResources.GetString(5169268);
                    groupbythSql = StringResources.GetString(5169697);
                    break;
                default:
                    orderByTH = StringResources.GetString(5169974);
                    groupbythSql = StringResources.GetString(5170286);
                    break;
            }
            // Each call takes the previous token and returns the next one, so the order of these
            // lines sets the order in which filters are added.
            token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(355260), m.GUID));
            token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(4844878), m.Dept));
            token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(4844878), m.Vendor));
            token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(4844878), m.TranType));
            token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(5166327), m.BillDate));
            token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(5166358), m.sTime));
            // The key used for the eTime filter depends on whether m.TH converts to 0.
            if (Agent.ResultTryToInt32(m.TH) == 0)
            {
                token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(5166372), m.eTime));
            }
            else
            {
                token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(4844878), m.eTime));
            }
            token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(110316), StringResources.GetString(98026), StringResources.GetString(5166386), m.BCode));
            // For interface 264 the PTypeGroup filter is always added: two filters if the group
            // token contains the marker string, one otherwise. unitPrice is always set.
            if (m.interface_id == 264)
            {
                if (Check.isContains(Agent.GetJsonToken(m.PTypeGroup), StringResources.GetString(5170332)))
                {
                    token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(350686), Agent.GetJsonToken(m.PTypeGroup)));
                    token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(5630518), Agent.GetJsonToken(m.PTypeGroup)));
                }
                else
                {
                    token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(4844878), Agent.GetJsonToken(m.PTypeGroup)));
                }
                unitPrice = StringResources.GetString(5170351);
            }
            else if (!Check.isContains(Agent.GetJsonToken(m.PTypeGroup), StringResources.GetString(5170332)))
            {
                // For other interfaces a LIKE-style filter on the formatted group is added only
                // when the marker is absent. If the marker is present, unitPrice stays empty.
                token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(355691), Check.toSqlLike(REPair.Format(Agent.GetJsonToken(m.PTypeGroup), StringResources.GetString(100416)))));
                unitPrice = StringResources.GetString(5170351);
            }

            // Order source and locale filters are added only when their tokens convert to 0.
            if (Agent.ResultTryToInt32(Agent.GetJsonToken(m.FromOrderSource)) == 0)
            {
                token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(4844878), m.FromOrderSource));
            }
            if (Agent.ResultTryToInt32(Agent.GetJsonToken(m.locale)) == 0)
            {
                token = DBFunction.DBFunc(Agent.SalesJournalByDay(token, StringResources.GetString(116973), StringResources.GetString(98026), StringResources.GetString(4844878), m.locale));
            }
            // Ordering is added after all filters, using the two strings chosen by the switch.
            token = DBFunction.DBORDERBY(token, new string[] { orderByTH, orderByPTH });
            // unitPrice, which may be empty, is passed into the final SQL build before the query
            // runs for the unit.
            return BaseInfo.DBQuery(UPSql.SalesJournalByDay(token, StringResources.GetString(110316), unitPrice), m.UnitID);
        }  
        /// <summary>
        /// Rebuilds insertPtype with one column on every call before A3011_ExecSql receives this
        /// instance.
        /// </summary>
        public virtual List<object> InsertPtype(PTypeRootObject UPback)
        {
            insertPtype = new DataTable();
            CommonFun.AddColumn(insertPtype, StringResources.GetString(3780454), "");
            return A3011_ExecSql(this, UPback);
        }
    }
    /// <summary>
    /// Adds no members, so it behaves exactly like CMPJ_21_0, including its CheckCommodity
    /// override.
    /// </summary>
    internal class PhoneCommodityOperationsExtended : CMPJ_21_0
    {
        public PhoneCommodityOperationsExtended()
        {

        }
    }
}
