using DBUtility;

namespace WELRENIX
{
    /// <summary>The first upgrade step: the schema, then the step's script (Installation\Scripts\Upgrade\076.sql).</summary>
    public class HistoricalVersion76
    {
        private Install ins = new Install();

        public bool Vertion76(string SqlDbs, string EditionName, string SerVer, string SerEdition, bool CopyRightShow, double modifyNum)
        {
            return ins.CreateTableStructure(EditionName, SerVer) & TableStructure();
        }

        public bool TableStructure()
        {
            string sql = InstallScripts.Read("Upgrade", "076");
            return sql.Trim().Length == 0 || DbHelperSQL.ExecuteSql(sql) >= 0;
        }
    }
}
