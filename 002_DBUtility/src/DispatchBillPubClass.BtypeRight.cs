using System.Collections.Generic;
using System.Data;

namespace DBUtility
{
    // The steps the web pages' customer savers and display-agreement queries call on the bill helper.
    public partial class DispatchBillPubClass
    {
        /// <summary>The table's rows as models (BasePhoneInterface.GetModelFromDB).</summary>
        public IEnumerable<T> GetModelFromDB<T>(DataTable table) where T : new() { return PhoneInterface.BasePhoneInterface.GetModelFromDB<T>(table); }

        /// <summary>Lets the login see the saved customer: a BTypeRight row (LoginID, BTypeID) unless it has one.</summary>
        public int SyncBtypeRight(string DbName, string EditionName, string LoginID, string BTypeID)
        {
            using (DbContext db = DbContext.Create(DbName))
            {
                return db.Execute("IF NOT EXISTS (SELECT 1 FROM BTypeRight WHERE LoginID = @LoginID AND BTypeID = @BTypeID) INSERT INTO BTypeRight (LoginID, BTypeID) VALUES (@LoginID, @BTypeID)", new { LoginID, BTypeID });
            }
        }

        public int UpdateClientRelation(string DbName, string EditionName, string LoginID, string BTypeID) { return SyncBtypeRight(DbName, EditionName, LoginID, BTypeID); }
    }
}
