using System;
using System.Data;

namespace DBUtility.WEBEditionName
{
    /// <summary>A customer tree kept in one table (id, parent id, name, code, comment): classes, areas.</summary>
    public abstract class Belrator_BTypeTree
    {
        protected abstract string Table { get; }
        protected abstract string IdColumn { get; }

        /// <summary>One page of the children of parID; count is the number of children.</summary>
        public DataTable GetPage(DbContext db, int pagesize, int page, string parID, out int count)
        {
            using (db)
            {
                count = db.ExecuteSingle(0, "select count(1) from " + Table + " where isnull(ParID,'')=@parID", new { parID = parID ?? "" });
                string sql = "select * from (select *, row_number() over(order by UserCode) RowNo from " + Table + " where isnull(ParID,'')=@parID) t where RowNo between @first and @last";
                return db.ExecuteDataTable(sql, new { parID = parID ?? "", first = (page - 1) * pagesize + 1, last = page * pagesize });
            }
        }

        /// <summary>The parent of the node (the level above the list being shown); empty at the top.</summary>
        public string GetParentTypeID(string userId, string parid)
        {
            using (DbContext db = WebRequestAccount.Open())
            {
                return db.ExecuteSingle("", "select isnull(ParID,'') from " + Table + " where " + IdColumn + "=@parid", new { parid = parid ?? "" });
            }
        }

        protected string Run(string sql, object param)
        {
            using (DbContext db = WebRequestAccount.Open())
            {
                return db.Execute(sql, param) > 0 ? "1" : "0";
            }
        }

        protected bool HasChildren(string typeID)
        {
            using (DbContext db = WebRequestAccount.Open())
            {
                return db.ExecuteSingle(0, "select count(1) from " + Table + " where ParID=@typeID", new { typeID = typeID ?? "" }) > 0;
            }
        }
    }

    /// <summary>The customers' industry classes (belrator_btypeclass).</summary>
    public class Belrator_BTypeClass : Belrator_BTypeTree
    {
        protected override string Table { get { return "belrator_btypeclass"; } }
        protected override string IdColumn { get { return "TypeID"; } }

        public DataTable GetTypelist(DbContext db, string userId, int pagesize, int page, string parID, out int count) { return GetPage(db, pagesize, page, parID, out count); }

        public string CreateWLTBTypeClass(string userId, string parentTypeID, string fullName, string userCode, string comment, string typeImg)
        {
            return Run("insert into belrator_btypeclass(TypeID, ParID, FullName, UserCode, Comment, TypeImg) values(newid(), @parentTypeID, @fullName, @userCode, @comment, @typeImg)",
                new { parentTypeID = parentTypeID ?? "", fullName, userCode, comment, typeImg });
        }

        public string UpdateWLTBTypeClass(string userId, string typeID, string fullName, string userCode, string typeImg, string comment)
        {
            return Run("update belrator_btypeclass set FullName=@fullName, UserCode=@userCode, TypeImg=@typeImg, Comment=@comment where TypeID=@typeID", new { typeID, fullName, userCode, typeImg, comment });
        }

        /// <summary>True when the class has classes under it (it can't be deleted).</summary>
        public bool BTypeClassIfUse(string userId, string typeID) { return HasChildren(typeID); }
    }

    /// <summary>The customers' areas (belrator_typearea_base) with their delivery person.</summary>
    public class Belrator_BTypeArea : Belrator_BTypeTree
    {
        protected override string Table { get { return "belrator_typearea_base"; } }
        protected override string IdColumn { get { return "TypeAreaID"; } }

        public DataTable GetBTypeArea(DbContext db, string userId, int pagesize, int page, string parID, out int count) { return GetPage(db, pagesize, page, parID, out count); }

        public string CreateWLTBTypeArea(string userId, string parentTypeID, string fullName, string userCode, string comment, string deliveryUser, string pageType)
        {
            const string sql = "declare @id varchar(50) = convert(varchar(50), newid()); "
                + "insert into belrator_typearea_base(TypeAreaID, ParID, FullName, UserCode, Comment, DeliveryUser, PageType, FatherFullID) "
                + "values(@id, @parentTypeID, @fullName, @userCode, @comment, @deliveryUser, @pageType, isnull((select FatherFullID from belrator_typearea_base where TypeAreaID=@parentTypeID), '') + ',' + @id)";
            return Run(sql, new { parentTypeID = parentTypeID ?? "", fullName, userCode, comment, deliveryUser, pageType });
        }

        public string UpdateWLTBTypeArea(string userId, string typeID, string fullName, string userCode, string comment, string deliveryUser)
        {
            return Run("update belrator_typearea_base set FullName=@fullName, UserCode=@userCode, Comment=@comment, DeliveryUser=@deliveryUser where TypeAreaID=@typeID", new { typeID, fullName, userCode, comment, deliveryUser });
        }

        /// <summary>True when the area has areas under it (it can't be deleted).</summary>
        public bool BTypeAreaIfUse(string userId, string typeID) { return HasChildren(typeID); }
    }

    /// <summary>The customers' special levels (Belrator_BTypeLeveal).</summary>
    public class Belrator_BTypeLeveal
    {
    }
}
