/*
 * Holds a GraspBaseData instance created with each Belrator_CusCard_list object.
 */
using System.Data.SqlClient;
using Model;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_CusCard_list
    {
        GraspBaseData gbd = new GraspBaseData();
    }
}
