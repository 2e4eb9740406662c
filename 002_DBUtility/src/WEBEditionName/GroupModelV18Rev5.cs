/*
 * Adds no members and inherits all of BTypeQuery's behavior through an empty constructor.
 */
namespace DBUtility.WEBEditionName
{
    internal class GroupModelV18Rev5 : BTypeQuery
    {
        public GroupModelV18Rev5()
        {
        }
    }
}
