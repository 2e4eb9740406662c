/*
 * Overrides the base user-limit initializer to call InitialLimit with the user limit key.
 */
namespace WELRENIX
{
    using App;
    using ClassLibraryMD;

    internal partial class SqlTableInstaller3 : BasePhoneInterface
    {
        public override bool Initial_Belrator_UserLimitNew()
        {
            return base.InitialLimit(LimitConfig.UserLimitKey);
        }
    }
}
