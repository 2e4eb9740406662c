using DBUtility;
using DBUtility.WEBEditionName;

namespace BLL
{
    /// <summary>The customers' settings pages' lookups on the account set of the running web request.</summary>
    public class CustomersSettingBLL
    {
        private readonly string userId;
        public CustomersSettingBLL(string userId) { this.userId = userId; }

        /// <summary>The number of customers of this name.</summary>
        public int GetCustomerCount(string name, string companyId)
        {
            using (DbContext db = WebRequestAccount.Open())
            {
                return db.ExecuteSingle(0, "select count(1) from btype where deleted=0 and FullName=@name", new { name = name ?? "" });
            }
        }
    }

    /// <summary>The operation log of a company (OperationLog).</summary>
    public class OperationLogBLL
    {
        public Writer Create(string companyId) { return new Writer(companyId); }

        public class Writer
        {
            private readonly string companyId;
            public Writer(string companyId) { this.companyId = companyId; }

            public int Write(string content)
            {
                using (DbContext db = WebRequestAccount.Open())
                {
                    return db.Execute("insert into OperationLog(CompanyID, Content, CreateTime) values(@companyId, @content, getdate())", new { companyId = companyId ?? "", content });
                }
            }
        }
    }
}
