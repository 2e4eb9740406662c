/*
 * Adds no members, so every operation comes from BusinessPhoneInterface.
 */
namespace DBUtility.PhoneInterface
{
    class ExtendedPhoneInterface : BusinessPhoneInterface
    {
    }
}
