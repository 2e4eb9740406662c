/*
 * Builds SQL from text templates fetched by numeric key from WEBSqlNameFactory, fills them with
 * string.Format or concatenation, and runs them on a context from DataContextFactory for the given
 * DBName. CallPlanningExcelData turns spreadsheet rows into header and detail statements and sends
 * them all to the database in a single batch. GetPtypePriceByPriceType first runs a lookup query,
 * then builds and runs one combined price query. The two etype methods read tables for a load bill
 * id. GetStypeList never touches the database.
 */
using System;
using System.Data;
using System.Linq;
using static Model.Web_Query;
using System.Collections.Generic;
namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
        #region CallPlanningExcelData
        /// <summary>
        /// Rows sharing the same PersonName, Action and CustomerName form one group. Each group
        /// gets one header id, and each row in the group adds one detail statement under that id.
        /// </summary>
        public override void CallPlanningExcelData(List<CallPlanningExcelDataModel> data, string LoginID, string DBName)
        {
            using (var context = DataContextFactory.ContextFactory.GetContextSupportingCTE(DBName))
            {
                var list = data.GroupBy(T => new { T.PersonName, T.Action, T.CustomerName }).ToList<IGrouping<dynamic, CallPlanningExcelDataModel>>();
                string SQL = "";
                foreach (var item in list)
                {
                    CallPlanningPersonModel model = new CallPlanningPersonModel();

                    // Each key value is trimmed, and a null or empty value becomes "". These
                    // trimmed values are used in the lookup query and in the header statement.
                    model.UserCode = string.IsNullOrEmpty(item.Key.PersonName) ? "" : item.Key.PersonName.Trim();
                    model.UserName = string.IsNullOrEmpty(item.Key.Action) ? "" : item.Key.Action.Trim();
                    model.CusPlanDate = string.IsNullOrEmpty(item.Key.CustomerName) ? "" : item.Key.CustomerName.Trim();

                    var ss = string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(1480580).SqlContent, model.UserCode, model.UserName, model.CusPlanDate);

                    // An empty result means no header matched, so a new id comes from GetGUID_20.
                    // That id is used for the new header statement and for every detail statement
                    // of the group.
                    string ssid = context.ExecuteSingle<string>("", ss, commandType: CommandType.Text);

                    if (string.IsNullOrEmpty(ssid))
                    {
                        ssid = base.GetGUID_20();

                        // The header statement is added before the group's detail statements, so
                        // in the final batch it runs ahead of them.
                        SQL = SQL.AddMoreSQLByNext(string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(1481328).SqlContent, ssid, ssid, ssid, model.CusPlanDate, model.CusPlanDate, model.CusPlanDate, model.CusPlanDate, model.CusPlanDate, LoginID, model.CusPlanDate, model.UserCode, "", "", model.UserName, "", "", ""));
                    }

                    // The group's rows are picked again by comparing the untrimmed key values. For
                    // example, a row with PersonName " A" only matches the group whose key is "
                    // A".
                    var dt = data.Where(v => v.CustomerName == item.Key.CustomerName && v.Action == item.Key.Action && v.PersonName == item.Key.PersonName).ToList<CallPlanningExcelDataModel>();

                    foreach (var dtitem in dt)
                    {
                        SQL = SQL.AddMoreSQLByNext(string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(1483420).SqlContent, ssid, dtitem.ParallelTypeName, ssid, ssid, dtitem.QuotationDate, CPConst.CompleteStatus, dtitem.PrincipalName, CPConst.CompleteStatus, ssid, ssid, CPConst.CompleteStatus, dtitem.PrincipalName, CPConst.CompleteStatus, dtitem.Supplier, CPConst.CompleteStatus, dtitem.Spec, CPConst.CompleteStatus, LoginID, CPConst.CompleteStatus, dtitem.PtypeCode, CPConst.CompleteStatus, dtitem.PtypeName, ""));
                    }
                }

                // Nothing is executed when no statement was added, for example when data is empty.
                if ((SQL ?? "").Trim() != "")
                {
                    context.Execute(SQL, null, null, null);
                }
            }
        }

        #endregion

        public override System.Data.DataTable GetPtypePriceByPriceType(GetPtypePriceByPriceTypeModel data, string DBName)
        {

            using (var context = DataContextFactory.ContextFactory.GetContextSupportingCTE(DBName))
            {

                // The loadingsystemid is concatenated between two template parts to form the
                // lookup query. If that query returns null, empty or whitespace, an empty
                // DataTable with no columns is returned and no price query runs.
                string ss = string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(1486139).SqlContent + data.loadingsystemid + WEBSqlNameFactory.GetInstance().V5GetAgent(1486335).SqlContent);

                string s1 = context.ExecuteSingle<string>("", ss, commandType: CommandType.Text);

                if ((s1 ?? "").Trim() == "") { return new DataTable(); }

                string sqls = "";
                foreach (var item in data.PtypeInfoByPriceType)
                {

                    // One statement is added per price-type item. It joins pricetype, ptypeid and
                    // isvalid (twice) between template fragments.
                    sqls = sqls.AddMoreSQLByNext(string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(1486416).SqlContent + item.pricetype + WEBSqlNameFactory.GetInstance().V5GetAgent(419990).SqlContent + item.ptypeid + WEBSqlNameFactory.GetInstance().V5GetAgent(419990).SqlContent + item.isvalid + WEBSqlNameFactory.GetInstance().V5GetAgent(102732).SqlContent + item.isvalid + WEBSqlNameFactory.GetInstance().V5GetAgent(1486654).SqlContent));
                }

                // The combined statements, the loadingsystemid and the lookup result are placed
                // into the outer template. If PtypeInfoByPriceType is empty, sqls stays "" and is
                // still formatted in.
                var sqls2 = string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(3352156).SqlContent, sqls, data.loadingsystemid, s1);

                return context.GetDataTable(sqls2);
            }
        }


        public override System.Data.DataTable GetEtypeInfo(string CarBillID, string DBName)
        {
            DataTable dt = new DataTable();

            // A null or whitespace id returns an empty table with no query.
            if ((CarBillID ?? "").Trim() != "")
            {
                // Every occurrence of WEBCoreConst.Model_BaseNew is removed from the id before it
                // goes into the template.
                var CarBillIDSQL = string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(3354822).SqlContent, CarBillID.Replace(WEBCoreConst.Model_BaseNew, ""));

                // Only zero-based columns 6 and 7 of each row are kept, as EtypeCode and
                // EtypeName, with null becoming "".
                dt = DataContextFactory.ContextFactory.GetContextSupportingCTE(DBName).ExecuteTable("", CarBillIDSQL, null).AsEnumerable().
                    Select(r => new EtypeInfoByloadingsystem
                    {
                        EtypeCode = r.Field<string>(7 - 1) ?? "",
                        EtypeName = r.Field<string>(8 - 1) ?? ""

                    }).ToList<EtypeInfoByloadingsystem>().
                    ConvertToDataTable<EtypeInfoByloadingsystem>();
            }

            return dt;
        }

        public override System.Data.DataTable GetEtypeInfoFromCreateCarLoadBillIndex(string CarBillID, string DBName)
        {
            using (var context = DataContextFactory.ContextFactory.GetContextSupportingCTE(DBName))
            {
                // Leading and trailing CaspianCoreConst.Model_Char characters are trimmed from the
                // id before formatting.
                string gt = string.Format(WEBSqlNameFactory.GetInstance().V5GetAgent(3358904).SqlContent, CarBillID.Trim(CaspianCoreConst.Model_Char));

                return context.GetDataTable(gt);
            }
        }

        public override DataTable GetStypeList(string DBName)
        {
            // Always returns a new empty table.
            return new DataTable();
        }
    }
}
