using System.Collections.Generic;
using System.Data;

namespace DBUtility.WEBEditionName
{
    internal static class ListTableExtensions
    {
        /// <summary>One column per public property of T, one row per item (DispatchBillPubClass.ListToDataTable).</summary>
        internal static DataTable ConvertToDataTable<T>(this List<T> list) { return new DispatchBillPubClass().ListToDataTable(list); }
    }
}
