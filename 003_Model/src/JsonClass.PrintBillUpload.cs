using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>The bill head of an uploaded print bill: its number, id (number and caller flag), creator and operator.</summary>
        public partial class BillIndex
        {
            public string docid { get; set; }
            public string docno { get; set; }
            public string createuser { get; set; }
            public string oprator { get; set; }
        }

        public partial class GetUserKaoQinList
        {
            /// <summary>The page of the month's attendance list (20 rows a page).</summary>
            public int PageNum { get; set; }
        }

        public partial class RootObject
        {
            /// <summary>The rows of an uploaded print bill.</summary>
            public List<BillList> DataValue { get; set; }
        }
    }
}
