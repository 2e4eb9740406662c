/*
 * Paged lookups of customer types, call-planning assignments and order-planning bills, plus a
 * count of open baseline rows for one customer type. Each paged method builds an optional filter
 * fragment and puts it into two SQL texts, one that counts and one that returns a page. Both texts
 * get the same anonymous parameter object, so user text reaches the database only as Dapper
 * parameters. The count goes out through the ref Total before the page query runs. Every call
 * opens its own DbContext from connectionName and DBName, and the using block disposes it.
 */
using Dapper;
using static Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : DBUtility.WEBEditionName.BaseWEBEditionName
	{
        /// <summary>
        /// Returns one page of the customer types linked to the company's open baseline lines, each
        /// with its region and its reference-type region ID. Total is set to the number of distinct
        /// type codes, not the number of lines.
        /// </summary>
        public override System.Data.DataTable GetCustomerLineBtypeData(CustomerLineBtype data, ref int Total, ref int ErrorCode, ref string Error, string DBName)
        {
            using (DbContext _db = new DataBaseService(connectionName).GetDB(DBName))
            {
                // With a blank Search, both strings stay empty, so the filter is left out and the
                // unused @Search parameter still binds as an empty string.
                string _search = string.Empty;
                string _searchValue = string.Empty;
                if (!string.IsNullOrWhiteSpace(data.Search))
                {
                    // The wildcards are added here in C#, so the same parameter serves all three
                    // LIKE comparisons.
                    _searchValue = "%" + data.Search + "%";
                    _search = @" and (btype.BtypeCode like @Search or btype.BtypeName like @Search or reg.Region like @Search) ";
                }

                // These are row bounds, not an offset and a size: PageIndex 3 with PageSize 20
                // gives OffSet 41 and PageSize 60, which selects rows 41 to 60 inclusive.
                var _parameters = new
                {
                    Search = _searchValue,
                    BaseLineID = data.BaseLineID,
                    OffSet = (data.PageIndex-1) * data.PageSize + 1,
                    PageSize = data.PageSize * data.PageIndex,
                };

                // The cur column numbers the rows within each BtypeCode by Sequence, and cur = 1
                // keeps one of them, so each code is counted once however many lines or reference
                // rows it joins.
                string _sqlCount = $@"with tab as (
	                              select ROW_NUMBER() OVER(order by btype.BtypeCode) RowNumber,
	                              btype.BtypeID,
	                              btype.BtypeCode,
	                              btype.BtypeName,
	                              btlre.ReftypeID as RegionID,
	                              reg.region as RegionName,
	                              row_number() over ( partition by btype.BtypeCode order by Sequence ) cur
	                              from 
	                              BaseLine line 
	                              left join Btype btype on (line.Lineid in (1,2,3,34, 37) and btype.btypelineid >= 1 and btype.btypelineid <= 10) and btype.btypeid = line.invoiceid
	                              left join base_Region reg  on  reg.regioncode = btype.regionCode
	                              left join Btype_RefType btlre  on btlre.btypeid = btype.btypeid and btlre.reftypecode = '100426' and btlre.RelationType = 1
	                              where line.BaselineType = 1  and line.Billclosingtag <> 1 and line.Lineid <> 1075 {_search} and line.CompanyID = @BaseLineID
	                              )
                              select count(1)  from tab where cur = 1
                              ";

                // DENSE_RANK gives every row of one BtypeCode the same consecutive rank, so the
                // RowNumber bounds page over distinct codes, and cur = 1 then keeps one row per
                // code.
                string _sql = $@" 
                                  with tab as (
                                  select DENSE_RANK() OVER(order by btype.BtypeCode) RowNumber,
                                  line.Lineid,
                                  btype.BtypeID,
                                  btype.BtypeCode,
                                  btype.BtypeName,
                                  btlre.ReftypeID as RegionID,
                                  reg.region as RegionName,
                                  row_number() over ( partition by btype.BtypeCode order by Sequence ) cur,
                                  btype.BtypeAddressSummary
                                  from 
                                  BaseLine line 
                                  left join Btype btype on (line.Lineid in (1,2,3,34, 37) and btype.btypelineid >= 1 and btype.btypelineid <= 10) and btype.btypeid = line.invoiceid
                                  left join base_Region reg  on  reg.regioncode = btype.regionCode
                                  left join Btype_RefType btlre  on btlre.btypeid = btype.btypeid and btlre.reftypecode = '100426' and btlre.RelationType = 1
                                  where line.BaselineType = 1  and line.Billclosingtag <> 1 and line.Lineid <> 1075
                                  {_search} and line.CompanyID = @BaseLineID
                                  )
                                  select * from  tab where tab.RowNumber >= @OffSet and tab.RowNumber <= @PageSize and cur = 1";

                // Total is assigned before the page query, so it is already set even if the table
                // query throws.
                Total = _db.ExecuteSingle<int>(_sqlCount, _parameters);

                return _db.ExecuteTable(_sql, _parameters);
            }
        }

        public override System.Data.DataTable GetBtypeDataForCallPlanning(GetBtypeDataForCallPlanningModel data, ref int Total, string DBName)
        {
            var _parameters = new
            {
                Search = data.Search,
                OffSet = (data.PageIndex - 1) * data.PageSize + 1,
                PageSize = data.PageSize * data.PageIndex,
            };

            var _search = string.Empty;

            if (!string.IsNullOrWhiteSpace(data.Search))
            {
                // The wildcards are joined in SQL around the parameter, so Search itself is passed
                // unchanged.
                _search = @" and (btype.BtypeCode like '%' + @Search + '%' or btype.BtypeName like '%' + @Search + '%') ";
            }

            // RowNumber >= 1 holds for every row, so this counts every joined row. A type with
            // several Call_Planning rows adds one row for each of them.
            string _sqlCount = $@"with Tab as (select ROW_NUMBER() OVER(order by BtypeCode) RowNumber, 
                            btype.BtypeCode,btype.BtypeName,
                            btype.BtypeGroupTypeName,btype.BtypeLineName,ISNULL(plan.TerminalName,'') TerminalName,
                            CASE WHEN plan.CallPlanningID is not null then 2 ELSE 1 END as Gap
                            from Btype btype 
                            left join Call_Planning plan on plan.BtypeCode = btype.BtypeCode 
                            WHERE btype.btypelineid in (1,2,3,34,37) and btype.btypelineid >= 1 and btype.btypelineid <= 10 and btype.status = 1   {_search}
                            ) 
                            select count(1)  from Tab where RowNumber >= 1";

            string _sql = $@"with Tab as (select ROW_NUMBER() OVER(order by BtypeCode) RowNumber, 
                            btype.BtypeCode,btype.BtypeName,
                            btype.BtypeGroupTypeName,btype.BtypeLineName,ISNULL(plan.TerminalName,'') TerminalName,
                            CASE WHEN plan.CallPlanningID is not null then 2 ELSE 1 END as Gap
                            from Btype btype 
                            left join Call_Planning plan on plan.BtypeCode = btype.BtypeCode 
                            WHERE btype.btypelineid in (1,2,3,34,37) and btype.btypelineid >= 1 and btype.btypelineid <= 10 and btype.status = 1   {_search}
                            )
                            select * from  Tab where RowNumber >= @OffSet and RowNumber <= @PageSize";

            // The connection is opened only after both SQL texts have been built, and the count
            // runs before the page query.
            using (DbContext _db = new DataBaseService(connectionName).GetDB(DBName))
            {
                Total = _db.ExecuteSingle<int>(_sqlCount, _parameters);
                return _db.ExecuteTable(_sql, _parameters);
            }
        }

        /// <summary>
        /// Returns one page of bills with BillTypeNumber 1 or 3, joined to their order planning.
        /// The effective visit date and employee come from the plan when it has them and from the
        /// bill otherwise.
        /// </summary>
        public override System.Data.DataTable GetCallPlanningByBillID(GetCallPlanningByBillIDModel data, ref int Total, string DBName)
        {
            var _parameters = new
            {
                IsGap = data.IsGap,
                OffSet = (data.PageIndex - 1) * data.PageSize + 1,
                PageSize = data.PageSize * data.PageIndex,
            };
            using (DbContext _db = new DataBaseService(connectionName).GetDB(DBName))
            {
                string _search = string.Empty;
                // With PageIndex 0, no IsGap filter is added and Total is left as the caller
                // passed it. The bounds also become 1 - PageSize and 0, and because ROW_NUMBER
                // starts at 1 the page query then returns no rows.
                if (data.PageIndex != 0)
                {
                    _search = " and CASE WHEN ISNULL(plan.StoreVisitDate,bill.BillDate) = bill.BillDate AND ISNULL(plan.OrderingEmployeeInChargeCode,bill.EmployeeInChargeCode) = bill.EmployeeInChargeCode THEN 2 ELSE 1 END = @IsGap";
                    // This count joins Call_OrderPlanning and applies the same Gap filter as the
                    // page query, so Total counts the bills of types 1 and 3 matching IsGap.
                    string _sqlCount = $@"with Tab as (select ROW_NUMBER() OVER(order by BillID) RowNumber, 
                                 plan.CallPlanningID,plan.RouteName,plan.BtypeCode,plan.BtypeName,plan.TerminalCode,plan.TerminalName,
                                CASE WHEN plan.CallPlanningID is not null then 2 ELSE 1 END as Gap from BaseBill bill 
                                left join Call_OrderPlanning plan on plan.BillID = bill.BillID 
                                WHERE bill.BillTypeNumber in (1,3)   {_search}
                                ) select count(1)  from Tab";

                    Total = _db.ExecuteSingle<int>(_sqlCount, _parameters);
                }
                // Rows are ordered by the effective visit date. Gap is 2 when the effective date
                // and employee both equal the bill's own values, which includes bills with no plan
                // row, because ISNULL then falls back to the bill's values.
                string _sql = $@"with Tab as (select ROW_NUMBER() OVER(order by ISNULL(plan.StoreVisitDate,bill.BillDate)) RowNumber, 
                                 plan.CallPlanningID,plan.RouteName,plan.BtypeCode,plan.BtypeName,plan.TerminalCode,plan.TerminalName,
                                 CASE WHEN ISNULL(plan.StoreVisitDate,bill.BillDate) = bill.BillDate AND ISNULL(plan.OrderingEmployeeInChargeCode,bill.EmployeeInChargeCode) = bill.EmployeeInChargeCode THEN 2 ELSE 1 END as Gap,
                                 bill.BillCode,bill.BillDate,bill.InvoiceName as BtypeName,bill.BillNumberTotal,bill.OrderingEmployeeInChargeCode,ISNULL(plan.OrderingEmployeeInChargeCode,bill.EmployeeInChargeCode) as EmployeeInChargeCode,ISNULL(plan.OrderingEmployeeInChargeName,bill.EmployeeInChargeName) as EmployeeInChargeName from BaseBill bill 
                                 left join Call_OrderPlanning plan on plan.BillID = bill.BillID 
                                 WHERE bill.BillTypeNumber in (1,3)   {_search}
                                 ) 
                                 select * from  Tab where RowNumber >= @OffSet and RowNumber <= @PageSize";

                return _db.ExecuteTable(_sql, _parameters);
            }
        }
        /// <summary>
        /// Counts the open baseline lines whose type code and name both match exactly, using the
        /// same baseline filters as GetCustomerLineBtypeData.
        /// </summary>
        public override int GetNumByUserCode(string BtypeCode, string BtypeName, string DBName)
        {
            using (DbContext _db = new DataBaseService(connectionName).GetDB(DBName))
            {
                var _parameters = new
                {
                    BtypeCode = BtypeCode,
                    BtypeName = BtypeName,
                };
                string _sql = @"select count(1) from BaseLine where BaselineType = 1  and Billclosingtag <> 1 and Lineid <> 1075 and BtypeCode = @BtypeCode and BtypeName = @BtypeName ";

                return _db.ExecuteSingle<int>(_sql, _parameters);
            }
        }

    }
}
