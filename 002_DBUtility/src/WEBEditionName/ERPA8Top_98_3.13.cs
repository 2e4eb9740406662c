using Dapper;
using log4net;
using Model;
using Singletons;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;



namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// 采集确认看板分页查询(动态sql)
        /// </summary>
        /// <param name="BillCode">发货单号</param>
        /// <param name="SysID">ID值</param>
        /// <param name="Page">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Total">数量</param>
        /// <returns>结果集</returns>
        public override DataTable GetDataBoardByGatheringConfirmData(string BillCode, string SysID, int Page, int PageSize, ref int Total, string DBName)
        {
            //创建连接 
            using (var connection = Util.CreateConnectionDBName(Util.CreateDbContext(), DBName))
            {
                //取出sql动态语句
                DataTable DT_Back = Util.CreateAppDataTable();
                string DynSql = string.Format(StringResources.GetString(1761767), new object[0]);

                //生成条件查询语句
                DataTable HearDT = connection.ExecuteReader(DynSql, null, null, null, CommandType.Text);


                // With no board configuration rows, the empty table created above is returned and
                // Total is left unchanged.
                if (HearDT.GetCount() > 0)
                {
                    string ColumnName = "";
                    DynSql = string.Format(StringResources.GetString(1762219), new object[0]);
                    string BodyDynSql = connection.ExecuteSingle<string>(StringResources.GetString(1762501), DynSql, null, null, null, CommandType.Text);
                    // The " @Global" placeholder is inserted into the query only when a body
                    // filter expression was returned; an empty result removes it.
                    string CopyBodyWhere = " @Global";
                    if (ModelExpansion.EqualsStr(BodyDynSql, ""))
                        CopyBodyWhere = "";
                    string BodySql = StringResources.GetString(1754329);
                    // Each row of the configuration table supplies one OrderField, and they are
                    // joined into a single ordering list.
                    string OrderField = string.Join(StringResources.GetString(102732), HearDT.AsEnumerable().Select(T => T.Field<string>("OrderField")).ToArray());
                    ColumnName += string.Format(StringResources.GetString(1762608), OrderField);
                    if (string.Equals(OrderField, StringResources.GetString(46100)))
                        BodySql = StringResources.GetString(1754281);

                    if (ModelExpansion.ChecksEmpty(BillCode))
                    {
                        // The same @BillCode value is compared against all ten code columns, so a
                        // document matches whatever slot holds its number.
                        ColumnName += " AND (t1.CODE1 = @BillCode OR t1.CODE2 = @BillCode OR t1.CODE3 = @BillCode OR t1.CODE4 = @BillCode OR t1.CODE5 = @BillCode OR t1.CODE6 = @BillCode OR t1.CODE7 = @BillCode OR t1.CODE8 = @BillCode OR t1.CODE9 = @BillCode OR t1.CODE10 = @BillCode)";
                    }

                    if (ModelExpansion.ChecksEmpty(SysID))
                    {
                        ColumnName += " AND t1.SYSID = @SysID";
                    }

                    // The count query and the page query are built from the same body, global
                    // filter and conditions, so Total matches the rows paged over.
                    string TotalSql = string.Format(StringResources.GetString(1762785), BodySql, CopyBodyWhere, ColumnName);
                    // One anonymous parameter object is shared by both queries, so an unused
                    // filter still passes its value harmlessly.
                    var Parameters = new { BillCode, SysID };
                    //取出总数
                    Total = connection.ExecuteSingle<int>(0, TotalSql, Parameters, null, null, CommandType.Text);
                    //分页取出最终数据
                    object[] PageArgs = new object[5];
                    PageArgs[0] = BodySql;
                    PageArgs[1] = CopyBodyWhere;
                    PageArgs[2] = ColumnName;
                    // Page is 1-based and the bounds are inclusive, so page 3 with size 20 gives
                    // rows 41 to 60; page 0 or a size of 0 gives bounds that match no rows.
                    PageArgs[3] = (Page - 1) * PageSize + 1;
                    PageArgs[4] = Page * PageSize;
                    DynSql = string.Format(StringResources.GetString(1764623), PageArgs);

                    DT_Back = connection.ExecuteReader(DynSql, Parameters, null, null, CommandType.Text);
                }
                return DT_Back;
            }
        }

    }//Class_end
}//Namespace_end
