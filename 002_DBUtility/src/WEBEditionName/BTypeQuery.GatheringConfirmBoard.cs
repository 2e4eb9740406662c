/*
 * Builds one page of grouped rows from t_BPD2664 for a board, along with the total number of
 * groups. A stored query first supplies the HospSchema values to include. If that query returns no
 * rows, an empty table is returned and Total is left unchanged. Otherwise a count query and a
 * paged query run with the same FROM, WHERE and group-by text, bound to the same BillCode and
 * SysID parameters.
 */
using System;
using System.Linq;
using Model;
using System.Data;
namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
        public override DataTable GetDataBoardByGatheringConfirmData(string BillCode, string SysID, int Page, int PageSize, ref int Total, string DBName)
        {
            using (var DataHeplers = SqlMapperExtensions.GetdbHelperSQLp(DBHelper.DBHelperFactory.CreateCMDBHelper(), DBName))
            {
                var result = new DataTable();
                var datasql = string.Format("GetCommGatheringConfirmDataBydateMY");

                // The whole datasql text is sent as the command, with no parameters.
                var tb = DataHeplers.ExecuteDataTable(datasql);
                if (tb.Rows.Count > 0)
                {
                    string comm = "";
                    var issql = string.Format("IsMCMServer");
                    // The result is compared with the exact text "True", so any other value,
                    // including the default "", leaves the extra ReceiveStateShenPi filter off.
                    var IsMCMServer = DataHeplers.ExecuteSingle<string>("", issql, null, null, null, CommandType.Text);

                    string wherecom = "";
                    if (IsMCMServer == "True")
                    {
                        wherecom = "and ReceiveStateShenPi<>'在请柜'";
                    }
                    string tablename = "t_BPD2664";
                    // HospSchema values are joined with commas, as they stand, into the IN list; a
                    // null field becomes an empty element.
                    string codes = string.Join(",", tb.AsEnumerable().Select(T => T.Field<string>("HospSchema")).ToArray());
                    if (codes != "")
                    {
                        comm += string.Format(" and B.HospSchema in({0})", codes);
                    }
                    if (codes == "")
                    {
                        // When the joined text is empty, a zero-row derived table takes the place
                        // of t_BPD2664, so both queries still run but match nothing.
                        tablename = "(select top 0 * from t_BPD2664)";
                    }
                    // A filter is added only for a non-empty argument, but param always carries
                    // both names.
                    if (!string.IsNullOrEmpty(BillCode))
                    {
                        comm += " and B.BillCode=@BillCode";
                    }
                    if (!string.IsNullOrEmpty(SysID))
                    {
                        comm += " and B.SysID=@SysID";
                    }
                    var param = new { BillCode, SysID };
                    string sql = string.Format(@"select count(1) from (select B.BillCode,B.LAY_CD,C.SysName,C.SysID,'收货登记' as Name,N'收货登记' actionName, SUM(ISNULL(B.Num,0))*3 as Count 
from {0} B 
inner join t_BPD2660 M on M.HospSchema=B.HospSchema and m.BillCode=b.BillCode
inner join t_bs003c C on C.HospSchema=B.HospSchema and C.SysID=B.SysID
where LAY_CD='a8' {1} and  isnull(ReceiveState,'')<>'' {2}
group by B.BillCode,B.LAY_CD,C.SysName,C.SysID) K", tablename, wherecom, comm);
                    // Total counts the grouped rows, not the underlying t_BPD2664 rows.
                    Total = DataHeplers.ExecuteSingle<int>(0, sql, param, null, null, CommandType.Text);
                    string sql1 = @"select * from (select *,ROW_NUMBER() over(order by  SysID) as Row from(select B.BillCode,B.LAY_CD,C.SysName,C.SysID,'收货登记' as Name,N'收货登记' actionName, SUM(ISNULL(B.Num,0))*3 as Count 
from {0} B 
inner join t_BPD2660 M on M.HospSchema=B.HospSchema and m.BillCode=b.BillCode
inner join t_bs003c C on C.HospSchema=B.HospSchema and C.SysID=B.SysID
where LAY_CD='a8' {1} and  isnull(ReceiveState,'')<>'' {2}
group by B.BillCode,B.LAY_CD,C.SysName,C.SysID) K)M where Row>={3} and Row<={4}";
                    // Row bounds are inclusive: Page 2 with PageSize 10 gives rows 11 to 20,
                    // numbered by SysID alone.
                    Object[] tempVar = new Object[] { tablename, wherecom, comm, (Page - 1) * PageSize + 1, Page * PageSize };
                    return DataHeplers.ExecuteDataTable(string.Format(sql1, tempVar), param);
                }
                return result;
            }
        }
    }
}
