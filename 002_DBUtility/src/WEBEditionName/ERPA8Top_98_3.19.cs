using DBUtility.WEBEditionName;
using static Model.Web_Query;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        #region ERP销售价格变更通知单
        public override DataTable SortBtypeList(string BTypeIDs, string DBName)
        {
            DataTable dt = new DataTable();
            string sql = string.Empty;
            
            DbContext conn = new DbContext(HttpContext.Current.Request["P"], DBName);
            try
            {
                // Commas separate IDs, so "a,b" becomes ('a','b'); quotes are doubled first so
                // they stay inside the literals.
                sql = string.Format("select * from t_sPrcChgNoteBll where BTypeID in ('" + BTypeIDs.Replace("'", "''").Replace(",", "','") + "')");
                
                int? coltype = null;
                dt = SQLHelper.Query(conn, sql, null, null, coltype, CommandType.Text);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return dt;
        }
        #endregion

        #region ERP销售退货货单

        /// <summary>
        /// Builds the sales-return analysis list in three stages: an optional product filter, a
        /// customer filter chosen by a stored setting, and a column set chosen by type.
        /// </summary>
        public override DataTable GetSalesReturnAnalysisList(string type, string DBName)
        {
            string sql = string.Format("select units,pars from v_places where name='SalesReturnAnalysisProductFilter'");
            DataTable appParamDt = SQLHelper.Query(HttpContext.Current.Request["P"], DBName, sql, null, (int)EnumCommandType.CMDText);
            string querySql = "";
            if (appParamDt.Rows.Count > 0)
            {
                // A stored product-filter row whose first column (units) is blank stops the method
                // early with an empty, column-less table.
                if (string.IsNullOrWhiteSpace(appParamDt.Rows[0][0].ToString()))
                {
                    return new DataTable();
                }
            }

            string filterString = "";
            if (appParamDt.Rows.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(appParamDt.Rows[0]["pars"].ToString()))
                {
                    // Keeps only customers that have a return of one of the configured products;
                    // duplicates are kept in the list, which does not change the IN result.
                    sql = string.Format("select sndate,btypeid,sno from t_SaleReturnBll where Ptypeid in ('" + appParamDt.Rows[0]["pars"].ToString().Replace("'", "''").Replace(",", "','") + "') order by ardate desc");
                    appParamDt = SQLHelper.Query(HttpContext.Current.Request["P"], DBName, sql, null, (int)EnumCommandType.CMDText);

                    foreach (DataRow item in appParamDt.Rows)
                    {
                        if (!string.IsNullOrWhiteSpace(item["btypeid"].ToString()))
                        {
                            filterString = filterString + item["btypeid"].ToString() + ",";
                        }
                    }

                    String modifyTempStr = filterString;

                    char[] modifyChars = new char[1];
                    modifyChars[0] = ',';

                    // Drops the trailing comma so the later split yields no empty item; e.g.
                    // "A,B," becomes "A,B".
                    filterString = modifyTempStr.TrimEnd(modifyChars);
                }
            }

            string orgIdStr = "";
            // With no configured products, or none matched, orgIdStr stays empty and no customer
            // narrowing is applied.
            if (!string.IsNullOrWhiteSpace(filterString))
            {
                orgIdStr = " and BtypeID in ('" + filterString.Replace("'", "''").Replace(",", "','") + "')";
            }

            string filter = " and BusiType = 1541003";
            string placeSql = string.Format("select units,pars from v_places where name='SalesReturnAnalysisCustomerFilter'");
            DataTable placeDt = SQLHelper.Query(HttpContext.Current.Request["P"], DBName, placeSql, null, (int)EnumCommandType.CMDText);
            string placeValue = "";
            if (placeDt.Rows.Count > 0)
            {
                placeValue = placeDt.Rows[0]["pars"].ToString();
            }
            // An empty setting, or a missing setting row, limits customers to the three listed
            // ditemid groups; "1" allows any customer in Bas_dItem; any other value adds no
            // customer condition.
            if (placeValue == "")
            {
                filter = filter + " and BTypeID in (select sno from Bas_dItem where ditemid in (1422200,1422201,1422202))";
            }
            else if (placeValue == "1")
            {
                filter = filter + " and BTypeID in (select sno from Bas_dItem)";
            }

            // "JH" returns every column; any other type returns only sndate, sno, ptypeid and
            // btypeid.
            if (type == "JH")
            {
                querySql = string.Format("select * from t_SaleReturnBll");
            }
            else
            {
                querySql = string.Format("select sndate,sno,ptypeid,btypeid from t_SaleReturnBll");
            }
            // "1=1" lets both filter fragments be appended, since each starts with " and".
            querySql = querySql + string.Format(" where 1=1 {0}{1}", filter, orgIdStr);

            //查询销售退货分析
            DataTable dt = SQLHelper.Query(HttpContext.Current.Request["P"], DBName, querySql, null, (int)EnumCommandType.CMDText);
            return dt;
        }
        #endregion
    }
}
