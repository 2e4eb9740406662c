/*
 * Imports grouped call-plan rows from a spreadsheet and runs three lookups: product prices for a
 * price type, and E-type records for one or several car bill ids. Each method opens a DbContext
 * for the named database and disposes it before returning. The import builds one SQL batch in
 * memory and runs it in a single call at the end. The other methods return an empty DataTable when
 * they have nothing to look up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using static Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// Groups rows by user code, user name and plan date, and reuses the key returned for each
        /// group. When no key comes back, a new one is created. Statements for each group's rows
        /// are appended to one batch that runs once.
        /// </summary>
        public override void CallPlanningExcelData(List<CallPlanningExcelDataModel> data, string LoginID, string DBName)
        {
            DbContext _context = ConnectionProvider.GetDbContext(OpenCertificateProvider.GetCertificateType(), DBName);

            try
            {
                // Example: three rows for one user and date plus two rows for another date give
                // two groups, so at most two new keys are created.
                var GData = data.GroupBy(T => new { T.UserCode, T.UserName, T.CusPlanDate }).ToList();
                string sqlString = "";
                foreach (var item in GData)
                {
                    // Null parts of the group key become "", so the filter below, which also maps
                    // null fields to "", still matches those rows.
                    string UserCode = string.IsNullOrEmpty(item.Key.UserCode) ? "" : item.Key.UserCode;
                    string UserName = string.IsNullOrEmpty(item.Key.UserName) ? "" : item.Key.UserName;
                    string CusPlanDate = string.IsNullOrEmpty(item.Key.CusPlanDate) ? "" : item.Key.CusPlanDate;
                    string WhereString = string.Format("1480580", EscapeSqlText(UserCode), EscapeSqlText(UserName), EscapeSqlText(CusPlanDate));
                    string SingleKey = _context.ExecuteSingle<string>("", WhereString, null, null, null, CommandType.StoredProcedure);
                    // An empty result means the group has no stored key yet. The header statement
                    // that carries the new key is appended before that group's detail statements.
                    if (string.IsNullOrEmpty(SingleKey))
                    {
                        SingleKey = this.CreateNumberOrder();
                        sqlString += string.Format("1481328" + SingleKey + "1481522" + SingleKey + "1482248" + EscapeSqlText(CusPlanDate) + "1482275" + EscapeSqlText(CusPlanDate) + "1482330" + EscapeSqlText(CusPlanDate) + "1482451" + EscapeSqlText(LoginID) + "1482466" + EscapeSqlText(UserCode) + "1482680" + EscapeSqlText(UserName) + "1482719");
                    }
                    // The full list is filtered again with ordinal string comparison, so it picks
                    // up the same rows as the group.
                    var groupData = data.Where((CallPlanningExcelDataModel) => ((Convert.ToString(CallPlanningExcelDataModel.UserCode) ?? "").Equals(UserCode)) && ((Convert.ToString(CallPlanningExcelDataModel.UserName) ?? "").Equals(UserName)) && ((Convert.ToString(CallPlanningExcelDataModel.CusPlanDate) ?? "").Equals(CusPlanDate))).ToList();
                    foreach (var itemG in groupData)
                    {
                        // Client, department and user values pass through EscapeSqlText before
                        // they are added to the batch, while SingleKey is added as it is.
                        sqlString += string.Format("1482842" + SingleKey + "1483420" + EscapeSqlText(itemG.ClientCode) + "1483457" + EscapeSqlText(itemG.ClientName) + "1483494" + SingleKey + "1484298" + EscapeSqlText(itemG.ClientCode) + "1483457" +
   EscapeSqlText(itemG.ClientName) + "1485900" + EscapeSqlText(itemG.DepartmentCode) + "1485941" + EscapeSqlText(itemG.UserName) + "1482680" + EscapeSqlText(itemG.CusPlanDate) + "1486016");
                    }
                }
                // An empty input list leaves the batch empty, so nothing is sent to the database.
                if (string.IsNullOrEmpty(sqlString) == false)
                {
                    _context.Execute(sqlString, null, null, null, null);
                }
            }
            finally
            {
                if (_context != null)
                    _context.Dispose();
            }
        }

        /// <summary>
        /// Resolves a price type id from data.Sort. If none comes back, an empty table is returned.
        /// Otherwise the price rows for the requested products are queried.
        /// </summary>
        public override DataTable GetPtypePriceByPriceType(GetPtypePriceByPriceTypeModel data, string DBName)
        {
            DbContext _context = ConnectionProvider.GetDbContext(OpenCertificateProvider.GetCertificateType(), DBName);
            try
            {
                string BSWhereString = string.Format("1486139" + EscapeSqlText(data.Sort) + "1486335");
                string PriceTypeId = _context.ExecuteSingle<string>("", BSWhereString, null, null, null, System.Data.CommandType.StoredProcedure);
                if (string.IsNullOrEmpty(PriceTypeId))
                {
                    return EmptyEntity.DataTable();
                }
                else
                {
                    string sqlWhere = "";
                    // Each product entry appends one escaped clause; an empty PtypeCode list adds
                    // no product filter.
                    foreach (var item in data.PtypeCode)
                    {
                        sqlWhere += string.Format("1486416" + EscapeSqlText(item.PtypeCode) + "419990" + EscapeSqlText(item.BarCode) + "419990" + EscapeSqlText(item.UnitBarCode) + "419990" + EscapeSqlText(item.UnitBarCode) + "1486654");
                    }
                    // Placeholder order differs from argument order: {2} is PriceTypeId, {0} the
                    // product clauses, {1} the escaped Sort.
                    string sqlString = string.Format(@"select BA01,BA0101,BA0151,BD01,BD08,BD09,BD13,BD90,BD10 from BD03 join BA01 on BD01 = BA0101 where BD00 = {2}  {0}  {1}", sqlWhere, EscapeSqlText(data.Sort), PriceTypeId);
                    return _context.ExecuteDataTable(sqlString, null, null, null, System.Data.CommandType.Text);
                }
            }
            finally
            {
                if (_context != null)
                    _context.Dispose();
            }
        }


        /// <summary>
        /// A null or empty id returns an empty table without querying; otherwise the trimmed id is
        /// matched together with JCAAB2 = '1'.
        /// </summary>
        public override DataTable GetEtypeInfo(string CarBillID, string DBName)
        {
            DataTable _dt = EmptyEntity.DataTable();
            if (string.IsNullOrEmpty(CarBillID) == false)
            {
                string whereString = " and JCAAA2='" + EscapeSqlText(CarBillID.Trim()) + "' and JCAAB2='1' ";

                _dt = EtypeStypeUtility.GetEtypeInfoTable(new SqlEtypeString().GetEtypeInfoString(whereString), DBName);

            }
            return _dt;
        }

        /// <summary>
        /// CarBillID must be non-null. Example: "A, B," is trimmed to "A, B", split, and each part
        /// is trimmed, escaped and quoted, giving IN('A','B').
        /// </summary>
        public override DataTable GetEtypeInfoFromCreateCarLoadBillIndex(string CarBillID, string DBName)
        {
            DataTable _dt = EmptyEntity.DataTable();
            using(DbContext _context=ConnectionProvider.GetDbContext(OpenCertificateProvider.GetCertificateType(), DBName))
            {
              string _idList = string.Join(",", CarBillID.TrimEnd(',').Split(',').Select(id => "'" + EscapeSqlText(id.Trim()) + "'").ToArray());
              string  _sql = string.Format("SELECT * FROM ETYPE_BA09 WHERE ID IN({0}) ", _idList);
            return _context.ExecuteDataTable(_sql, null, null, null, System.Data.CommandType.Text);
            }
        }

    }
}
