using System.Data;
using DBUtility;

namespace EVTAVIA
{
    /// <summary>The statements of the customer-terminal portal's pages (RalmevelZenmefenWebController).</summary>
    public static partial class Sql
    {
        public static partial class Web_Query
        {
            public static class RalmevelZenmefenWeb
            {
                /// <summary>Sets a member's three terminal rights for the customer (adds the row when it has none).</summary>
                public const string handlekhtright = @"if exists (select 1 from Belrator_ZENMEFEN_Right where MID=@mid and CustomerID=@customerId)
 update Belrator_ZENMEFEN_Right set RetailPhone=@retailPhone, OprtPhone=@oprtPhone, OprtOrder=@oprtOrder where MID=@mid and CustomerID=@customerId
else
 insert into Belrator_ZENMEFEN_Right (MID, CustomerID, RetailPhone, OprtPhone, OprtOrder) values (@mid, @customerId, @retailPhone, @oprtPhone, @oprtOrder)";

                /// <summary>The count of the customer's members whose name or mobile holds the key word, then their page with their rights.</summary>
                public const string getbelratorkhtrightlist = @"select count(1) from Belrator_ZENMEFEN_User u where u.CompanyCode=@customerId and (isnull(@keyWord,'')='' or u.Name like '%'+@keyWord+'%' or u.Mobile like '%'+@keyWord+'%');
select * from (select u.ZENMEFENUserID MID, u.Name, u.Mobile, isnull(r.RetailPhone,0) RetailPhone, isnull(r.OprtPhone,0) OprtPhone, isnull(r.OprtOrder,0) OprtOrder, row_number() over(order by u.Name) RowNo
 from Belrator_ZENMEFEN_User u left join Belrator_ZENMEFEN_Right r on r.MID=u.ZENMEFENUserID and r.CustomerID=@customerId
 where u.CompanyCode=@customerId and (isnull(@keyWord,'')='' or u.Name like '%'+@keyWord+'%' or u.Mobile like '%'+@keyWord+'%')) t
where RowNo > @offset and RowNo <= @offset + @limit";

                /// <summary>The terminal's system data of the team number.</summary>
                public const string getkhtdetailinfobyctcode = "select * from Belrator_ZENMEFEN_SysData where TeamNum=@TeamNum";

                /// <summary>The name the system data keeps under cyl.</summary>
                public const string getwltkhtsysdatacylname = "select top 1 TeamName from Belrator_ZENMEFEN_SysData where TeamNum='cyl'";

                /// <summary>The name the system data keeps under gys (the supplier).</summary>
                public const string getwltkhtsysdatagysname = "select top 1 TeamName from Belrator_ZENMEFEN_SysData where TeamNum='gys'";

                /// <summary>The number of the terminal's customers that joined yesterday.</summary>
                public const string getcrmcustomercurrentyesterdaynumbykhtcustomerid = "select count(1) from Belrator_ZENMEFEN_User where datediff(day, OpenTime, getdate())=1";

                /// <summary>The number of the terminal's customers that have goods to order.</summary>
                public const string getcrmcustomerndfgoodnumberbykhtcustomerid = "select count(distinct ZENMEFENUserID) from Belrator_ZENMEFEN_UserPtype";
            }
        }
    }

    /// <summary>The customer-terminal's stock work, for one customer (its token).</summary>
    public static class Scheduling
    {
        public static ZenmefenStockStandard GetToken(string customerId) { return new ZenmefenStockStandard(customerId); }
    }

    /// <summary>The stock standard of each goods (Belrator_ZENMEFEN_StockStandard) and its reports (Belrator_ZENMEFEN_StockSituation) of one customer.</summary>
    public class ZenmefenStockStandard
    {
        private readonly string customerId;
        public ZenmefenStockStandard(string customerId) { this.customerId = customerId ?? ""; }

        private const string Where = " where p.deleted=0 and p.sonnum=0 and (@search='' or p.FullName like '%'+@search+'%' or p.UserCode like '%'+@search+'%')";

        /// <summary>One page of the goods with the customer's standard; recordCount gets the number of goods.</summary>
        public DataTable GetZenmefenPtypeStockStandard(Model.Web_Query.GetZenmefenPtypeStockStandardModel data, ref int recordCount, string connectionString)
        {
            using (DbContext db = new DbContext(connectionString))
            {
                var p = new Dapper.DynamicParameters(new { search = data.SearchValue ?? "", customerId });
                recordCount = db.ExecuteSingle(0, "select count(1) from ptype p" + Where, p);
                p.Add("first", (data.Page - 1) * data.PageSize + 1);
                p.Add("last", data.Page * data.PageSize);
                return db.ExecuteDataTable("select * from (select p.TypeID PtypeID, p.UserCode, p.FullName, s.Type, s.Value, row_number() over(order by p.UserCode) RowNo from ptype p"
                    + " left join Belrator_ZENMEFEN_StockStandard s on s.PtypeID=p.TypeID and s.CustomerID=@customerId" + Where + ") t where RowNo between @first and @last", p);
            }
        }

        /// <summary>Reports the goods' stock as the customer's standard stands now.</summary>
        public bool SaveStockSituationData(string ptypeId, string connectionString)
        {
            using (DbContext db = new DbContext(connectionString))
            {
                return db.Execute("insert into Belrator_ZENMEFEN_StockSituation (CustomerID, PtypeID, Type, Value, ReportTime) select CustomerID, PtypeID, Type, Value, getdate()"
                    + " from Belrator_ZENMEFEN_StockStandard where CustomerID=@customerId and PtypeID=@ptypeId", new { customerId, ptypeId = ptypeId ?? "" }) > 0;
            }
        }

        /// <summary>Sets one value of the goods' (Rec) standard.</summary>
        public bool SaveStockSituationData(Model.Web_Query.SaveStockSituationDataPtypeModel data, string connectionString)
        {
            using (DbContext db = new DbContext(connectionString))
            {
                return db.Execute(@"if exists (select 1 from Belrator_ZENMEFEN_StockStandard where CustomerID=@customerId and PtypeID=@rec and Type=@type)
 update Belrator_ZENMEFEN_StockStandard set Value=@value where CustomerID=@customerId and PtypeID=@rec and Type=@type
else
 insert into Belrator_ZENMEFEN_StockStandard (CustomerID, PtypeID, Type, Value) values (@customerId, @rec, @type, @value)",
                    new { customerId, rec = data.Rec ?? "", type = data.Type ?? "", value = data.Value ?? "" }) > 0;
            }
        }
    }
}
