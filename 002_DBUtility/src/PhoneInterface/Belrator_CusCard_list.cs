using System.Data.SqlClient;
using Model;

namespace DBUtility.PhoneInterface
{
    public class Belrator_CusCard_list
    {
        GraspBaseData gbd = new GraspBaseData();
    }
}
