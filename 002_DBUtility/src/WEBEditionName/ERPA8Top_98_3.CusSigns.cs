/*
 * Looks up ordering users' sign records and sign-image records, and runs a stored update batch for
 * a load bill. Both lookups build the same union of four bill sources, filter it by ordering user
 * and optional bill type, count the matches, then return one page of sign or image rows, newest
 * Create_Time first. The refresh method assembles SQL from resource text fragments around a
 * load-bill ID and executes it. Each method opens its own DbContext for the given database name
 * and disposes it in finally, so calls share no connection state.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBUtility;
using static Model.Web_Query;
using Singletons;

#region 方案二专用引用
using System.IO;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Dapper;
using DBUtility.WEBEditionName;
#endregion
namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        #region 获取下单人员签字记录
        /// <summary>
        /// 获取下单人员签字记录
        /// </summary>
        public override DataTable GetCusSignData(GetCusSignDataModel data, ref int total, string DBName)
        {
            // The context is created before the try, so the finally block disposes it whether the
            // queries succeed or throw.
            DbContext DB = DbContext.Create(DbContext.ConnName, DBName);
            try
            {
                string whereSql = "";
                object parameters;//拼接参数  
                object parametersL;//拼接参数  
                // Derived table Cus merges four bill sources with UNION ALL, each mapped to the
                // same columns. These are the 单据 label, 单据ID, 单据编号, Identi, 下单人员ID, 手机号 and 邮箱, so
                // one WHERE clause can filter all of them alike.
                string TDataName = " (select 单据 = 'SO出货', 单据ID = d.SOID, 单据编号 = CustomerReceiveNumber, Identi = d.SOID, 下单人员ID = q.OrderUsers_Id, q.手机号, q.邮箱 from dbo.web_quote as q,dbo.web_order as d where d.HaveReceivedSOOrder = 1 and q.WQ_Id = d.WQ_Id union all SELECT  单据 = '入库',单据ID = d.InOrder单身RecordID,单据编号 = CustomerGetGoodsOrderNumber, Identi = d.AllInID, 下单人员ID = q.OrderUsers_Id, q.手机号, q.邮箱 FROM   [web_quote] AS Q left JOIN [web_order] AS d ON  Q.WQ_ID = d.WQ_ID WHERE   d.HasInOrder = '1' union all select 单据 = 'SR销退', 单据ID = d.ReturnRecordID, 单据编号 = CustomerReceiveNumber, Identi = d.ReturnRecordID, 下单人员ID = q.OrderUsers_Id, q.手机号, q.邮箱 from dbo.Web_SR as d , dbo.Web_Order as f, dbo.Web_Quote as q where q.WQ_ID = f.WQ_ID and f.WO_ID = d.WO_ID union all select 单据 = '订货', 单据ID = Primary_id, 单据编号 = CustomNumber, Identi = Primary_id, 下单人员ID = q.OrderUsers_Id, 手机号= q.手机号, 邮箱 = q.邮箱 from dbo.Web_Quote as q where q.CusOrderSend = 1) as Cus";
                // Every clause starts with " and " so it can follow the fixed "WHERE 1 = 1" in
                // both queries. The ordering-user filter is always present.
                whereSql += @" and Cus.下单人员ID = @OrderUsers_Id";

                // A bill key filter is added only for these two types. 入库 is not in the array
                // below, so it matches Cus.单据ID against @BillID. 出货 is in the array, so it matches
                // Cus.单据编号 against @BillNum. Any other type adds no key filter.
                if ((data.BillType == "出货" || data.BillType == "入库"))
                {
                    whereSql += @" and ";
                    string[] djQuavadex = { "订货", "出货" };
                    if (djQuavadex.Contains(data.BillType) == false)
                    {
                        whereSql += @" (Cus.单据ID = @BillID)";
                    }
                    else
                    {
                        whereSql += @" (Cus.单据编号 = @BillNum)";
                    }
                }
                // A null, empty or whitespace BillType skips the type filter, so signs of every
                // type for the user are counted and listed.
                if (!string.IsNullOrWhiteSpace(data.BillType))
                {
                    whereSql += " and (single_sign.BillType = @BillType)";
                }
                string where = whereSql;
                // The count query gets no paging values. All four values are passed even when the
                // SQL does not reference them.
                parameters = new
                {
                    OrderUsers_Id = data.OrderUsers_Id
                    ,
                    BillID = data.ID
                    ,
                    BillNum = data.Num
                    ,
                    BillType = data.BillType
                };
                // PageCount and PageSize carry the first and last row numbers of the page. For
                // example, CurrentPageIndex 3 and PageSize 20 give 41 and 60.
                parametersL = new
                {
                    OrderUsers_Id = data.OrderUsers_Id
                    ,
                    BillID = data.ID
                    ,
                    BillNum = data.Num
                    ,
                    BillType = data.BillType,
                    PageCount = ((data.CurrentPageIndex - 1) * data.PageSize) + 1,
                    PageSize = ((data.CurrentPageIndex - 1) * data.PageSize) + data.PageSize
                };
                string sqlTotal = @"SELECT  count(1) FROM   dbo.single_sign AS single_sign , "+ TDataName + @"  WHERE   1 = 1  "+ where + @"";
                    // The total is taken with the same FROM and WHERE text as the list, so it
                    // counts all matching rows, not just the returned page.
                    total = DapperExtensions.ExecuteSingle<int>(DB, sqlTotal, parameters, null, null, CommandType.Text);

                // row_number numbers the filtered rows by Create_Time descending, and the outer
                // query slices them by that number.
                string sqlList = $@" SELECT * from (SELECT row_number() over(order by single_sign.Create_Time desc) as rownum, * FROM   dbo.single_sign AS single_sign , " + TDataName + @" WHERE   1 = 1  " + where + @" ";
                // CurrentPageIndex -1 turns paging off and returns every numbered row. Any other
                // value applies the inclusive range from parametersL.
                if (data.CurrentPageIndex != -1) sqlList += $@" ) sec where rownum>=@PageCount and rownum<=@PageSize; ";
                else sqlList += @" ) sec; ";

                // Returns the page as a DataTable. The total reaches the caller through the ref
                // parameter set above.
                return DapperExtensions.ExecuteReturnDataTable(DB, sqlList, parametersL, null, null, CommandType.Text);
            }
            finally
            {
                if (DB != null) DB.Dispose();
            }
        }
        #endregion

        #region 获取下单人员排期签收的图片记录
        /// <summary>
        /// 获取下单人员排期签收的图片记录
        /// </summary>
        public override DataTable GetCusSignImageData(GetCusSignImageDataModel data, ref int total, string DBName)
        {
            // Same lifetime rule as the sign query: the context is disposed in finally on success
            // or failure.
            DbContext DB = DbContext.Create(DbContext.ConnName, DBName);
            try
            {
                string whereSql = "";
                object parameters;//拼接参数  
                object parametersL;//拼接参数  
                // Same four-source union as in GetCusSignData, so both lookups see the same bills
                // for a user.
                string TDataName = " (select 单据 = 'SO出货', 单据ID = d.SOID, 单据编号 = CustomerReceiveNumber, Identi = d.SOID, 下单人员ID = q.OrderUsers_Id, q.手机号, q.邮箱 from dbo.web_quote as q,dbo.web_order as d where d.HaveReceivedSOOrder = 1 and q.WQ_Id = d.WQ_Id union all SELECT  单据 = '入库',单据ID = d.InOrder单身RecordID,单据编号 = CustomerGetGoodsOrderNumber, Identi = d.AllInID, 下单人员ID = q.OrderUsers_Id, q.手机号, q.邮箱 FROM   [web_quote] AS Q left JOIN [web_order] AS d ON  Q.WQ_ID = d.WQ_ID WHERE   d.HasInOrder = '1' union all select 单据 = 'SR销退', 单据ID = d.ReturnRecordID, 单据编号 = CustomerReceiveNumber, Identi = d.ReturnRecordID, 下单人员ID = q.OrderUsers_Id, q.手机号, q.邮箱 from dbo.Web_SR as d , dbo.Web_Order as f, dbo.Web_Quote as q where q.WQ_ID = f.WQ_ID and f.WO_ID = d.WO_ID union all select 单据 = '订货', 单据ID = Primary_id, 单据编号 = CustomNumber, Identi = Primary_id, 下单人员ID = q.OrderUsers_Id, 手机号= q.手机号, 邮箱 = q.邮箱 from dbo.Web_Quote as q where q.CusOrderSend = 1) as Cus";
                whereSql += @" and Cus.下单人员ID = @OrderUsers_Id";

                // Key filtering mirrors GetCusSignData. 入库 matches by ID, 出货 matches by number,
                // and other types get no key filter.
                if ((data.BillType == "出货" || data.BillType == "入库"))
                {
                    whereSql += @" and ";
                    string[] djQuavadex = { "订货", "出货" };
                    if (djQuavadex.Contains(data.BillType) == false)
                    {
                        whereSql += @" (Cus.单据ID = @BillID)";
                    }
                    else
                    {
                        whereSql += @" (Cus.单据编号 = @BillNum)";
                    }
                }
                if (!string.IsNullOrWhiteSpace(data.BillType))
                {
                    // The type filter here targets single_sign_img rather than single_sign. This,
                    // and the table queried, are the only differences from the sign query.
                    whereSql += " and (single_sign_img.BillType = @BillType)";
                }
                string where = whereSql;
                parameters = new
                {
                    OrderUsers_Id = data.OrderUsers_Id
                    ,
                    BillID = data.ID
                    ,
                    BillNum = data.Num
                    ,
                    BillType = data.BillType
                };
                parametersL = new
                {
                    OrderUsers_Id = data.OrderUsers_Id
                    ,
                    BillID = data.ID
                    ,
                    BillNum = data.Num
                    ,
                    BillType = data.BillType,
                    PageCount = ((data.CurrentPageIndex - 1) * data.PageSize) + 1,
                    PageSize = ((data.CurrentPageIndex - 1) * data.PageSize) + data.PageSize
                };
                string sqlTotal = @"SELECT  count(1) FROM   dbo.single_sign_img  AS single_sign_img , " + TDataName + @"  WHERE   1 = 1  " + where + @"";
                total = DapperExtensions.ExecuteSingle<int>(DB, sqlTotal, parameters, null, null, CommandType.Text);

                string sqlList = $@" SELECT * from (SELECT row_number() over(order by single_sign_img.Create_Time desc) as rownum, * FROM   dbo.single_sign_img  AS single_sign_img , " + TDataName + @" WHERE   1 = 1  " + where + @" ";
                // The paging rule is the same as above. -1 returns all rows, otherwise rows
                // PageCount through PageSize are returned.
                if (data.CurrentPageIndex != -1) sqlList += $@" ) sec where rownum>=@PageCount and rownum<=@PageSize; ";
                else sqlList += @" ) sec; ";

                return DapperExtensions.ExecuteReturnDataTable(DB, sqlList, parametersL, null, null, CommandType.Text);
            }
            finally
            {
                if (DB != null) DB.Dispose();
            }
        }
        #endregion

        #region  刷新运单体积重
        /// <summary>
        /// Returns nothing. The batch runs against the named database, and failures surface as
        /// exceptions after the context is disposed.
        /// </summary>
        public override void RefreshVolumeWeight(string CarLoadBillID, string DBName)
        {
            DbContext DB = DbContext.Create(DbContext.ConnName, DBName);
            try
            {
                // The eleven slots alternate fixed resource text with CarLoadBillID, so the ID is
                // spliced into the SQL text five times rather than passed as a parameter.
                string[] sqlParts = new string[11];
                sqlParts[0] = StringResources.GetString(1797108);
                sqlParts[1] = CarLoadBillID;
                sqlParts[2] = StringResources.GetString(1797868);
                sqlParts[3] = CarLoadBillID;
                sqlParts[4] = StringResources.GetString(1799210);
                sqlParts[5] = CarLoadBillID;
                sqlParts[6] = StringResources.GetString(1800010);
                sqlParts[7] = CarLoadBillID;
                sqlParts[8] = StringResources.GetString(1800990);
                sqlParts[9] = CarLoadBillID;
                sqlParts[10] = StringResources.GetString(1801296);
                // Formatting with an empty argument array collapses doubled braces to single ones.
                // It throws FormatException if the joined text, including the spliced ID, contains
                // a placeholder such as {0} or an unmatched brace.
                string sql = string.Format(string.Concat(sqlParts), new object[0]);
                // The batch is executed with no parameters, and no result or affected-row count is
                // read.
                DapperExtensions.Execute(DB, sql, null, null, null, null);
            }
            finally
            {
                // The context is disposed even if building or running the batch throws.
                if (DB != null) DB.Dispose();
            }
        }
        #endregion


        #region  应收单类型下拉列表数据
        #endregion

        #region  现金类型下拉列表数据
        #endregion
    }
    
}
