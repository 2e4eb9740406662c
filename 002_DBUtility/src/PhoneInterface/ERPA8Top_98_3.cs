/*
 * Partial BasePhoneInterface subclass that holds its own PublicHelper instance.
 */
using Model;
using DBUtility;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 页码机连线98_3_ERPA800顶头站
    /// </summary>
    partial class ERPA8Top_98_3 : BasePhoneInterface
    {
        private PublicHelper pubcls = new PublicHelper();

        /// <summary>
        /// pubcls is initialized before this base constructor call runs.
        /// </summary>
        public ERPA8Top_98_3() : base() { }
    }
}
