/*
 * Overrides the new user-limit initializer to return InitialLimit's result for
 * LimitConfig.UserLimitKey.
 */
namespace WELRENIX
{
    using App;

    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {
        public override bool Initial_Belrator_UserLimitNew()
        {
            return InitialLimit(LimitConfig.UserLimitKey);
        }
    }
}
