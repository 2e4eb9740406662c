/*
 * Pairs a SQL command text with its parameter object, so a command and its arguments travel
 * together.
 */
namespace DBUtility
{
    public class DapperCommandInfo
    {
        public string CommandText;
        public object param;

        public DapperCommandInfo()
        {
        }

        public DapperCommandInfo(string sqlText, object param)
        {
            this.CommandText = sqlText;
            this.param = param;
        }
    }
}
