using System;
using System.Data;

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>
        /// The registration mark of this machine's single-user registration (its Belrator_RegInfo record, as
        /// GetRegInfo reads it). A machine with no registration record is refused: the call throws.
        /// </summary>
        public string GetSingleUserNumberMark(int registrationCode, string virtualname)
        {
            DataTable dt = GetRegInfo(WLTPubClass.PCHardWareInfo, string.IsNullOrEmpty(virtualname) ? null : virtualname);
            if (dt.Rows.Count == 0)
            {
                throw new InvalidOperationException("This machine has no registration record.");
            }
            return Convert.ToString(dt.Rows[0]["BelratorSerial"]);
        }
    }
}
