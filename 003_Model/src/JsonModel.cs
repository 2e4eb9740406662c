namespace Model
{
    /// <summary>The replies of the web pages' grids.</summary>
    public static class JsonModel
    {
        /// <summary>A bootstrap-table reply: the code, the message and the rows (total is their number).</summary>
        public class BootstrapTable
        {
            public BootstrapTable(int code, string msg, object rows)
            {
                this.code = code;
                this.msg = msg;
                this.rows = rows;
                System.Data.DataTable table = rows as System.Data.DataTable;
                total = table == null ? 0 : table.Rows.Count;
            }

            public int code { get; set; }
            public string msg { get; set; }
            public object rows { get; set; }
            public int total { get; set; }
        }
    }
}
