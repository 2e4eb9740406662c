/*
 * Runs two read-only lookups against a database chosen by name at call time. Each method builds a
 * DbContext for that database, runs one SQL command through GetTable, and disposes the context in
 * a finally block even when the query throws. GetDisplayPlanOfBTypeData runs a stored procedure in
 * the named database. ExportImages returns attachment descriptions and paths for one agreement
 * bill.
 */
using System.Linq;
using System.Data;

namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        public override DataTable GetDisplayPlanOfBTypeData(string DisplayBillID, string DBName)
        {
            DbContext db = DbContext.BuildDbContext(ProdDbContextParam, DBName);
            try
            {
              var  param = new ParamModel(DisplayBillID);
               
                // The bracket-quoted database name is the first part of a three-part procedure
                // name, and the temp table name from ParamModel is inserted unquoted as the
                // argument.
                var Sql = "exec {0}..{1} {2}".
                    FormatArg(QuoteDbIdentifier(DBName), "p_Display_YYZX_OMPC", param.CTempTableName);

        return db.GetTable(Sql, param);
           
            }finally
            {
                if (db != null) {

                    db.Dispose();
                }
            }
           
        }

        private static string QuoteDbIdentifier(string name)
        {
            // Closing brackets are doubled, so "a]b" becomes "[a]]b]", and null gives "[]".
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        public override DataTable ExportImages(string agreementBillID, string dBName)
        {
            var result = new DataTable();

            var sql = string.Empty;
            var db = DbContext.BuildDbContext(ProdDbContextParam, dBName);
            try
            {
                // Rows whose CPicPath is null or empty are filtered out.
                sql = "select {0}, CPicPath from t_agreementsz_agreement {1} {2} {3}".FormatArg("'附件名称：zk_'+rtrim(CBillno)+'-'+convert(varchar(36),CPicGUID)+'.'+rtrim(CPicSuffixName)+'^^^^附件保存路径：'+rtrim(cpicpath)+'^^^^后台路径：rtrim(cpicpath)' exD",
                "where CbillID=@CBillID",
                "and CPicPath is not null",
                "and cpicpath!=''");
                // The bill ID is bound as the parameter @CBillID rather than being formatted into
                // the SQL.
                result = db.GetTable(sql, new { CBillID = agreementBillID });
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return result;
        }
    }
}
