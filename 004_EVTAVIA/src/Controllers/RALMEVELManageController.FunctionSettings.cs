using System.Data;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController
    {
        /// <summary>The signed-in user's edition.</summary>
        protected string mTransType { get { return EditionName; } }

        /// <summary>
        /// The stored settings (Mark, Value) of the function for the user or the user's role
        /// (SysFunctionSet of the account set).
        /// </summary>
        protected DataTable CommonFun(string userSysNo, string roleSysNo, int functionSysNo, int type)
        {
            return WebDb.TableOf(DBName, "select Mark, Value from SysFunctionSet where FunctionSysNo=@functionSysNo and Type=@type and (UserSysNo=@userSysNo or RoleSysNo=@roleSysNo)",
                new { functionSysNo, type, userSysNo = userSysNo ?? "", roleSysNo = roleSysNo ?? "" });
        }
    }
}
