using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class GetDispatchTeamUserBLL
    {
        /// <summary>The delivery percentage bill list under the web service's name.</summary>
        public HashObject GetJuserPercentageDispatch(GetDispatchPercentageByEmployee model) { return GetDispatchPercentageBillList(model); }
    }
}
