using System.Collections.Generic;
using System.Data;

namespace DBUtility.WEBEditionName
{
    // The document folders of the daily-office pages (base_RolePath in the server's web database):
    // one row per folder or file, found by its catalog, parent folder, level and owner.
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>The entries of the user's folder <paramref name="folderName"/> at the given level.</summary>
        public virtual DataTable GetFileTable(string folderName, string level, string userId, string[] paths)
        {
            using (DbContext db = WebDb.Context(""))
                return db.ExecuteDataTable("select * from base_RolePath where F_ParentPath=@folderName and F_Level=@level and F_UserId=@userId order by F_Sort",
                    new { folderName = folderName ?? "", level = level ?? "", userId = userId ?? "" });
        }

        /// <summary>The last folder (highest F_Sort) of the catalog under the parent folder at the given level.</summary>
        public virtual DataTable GetFolderTable(string catalog, string professionId, string parentPath, string level, string userId)
        {
            using (DbContext db = WebDb.Context(""))
                return db.ExecuteDataTable("select top 1 F_CreateTime, F_ModifyTime, F_Month, F_Sort from base_RolePath where F_Catalog=@catalog and F_ProfessionId=@professionId and F_ParentPath=@parentPath and F_Level=@level and F_UserId=@userId order by F_Sort desc",
                    new { catalog = catalog ?? "", professionId = professionId ?? "", parentPath = parentPath ?? "", level = level ?? "", userId = userId ?? "" });
        }

        /// <summary>Adds a folder to the catalog; returns the rows written.</summary>
        public virtual int AddbaseRolePath(string catalog, string code, string name, string description, string createUser, string professionId, int month, string remark, string level, string parentPath, string pathShow, string userId)
        {
            using (DbContext db = WebDb.Context(""))
                return db.Execute("insert into base_RolePath (F_Catalog, F_Code, F_Name, F_Description, F_CreateUser, F_ProfessionId, F_Month, F_Remark, F_Level, F_ParentPath, F_PathShow, F_UserId, F_Sort, F_CreateTime, F_ModifyTime) "
                    + "values (@catalog, @code, @name, @description, @createUser, @professionId, @month, @remark, @level, @parentPath, @pathShow, @userId, "
                    + "(select isnull(max(F_Sort),0)+1 from base_RolePath where F_Catalog=@catalog and F_ParentPath=@parentPath and F_Level=@level and F_UserId=@userId), getdate(), getdate())",
                    new { catalog = catalog ?? "", code = code ?? "", name = name ?? "", description = description ?? "", createUser = createUser ?? "", professionId = professionId ?? "", month, remark = remark ?? "", level = level ?? "", parentPath = parentPath ?? "", pathShow = pathShow ?? "", userId = userId ?? "" });
        }

        /// <summary>The plan rows of the commission bill's classes, on the context's account set.</summary>
        public List<PTypePlanData> GetPercentagePTypePlanClassList(DbContext db, string EditionName, string PercentageBillID, bool IsParent, string PTypeID = "")
        {
            using (db)
                return GetPercentagePTypePlanClassList(db.DbName, EditionName, PercentageBillID, IsParent, PTypeID);
        }

        public partial class PTypePlanData
        {
            /// <summary>The arguments the plan row was read with (not sent to the pages).</summary>
            public object PArgs { get; set; }
        }
    }
}
