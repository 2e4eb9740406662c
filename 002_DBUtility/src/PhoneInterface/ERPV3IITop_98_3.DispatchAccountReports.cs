/*
 * Builds and runs two delivery account-period settlement reports, a summary and a detail, from a
 * request model. Each method first gathers SQL filter fragments from the model's optional fields:
 * date range, type IDs, delivery user, bill type, and the login's org codes. It then joins these
 * with SQL fragments held in resources and with the ledger name read from account settings. The
 * query runs on a DbContext opened for the model's database, and the context is disposed in
 * finally. The summary returns one table; the detail reads several result tables, returns one and
 * passes another back through the ref parameter.
 */
using System;
using System.Linq;
using System.Text;
using Singletons;
using System.Data;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// 获取配送账期交账汇总报表方法
        /// </summary>
        public override System.Data.DataTable GetUserDispatchAccountReport(Model.JsonClass.GetUserDispatchAccountReportModel model)
        {
            System.Data.DataTable resultDataTable = new System.Data.DataTable();
            string condition = string.Empty;
            string areaSql = string.Empty;
            string dispatch_account_condition = string.Empty;
            // The ledger name is read per database and goes raw into every other slot of the query
            // array below, between the fixed fragments.
            string ledger_name = AccountSetting.Get(model.DbName, StringResources.GetString(1410703));
            // If BeginDate is empty, only a constant comparison decides this branch. If BeginDate
            // is set, the emptiness of EndDate is compared with a constant. Both dates pass
            // through EscapeSqlValue before they are formatted.
            if (string.IsNullOrEmpty(model.BeginDate) ? IntConstants.GetInt(259736) != 0 : (string.IsNullOrEmpty(model.EndDate) ? 1 : 0) == IntConstants.GetInt(259732))
            {
                condition = string.Concat(condition, string.Format(StringResources.GetString(1702169), EscapeSqlValue(model.BeginDate), EscapeSqlValue(model.EndDate)));
            }
            if ((string.IsNullOrEmpty(model.STypeID) ? 1 : 0) == IntConstants.GetInt(259740))
            {
                // Before STypeID goes into the filter, every occurrence of one resource token in
                // it is replaced with another.
                condition = string.Concat(condition, string.Format(StringResources.GetString(1702473), model.STypeID.Replace(StringResources.GetString(102729), StringResources.GetString(102732))));
            }
            // The delivery-user filter is kept apart from condition because it fills placeholder
            // {1} of the assembled query, while condition fills {0}.
            if ((string.IsNullOrEmpty(model.DeliveryUserID) ? 1 : 0) == IntConstants.GetInt(259744))
            {
                dispatch_account_condition = string.Concat(dispatch_account_condition, string.Format(StringResources.GetString(1702524), EscapeSqlValue(model.DeliveryUserID)));
            }
            // The org-code restriction is added only when the login differs from a resource-held
            // value and no STypeID was given. An explicit STypeID filter therefore takes the place
            // of the org scope.
            if (model.LoginID != StringResources.GetString(337809))
            {
                if (string.IsNullOrEmpty(model.STypeID))
                {
                    condition = string.Concat(condition, string.Format(StringResources.GetString(7030466), UserOrgCodes.GetOrgCodes(this, model.DbName, model.LoginID, "")));
                }
            }
            // A new context is made for each call, and the finally block disposes it, so the
            // connection is released even when the query throws.
            DbContext hugeContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
            int? timeout = null;
            try
            {
                // The slots alternate between fixed SQL fragments and ledger_name. Their indices
                // come from constants, so those constants fix the order of the fragments in the
                // final text.
                string[] sqlArr = new string[IntConstants.GetInt(259748)];
                sqlArr[IntConstants.GetInt(259752)] = StringResources.GetString(1702567);
                sqlArr[IntConstants.GetInt(259756)] = ledger_name;
                sqlArr[IntConstants.GetInt(259760)] = StringResources.GetString(7030513);
                sqlArr[IntConstants.GetInt(259764)] = ledger_name;
                sqlArr[IntConstants.GetInt(259768)] = StringResources.GetString(1702934);
                sqlArr[IntConstants.GetInt(259772)] = ledger_name;
                sqlArr[IntConstants.GetInt(259776)] = StringResources.GetString(1703031);
                sqlArr[IntConstants.GetInt(259780)] = ledger_name;
                sqlArr[IntConstants.GetInt(259784)] = StringResources.GetString(8770613);
                sqlArr[IntConstants.GetInt(259788)] = ledger_name;
                sqlArr[IntConstants.GetInt(259792)] = StringResources.GetString(1703645);
                sqlArr[IntConstants.GetInt(259796)] = ledger_name;
                sqlArr[IntConstants.GetInt(259800)] = StringResources.GetString(7031117);
                // The joined fragments act as the format string, so literal braces inside them
                // have to be doubled for string.Format to accept them.
                areaSql = string.Format(string.Concat(sqlArr), condition, dispatch_account_condition);
                timeout = null;
                // No parameters are passed, because every filter value is already written into the
                // SQL text.
                resultDataTable = DapperExtensions.ExecuteDataTable(hugeContext, areaSql, null, null, timeout, (System.Data.CommandType)IntConstants.GetInt(259804));
            }
            finally
            {
                if (hugeContext != null) hugeContext.Dispose();
            }
            return resultDataTable;
        }

        /// <summary>
        /// 获取配送账期交账详情报表方法
        /// </summary>
        public override System.Data.DataTable GetUserDispatchAccountDetailReport(Model.JsonClass.GetUserDispatchAccountDetailReportModel model, ref System.Data.DataTable GatheringATypeData)
        {
            // This empty table is what the method returns when the query gives back too few result
            // tables.
            System.Data.DataTable resultDataTable = new System.Data.DataTable();
            System.Data.DataTable[] dataTableArr = new DataTable[IntConstants.GetInt(259808)];
            string areaSql = string.Empty;
            string condition = string.Empty;
            string invoice_ticket_condition = string.Empty;
            string invoice_ticket_data_condition = string.Empty;
            string ledger_name = AccountSetting.Get(model.DbName, StringResources.GetString(1410703));
            string order_create_account_guid = string.Empty;
            string order_create_account_guid_tmp = string.Empty;
            if (string.IsNullOrEmpty(model.BeginDate) ? IntConstants.GetInt(259816) != 0 : (string.IsNullOrEmpty(model.EndDate) ? 1 : 0) == IntConstants.GetInt(259812))
            {
                condition = string.Concat(condition, string.Format(StringResources.GetString(1702169), EscapeSqlValue(model.BeginDate), EscapeSqlValue(model.EndDate)));
            }
            if ((string.IsNullOrEmpty(model.STypeID) ? 1 : 0) == IntConstants.GetInt(259820))
            {
                // Unlike the summary, the detail escapes STypeID here and uses a different filter
                // fragment.
                condition = string.Concat(condition, string.Format(StringResources.GetString(1204805), EscapeSqlValue(model.STypeID)));
            }
            if (model.LoginID != StringResources.GetString(337809))
            {
                if (string.IsNullOrEmpty(model.STypeID))
                {
                    condition = string.Concat(condition, string.Format(StringResources.GetString(7030466), UserOrgCodes.GetOrgCodes(this, model.DbName, model.LoginID, "")));
                }
            }
            if ((string.IsNullOrEmpty(model.ATypeID) ? 1 : 0) == IntConstants.GetInt(259824))
            {
                // ATypeID gets the same token replacement as STypeID does in the summary report.
                condition = string.Concat(condition, string.Format(StringResources.GetString(1718338), model.ATypeID.Replace(StringResources.GetString(102729), StringResources.GetString(102732))));
            }
            if ((string.IsNullOrEmpty(model.DeliveryUserID) ? 1 : 0) == IntConstants.GetInt(259828))
            {
                // Here the delivery-user filter gets its own slot in the query array instead of a
                // format placeholder.
                invoice_ticket_condition = string.Format(StringResources.GetString(7044437), EscapeSqlValue(model.DeliveryUserID));
            }
            // BillType chooses among three cases. One resource value leaves the fragment empty, a
            // second value picks one fragment, and any other value picks the alternative.
            if (model.BillType != StringResources.GetString(44250))
            {
                if (model.BillType == StringResources.GetString(44253))
                {
                    // The argument array has a constant length and all its elements are null, so
                    // string.Format turns every placeholder in the fragment into empty text.
                    order_create_account_guid_tmp = string.Format(StringResources.GetString(1718827), new object[IntConstants.GetInt(259832)]);
                }
                else
                {
                    order_create_account_guid_tmp = string.Format(StringResources.GetString(7044978), new object[IntConstants.GetInt(259836)]);
                }
            }
            // In the detail query the filters go straight into slots. condition appears twice, so
            // both parts of the query are filtered the same way.
            string[] sqlArr = new string[IntConstants.GetInt(259840)];
            sqlArr[IntConstants.GetInt(259844)] = StringResources.GetString(7045031);
            sqlArr[IntConstants.GetInt(259848)] = ledger_name;
            sqlArr[IntConstants.GetInt(259852)] = StringResources.GetString(7045211);
            sqlArr[IntConstants.GetInt(259856)] = ledger_name;
            sqlArr[IntConstants.GetInt(259860)] = StringResources.GetString(7045417);
            sqlArr[IntConstants.GetInt(259864)] = ledger_name;
            sqlArr[IntConstants.GetInt(259868)] = StringResources.GetString(7045755);
            sqlArr[IntConstants.GetInt(259872)] = ledger_name;
            sqlArr[IntConstants.GetInt(259876)] = StringResources.GetString(7046149);
            sqlArr[IntConstants.GetInt(259880)] = ledger_name;
            sqlArr[IntConstants.GetInt(259884)] = StringResources.GetString(7046551);
            sqlArr[IntConstants.GetInt(259888)] = ledger_name;
            sqlArr[IntConstants.GetInt(259892)] = StringResources.GetString(7046937);
            sqlArr[IntConstants.GetInt(259896)] = ledger_name;
            sqlArr[IntConstants.GetInt(259900)] = StringResources.GetString(7047329);
            sqlArr[IntConstants.GetInt(259904)] = ledger_name;
            sqlArr[IntConstants.GetInt(259908)] = StringResources.GetString(9803102);
            sqlArr[IntConstants.GetInt(259912)] = invoice_ticket_data_condition;
            sqlArr[IntConstants.GetInt(259916)] = StringResources.GetString(2177858);
            sqlArr[IntConstants.GetInt(259920)] = invoice_ticket_data_condition;
            sqlArr[IntConstants.GetInt(259924)] = StringResources.GetString(7056493);
            sqlArr[IntConstants.GetInt(259928)] = invoice_ticket_condition;
            sqlArr[IntConstants.GetInt(259932)] = StringResources.GetString(58088);
            sqlArr[IntConstants.GetInt(259936)] = condition;
            sqlArr[IntConstants.GetInt(259940)] = StringResources.GetString(7057107);
            sqlArr[IntConstants.GetInt(259944)] = order_create_account_guid_tmp;
            sqlArr[IntConstants.GetInt(259948)] = StringResources.GetString(7057196);
            sqlArr[IntConstants.GetInt(259952)] = condition;
            sqlArr[IntConstants.GetInt(259956)] = StringResources.GetString(7061182);
            // The filters and model values are now part of the format string, and the arguments
            // are nulls that expand to empty text. A brace in any inserted value would make
            // string.Format throw.
            areaSql = string.Format(string.Concat(sqlArr), new object[IntConstants.GetInt(259960)]);
            DbContext hugeContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
            int? timeout = null;
            try
            {
                timeout = null;
                // The call returns every result set of the batch as an array of tables.
                dataTableArr = ResultTables.Query(hugeContext, areaSql, null, null, timeout, (System.Data.CommandType)IntConstants.GetInt(259964));
                // Tables are read only when the count is above a constant. Otherwise the empty
                // result is returned and GatheringATypeData keeps the caller's value.
                if (dataTableArr.Count() > IntConstants.GetInt(259968))
                {
                    resultDataTable = dataTableArr[IntConstants.GetInt(259972)];
                    // The second table chosen by index goes back to the caller through the ref
                    // parameter.
                    GatheringATypeData = dataTableArr[IntConstants.GetInt(259976)];
                }
            }
            finally
            {
                if (hugeContext != null) hugeContext.Dispose();
            }
            return resultDataTable;
        }
    }
}
