/*
 * Fills a DataTable from SQLite through a shared helper, and turns image bytes in one column into
 * strings in another.
 */
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Drawing.Imaging;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// SQLite数据库查询填充
    /// </summary>
    public partial class SQLiteFill
    {
        public static bool SQLiteDataFill(DataTable dt, string TablesName, string connectstr)
        {
            // Passes FillDataTable as the fill step and returns DataTableFill's result.
            return DataTableFill(dt, TablesName, connectstr, FillDataTable);
        }

        private static DataTable SQLitePicDataFill(DataTable dt, string ImageAddress, string Img)
        {
            // Iterates a list snapshot of the rows, skipping rows whose ImageAddress converts to
            // an empty string.
            foreach (DataRow dr in dt.AsEnumerable().ToList().AsEnumerable())
            {
                if (Sys.Lib.ConvertHelper.ConvertToString(dr[ImageAddress]) != "")
                {
                    byte[] MyData = (byte[])dr[ImageAddress];
                    string strbsae = Sys.Lib.ConvertHelper.ConvertToString(MyData);
                    dr[Img] = strbsae;
                    // Commits the whole table's pending changes after each written row.
                    dt.AcceptChanges();
                }
            }
            return dt;
        }
    }
}
