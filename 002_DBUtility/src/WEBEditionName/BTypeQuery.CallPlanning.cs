/*
 * Reads customer and water-meter rows from the database named by DBName, as one numbered page per
 * call plus a total count for the pager. Each paged method builds an anonymous parameter object
 * whose iPageIndex and iPageSize bound a ROW_NUMBER window. It then runs a count query that fills
 * the ref Total and a select that returns the page as a DataTable. Every method opens its own
 * DbContext and disposes it in a finally block, so the context is released even when a query
 * throws.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using Microsoft.CSharp.RuntimeBinder;
using Model;
using static Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// The WHERE text comes from dBLink.GetCommonWhereBtypeCodeSql plus a type filter, and the
        /// same text feeds both the count and the page query, so Total describes the set being
        /// paged.
        /// </summary>
        public override DataTable GetCustomerLineBtypeData(CustomerLineBtype data, ref int Total, ref int ErrorCode, ref string Error, string DBName)
        {
            DbContext dbContext = GetDbContext(dBLink, DBName);
            try
            {
                string text = dBLink.GetCommonWhereBtypeCodeSql(0, data.BtypeCode);
                text += " and b.typeid = @TypeId";
                // The window bounds are 1-based and inclusive: PageIndex 3 with PageSize 20 gives
                // rows 41 to 60.
                object param = new
                {
                    TypeId = data.TypeId,
                    iPageIndex = (int?)((data.PageIndex - 1) * data.PageSize) + 1,
                    iPageSize = (int?)(data.PageIndex * data.PageSize)
                };
                string str = "";
                // When IsOrder is true an ordertime column is added, and a null OrderTime is
                // replaced by the server's current time.
                if ((byte)(data.IsOrder ? 1 : 0) == 1)
                {
                    str += ",isnull(OrderTime,getdate()) as ordertime";
                }
                // Rows are numbered newest nid first inside the subquery, and the outer filter
                // keeps only the requested window; the nolock hint reads without taking shared
                // locks.
                string text2 = "select * from ( SELECT ROW_NUMBER() OVER ( ORDER BY nid DESC) as rowid,b.*" + str + " from customers  b with(nolock,index=indexBtypeBrandID)  where " + text + ") det where det.rowid between @iPageIndex and @iPageSize;";
                string text3 = "SELECT count(1) FROM customers  b  where " + text + ";";
                // The count runs before the page query on the same context and sets Total before
                // any rows are returned.
                Total = dbContext.ExecuteSingle<int>(0, text3, param, null, null, CommandType.Text);
                return dbContext.ExecuteDataTable(text2, param, null, null, CommandType.Text);
            }
            finally
            {
                if (dbContext != null)
                {
                    ((IDisposable)dbContext).Dispose();
                }
            }
        }

        /// <summary>
        /// Same paging scheme as GetCustomerLineBtypeData, but the filter is a single ReadingBookID
        /// match against WaterBillName, so no dBLink-built WHERE text is involved.
        /// </summary>
        public override DataTable GetBtypeDataForCallPlanning(GetBtypeDataForCallPlanningModel data, ref int Total, string DBName)
        {
            object param = new
            {
                WaterBillName = data.WaterBillName,
                iPageIndex = (int?)((data.PageIndex - 1) * data.PageSize) + 1,
                iPageSize = (int?)(data.PageIndex * data.PageSize)
            };
            string str = "";
            if ((byte)(data.IsOrder ? 1 : 0) == 1)
            {
                str += ",isnull(OrderTime,getdate()) as ordertime";
            }
            string text = "select * from ( SELECT ROW_NUMBER() OVER ( ORDER BY nid DESC) as rowid,b.*" + str + " from customers  b with(nolock,index=indexBtypeBrandID)  where ReadingBookID = @WaterBillName) det where det.rowid between @iPageIndex and @iPageSize;";
            string text2 = "SELECT count(1) FROM customers  b  where ReadingBookID = @WaterBillName";
            DbContext dbContext = GetDbContext(dBLink, DBName);
            try
            {
                Total = dbContext.ExecuteSingle<int>(0, text2, param, null, null, CommandType.Text);
                return dbContext.ExecuteDataTable(text, param, null, null, CommandType.Text);
            }
            finally
            {
                if (dbContext != null)
                {
                    ((IDisposable)dbContext).Dispose();
                }
            }
        }

        /// <summary>
        /// Pages meter rows of one reading bill that have water type 1, 4 or 5, keeping only rows
        /// whose customer has WaterMarkType above zero or whose matched meter model has ISNB set.
        /// </summary>
        public override DataTable GetCallPlanningByBillID(GetCallPlanningByBillIDModel data, ref int Total, string DBName)
        {
            object param = new
            {
                ReadingBillID = data.ReadingBillID,
                WaterBookFlag = data.IsGap,
                iPageIndex = (int?)((data.PageIndex - 1) * data.PageSize) + 1,
                iPageSize = (int?)(data.PageIndex * data.PageSize)
            };
            DbContext dbContext = GetDbContext(dBLink, DBName);
            try
            {
                string str = "";
                // With PageIndex 0 both the WaterBookFlag filter and the count are skipped, so
                // Total keeps the value the caller passed in.
                if (data.PageIndex != 0)
                {
                    str += " and Watermeters.WaterBookFlag = @WaterBookFlag";
                    string sql = "select Count(0) from  Watermeters left join customers on Watermeters.CustomerCode = customers.BTypeCode left join CustomerMeters on CustomerMeters.BaseCode = customers.BaseCode and WaterMeters.WaterCaliber = CustomerMeters.ModelCode  where  Watermeters.ReadingBillID = @ReadingBillID and (Watermeters.WaterType = 1 or Watermeters.WaterType = 4 or Watermeters.WaterType = 5)  and (customers.WaterMarkType > 0 or CustomerMeters.ISNB = 1)" + str;
                    Total = dbContext.ExecuteSingle<int>(0, sql, param, null, null, CommandType.Text);
                }
                // The page is ordered by PreOrder ascending, and each row adds the customer's
                // meter fields, with a null HasPrePayment reported as 0.
                string sql2 = "select * from ( SELECT  ROW_NUMBER() OVER ( ORDER BY PreOrder asc) as rowid ,Watermeters.* ,customers.WaterMarkType,customers.MeterCategory,customers.SJMeterType,isnull(customers.HasPrePayment,0) as HasPrePayment  from  Watermeters left join customers on Watermeters.CustomerCode = customers.BTypeCode left join CustomerMeters on CustomerMeters.BaseCode = customers.BaseCode and WaterMeters.WaterCaliber = CustomerMeters.ModelCode  where  Watermeters.ReadingBillID = @ReadingBillID and (Watermeters.WaterType = 1 or Watermeters.WaterType = 4 or Watermeters.WaterType = 5)  and (customers.WaterMarkType > 0 or CustomerMeters.ISNB = 1)" + str + ") det where det.rowid between @iPageIndex and @iPageSize;";
                return dbContext.ExecuteDataTable(sql2, param, null, null, CommandType.Text);
            }
            finally
            {
                if (dbContext != null)
                {
                    ((IDisposable)dbContext).Dispose();
                }
            }
        }

        /// <summary>
        /// Returns how many customers match either the code or the name. An empty argument switches
        /// off its half of the test, so passing both empty yields 0, and passing both counts rows
        /// that match either one.
        /// </summary>
        public override int GetNumByUserCode(string BtypeCode, string BtypeName, string DBName)
        {
            DbContext dbContext = GetDbContext(dBLink, DBName);
            try
            {
                object param = new
                {
                    btypeCode = BtypeCode,
                    btypeName = BtypeName
                };
                string sql = "select count(0) from  Customers  where 1 = 1 and ((@btypeCode <> '' and BTypeCode = @btypeCode) or (@btypeName <> '' and CustomersName = @btypeName));";
                return dbContext.ExecuteSingle<int>(0, sql, param, null, null, CommandType.Text);
            }
            finally
            {
                if (dbContext != null)
                {
                    ((IDisposable)dbContext).Dispose();
                }
            }
        }
    }
}
