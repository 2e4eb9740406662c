/*
 * Adds nothing to HHERPH5_13_1; the class inherits all of its behaviour unchanged.
 */
using DBUtility;
using System.Web;
using Model;
using Newtonsoft.Json;
using static Model.JsonClass;
using System.Data.SqlClient;
using RALMEVEL.HashObject;

namespace DBUtility.PhoneInterface
{
	class HHERPH5_13_2 : HHERPH5_13_1
    {

       
    }
	

	
}
