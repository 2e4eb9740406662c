namespace WELRENIX
{
    class ERPA8Top_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// Override only forwards to the base, so behaviour matches BasePhoneInterface.
        /// </summary>
        public override bool Initial_Belrator_UserLimitNew()
        {
            return base.Initial_Belrator_UserLimitNew();
        }
    }
}
