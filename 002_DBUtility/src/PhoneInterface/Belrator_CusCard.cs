/*
 * Holds a GraspBaseData instance created with each Belrator_CusCard object.
 */
using System.Data.SqlClient;
using Model;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_CusCard
    {
        GraspBaseData gbd = new GraspBaseData();    
    }
}
