using Model;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery
    {
        /// <summary>The base-data ID lookups (GraspBaseData).</summary>
        private static GraspBaseData Instance() { return GraspBaseData.Instance(); }

        /// <summary>The server link of the customer (customers table) queries.</summary>
        private readonly BtypeDbLink dBLink = new BtypeDbLink();

        private DbContext GetDbContext(BtypeDbLink link, string DBName) { return new DbContext(link.Server, DBName); }

        // The steps of the customer batch savers (BatchSave) after a customer row is written. The
        // customers are the account set's btype rows (typeid, usercode, parid, sonnum, areatypeid,
        // etypeid); the areas are its areatype rows.

        private static string SqlName(string name) { return "[" + (name ?? "").Replace("]", "]]") + "]"; }

        /// <summary>
        /// A code that no row of the table holds in the field yet: the code itself when it is free,
        /// else the code followed by the lowest number that frees it (exists tells which).
        /// </summary>
        internal string CheckUserCode(string DBName, string table, string field, string code, string kind, ref bool exists)
        {
            string sql = "SELECT COUNT(1) FROM " + SqlName(table) + " WHERE " + SqlName(field) + " = @code";
            using (DbContext db = WebDb.Context(DBName))
            {
                exists = db.ExecuteSingle<int>(0, sql, new { code }) > 0;
                string result = code;
                for (int n = 1; exists && db.ExecuteSingle<int>(0, sql, new { code = result }) > 0; n++) result = code + n;
                return result;
            }
        }

        internal string GetSerialNumber(string DBName, string table, string field, string code, string kind, ref bool exists) { return CheckUserCode(DBName, table, field, code, kind, ref exists); }

        /// <summary>Puts the customer in the area of that full name (nothing for an unknown or empty area).</summary>
        internal void SaveBtypeArea(string DBName, string typeId, string areaFullName)
        {
            if (string.IsNullOrEmpty(areaFullName)) return;
            using (DbContext db = WebDb.Context(DBName))
            {
                db.Execute("UPDATE b SET areatypeid = a.typeid FROM btype b INNER JOIN areatype a ON a.FullName = @areaFullName WHERE b.typeid = @typeId", new { typeId, areaFullName });
            }
        }

        /// <summary>Recounts the children of the customer's parent class (its sonnum).</summary>
        internal void UpdateParentFlag(string DBName, string typeId, string parentClass)
        {
            using (DbContext db = WebDb.Context(DBName))
            {
                db.Execute("UPDATE p SET sonnum = (SELECT COUNT(1) FROM btype c WHERE c.parid = p.typeid) FROM btype p WHERE p.typeid = (SELECT parid FROM btype WHERE typeid = @typeId)", new { typeId });
            }
        }

        /// <summary>Gives the customer its salesman (nothing when none is given).</summary>
        internal void SaveBtypeEtype(string DBName, string kind, string etypeId, string areaFullName, string typeId)
        {
            if (string.IsNullOrEmpty(etypeId)) return;
            using (DbContext db = WebDb.Context(DBName))
            {
                db.Execute("UPDATE btype SET etypeid = @etypeId WHERE typeid = @typeId", new { etypeId, typeId });
            }
        }

        /// <summary>Gives the customer its tag (nothing when none is given).</summary>
        internal void SaveBtypeTag(string DBName, string kind, string tagName, string parentClass, string typeId)
        {
            if (string.IsNullOrEmpty(tagName)) return;
            using (DbContext db = WebDb.Context(DBName))
            {
                db.Execute("UPDATE btype SET Tags = @tagName WHERE typeid = @typeId", new { tagName, typeId });
            }
        }

        /// <summary>Flags the saved customer's records for the phones to take again (BtypeTagUpdater.UpdateBtypeUpdateTag).</summary>
        internal void SaveBtypeTag(JsonClass.SubmitAddOrEditBtype btype) { BtypeTagUpdater.UpdateBtypeUpdateTag(btype.DBName, btype.TypeId); }

        internal void SubmitBtype(JsonClass.SubmitAddOrEditBtype btype) { SaveBtypeTag(btype); }
        /// <summary>"1" when the account set has users of the ordering platform, else "0".</summary>
        private string GetZenmefenIsEnabled(string BillType, string DBName)
        {
            using (DbContext db = WebDb.Context(DBName)) { return db.ExecuteSingle<int>(0, "SELECT COUNT(1) FROM Belrator_ZENMEFEN_User") > 0 ? "1" : "0"; }
        }

        /// <summary>The table of the account-set database, named with its database.</summary>
        private string GetTableName(string DBName, string table) { return SqlName(DBName) + ".dbo." + SqlName(table); }

        /// <summary>
        /// The product-property filter of the Ptype queries as two (flag, condition) pairs; the account
        /// set keeps no such filter, so both pairs are empty and every product is taken.
        /// </summary>
        private string[] GetPTypePropertyByDBName(string DBName) { return new[] { "", "", "", "" }; }
    }
}
