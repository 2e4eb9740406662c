using System.Data;
using DBUtility;
using DBUtility.WEBEditionName;

namespace BLL.Web_Query
{
    /// <summary>
    /// The goods categories of the web page (PrimaryPtype: code, name, comment) and the goods bound
    /// to them (PrimaryPtypeSet), on the account set of the running web request.
    /// </summary>
    public static class PrimaryPtypeBLL
    {
        private static int Execute(string sql, object param)
        {
            using (DbContext db = WebRequestAccount.Open()) { return db.Execute(sql, param); }
        }

        private static bool Exists(string sql, object param)
        {
            using (DbContext db = WebRequestAccount.Open()) { return db.ExecuteSingle(0, sql, param) > 0; }
        }

        /// <summary>True when a category of this code or name exists.</summary>
        public static bool ExistsCode(string userId, string code, string name, string serverIp)
        {
            return Exists("select count(1) from PrimaryPtype where PtypeCode=@code or PtypeName=@name", new { code = code ?? "", name = name ?? "" });
        }

        /// <summary>True when another category has this code or name.</summary>
        public static bool ExistsCodeEdit(string userId, string ptypeId, string code, string name, string serverIp)
        {
            return Exists("select count(1) from PrimaryPtype where PtypeID<>@ptypeId and (PtypeCode=@code or PtypeName=@name)", new { ptypeId = ptypeId ?? "", code = code ?? "", name = name ?? "" });
        }

        public static bool PrimaryPtypeAdd(string userId, string code, string name, string comment, string serverIp)
        {
            return Execute("insert into PrimaryPtype(PtypeID, PtypeCode, PtypeName, Comment, CreateUser, CreateTime) values(newid(), @code, @name, @comment, @userId, getdate())",
                new { code, name, comment, userId = userId ?? "" }) > 0;
        }

        public static bool PrimaryPtypeEdit(string userId, string ptypeId, string code, string name, string comment, string serverIp)
        {
            return Execute("update PrimaryPtype set PtypeCode=@code, PtypeName=@name, Comment=@comment where PtypeID=@ptypeId", new { ptypeId, code, name, comment }) > 0;
        }

        /// <summary>Deletes the category and its goods bindings.</summary>
        public static bool PrimaryPtypeDel(string userId, string ptypeId, string serverIp)
        {
            return Execute("delete from PrimaryPtypeSet where PtypeID=@ptypeId; delete from PrimaryPtype where PtypeID=@ptypeId", new { ptypeId = ptypeId ?? "" }) > 0;
        }

        /// <summary>Binds the goods (comma-separated ids) to the category.</summary>
        public static bool PrimaryPtypeSetAdd(string userId, string ptypeId, string goodsIds, string serverIp)
        {
            int count = 0;
            foreach (string typeId in (goodsIds ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                count += Execute("if not exists(select 1 from PrimaryPtypeSet where PtypeID=@ptypeId and TypeID=@typeId) insert into PrimaryPtypeSet(PtypeID, TypeID) values(@ptypeId, @typeId)",
                    new { ptypeId = ptypeId ?? "", typeId = typeId.Trim() });
            }
            return count > 0;
        }

        public static bool PrimaryPtypeSetDel(string userId, string ptypeId, string typeId, string serverIp)
        {
            return Execute("delete from PrimaryPtypeSet where PtypeID=@ptypeId and TypeID=@typeId", new { ptypeId = ptypeId ?? "", typeId = typeId ?? "" }) > 0;
        }
    }
}
