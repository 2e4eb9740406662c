using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class WeChatBaseBll
    {
        /// <summary>Records the user's use of a phone module (the user portrait) in the account set.</summary>
        public HashObject UploadUserPortrayal(UploadUserPortrayalObject model)
        {
            bool ok = _BasePhoneInterface(model.EditionName).UploadUserPortrayal(model);
            return SetSucessHashObject(CreateStandardHashObject(), ok ? "1" : "0", "", "", "");
        }
    }
}
