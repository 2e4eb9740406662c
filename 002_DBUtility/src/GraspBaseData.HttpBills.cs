using System;
using System.Data;
using DBUtility.WEBEditionName;

namespace DBUtility
{
    // The distributors' in/out bills of the shop pages: T_HttpBill (BillID, BillName, BTypeID, StaDate,
    // EndDate, CreateUser, CreateUserID, CreateTime) and their goods T_HttpBillPtype (BillID, PTypeID,
    // PTypeName, PTypeUnit, Price, Qty, Comment), in the account set named by the request's bsid.
    public partial class GraspBaseData
    {
        /// <summary>Deletes the bill and its goods.</summary>
        public bool DelHttpBill(string bsid, string billNid, string userName)
        {
            using (DbContext db = WebDb.Context(bsid))
                return db.Execute("delete from T_HttpBillPtype where BillID=@billNid; delete from T_HttpBill where BillID=@billNid", new { billNid = billNid ?? "" }) > 0;
        }

        /// <summary>Copies the bill and its goods as a new bill of the distributor.</summary>
        public bool CopyHttpBill(string bsid, string btypeid, string billNid, string userName, string userID)
        {
            using (DbContext db = WebDb.Context(bsid))
                return db.Execute("declare @newId varchar(50) = replace(convert(varchar(36), newid()), '-', ''); "
                    + "insert into T_HttpBill (BillID, BillName, BTypeID, StaDate, EndDate, CreateUser, CreateUserID, CreateTime) "
                    + "select @newId, BillName, @btypeid, StaDate, EndDate, @userName, @userID, getdate() from T_HttpBill where BillID=@billNid; "
                    + "insert into T_HttpBillPtype (BillID, PTypeID, PTypeName, PTypeUnit, Price, Qty, Comment) "
                    + "select @newId, PTypeID, PTypeName, PTypeUnit, Price, Qty, Comment from T_HttpBillPtype where BillID=@billNid and exists(select 1 from T_HttpBill where BillID=@newId)",
                    new { btypeid = btypeid ?? "", billNid = billNid ?? "", userName = userName ?? "", userID = userID ?? "" }) > 0;
        }

        /// <summary>The bill's goods that another bill of the distributor already holds.</summary>
        public DataTable CopyHttpBillExistSame(string bsid, string billID, string btypeID, string userID)
        {
            using (DbContext db = WebDb.Context(bsid))
                return db.ExecuteDataTable("select d.* from T_HttpBillPtype d where d.BillID=@billID and exists(select 1 from T_HttpBillPtype o join T_HttpBill b on b.BillID=o.BillID "
                    + "where b.BTypeID=@btypeID and o.BillID<>@billID and o.PTypeID=d.PTypeID)", new { billID = billID ?? "", btypeID = btypeID ?? "" });
        }

        /// <summary>One page of the distributor's bills (all when empty) in the date range whose name holds the text.</summary>
        public DataTable GetHttpBillindex(string bsid, string btypeid, string date, string endate, string name, int pagesize, int page, out int total, string userID)
        {
            const string where = " from T_HttpBill where (@btypeid='' or BTypeID=@btypeid) and (@date='' or EndDate>=@date) and (@endate='' or StaDate<=@endate) and (@name='' or BillName like '%'+@name+'%')";
            var param = new { btypeid = btypeid ?? "", date = date ?? "", endate = endate ?? "", name = name ?? "", first = (page - 1) * pagesize + 1, last = page * pagesize };
            using (DbContext db = WebDb.Context(bsid))
            {
                total = db.ExecuteSingle(0, "select count(1)" + where, param);
                return db.ExecuteDataTable("select * from (select *, row_number() over (order by CreateTime desc) as RowNo" + where + ") t where RowNo between @first and @last", param);
            }
        }

        /// <summary>Sets the price and quantity of all the bill's goods.</summary>
        public bool SetPriceQty(string bsid, string price, string qty, string billNid, string userName, string userID)
        {
            using (DbContext db = WebDb.Context(bsid))
                return db.Execute("update T_HttpBillPtype set Price=@price, Qty=@qty where BillID=@billNid",
                    new { price = Convert.ToDecimal(price), qty = Convert.ToDecimal(qty), billNid = billNid ?? "" }) > 0;
        }

        /// <summary>Sets the price, quantity or comment (field Price, Qty or Comment) of the goods row.</summary>
        public bool SetPriceOrQtyOrComment(string bsid, string value, string field, string typeid, string userName, string userID)
        {
            string column = Array.Find(new[] { "Price", "Qty", "Comment" }, c => c.Equals(field, StringComparison.OrdinalIgnoreCase));
            if (column == null) return false;
            object v = column == "Comment" ? (object)(value ?? "") : Convert.ToDecimal(value);
            using (DbContext db = WebDb.Context(bsid))
                return db.Execute("update T_HttpBillPtype set " + column + "=@v where PTypeID=@typeid", new { v, typeid = typeid ?? "" }) > 0;
        }

        /// <summary>Saves the goods' brand and category names.</summary>
        public bool SavePtypePTypeUnits(string bsid, string ptypeNID, string ptype, string userID)
        {
            using (DbContext db = WebDb.Context(bsid))
                return db.Execute("update T_HttpBillPtype set PTypeName=@ptype where PTypeID=@ptypeNID", new { ptype = ptype ?? "", ptypeNID = ptypeNID ?? "" }) > 0;
        }
    }
}

namespace DBUtility
{
    public partial class GraspBaseData
    {
        /// <summary>The ID (typeId) of the base-data row of the category whose code (UserCode) is given; empty when none.</summary>
        public string Get(string DbName, string userId, GraspBaseDataEnum TableType, object code)
        {
            using (DbContext db = WebDb.Context(DbName))
                return db.ExecuteSingle("", "select top 1 typeId from " + GetTableName(DbName, TableType) + " where UserCode=@code", new { code = Convert.ToString(code) ?? "" });
        }
    }
}
