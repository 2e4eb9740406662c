/*
 * Declares an empty public constructor and otherwise inherits all of HHERPH5_13_3's behaviour
 * unchanged.
 */
using DBUtility;
using System.Web;
using Model;
using Newtonsoft.Json;
using static Model.JsonClass;
using System.Data.SqlClient;
using Ionic.Zip;
using RALMEVEL.HashObject;

namespace DBUtility.PhoneInterface
{
    class HHERPH5_15_0 : HHERPH5_13_3
    {
        public HHERPH5_15_0()
        { }


      
    }
}
