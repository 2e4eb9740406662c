/*
 * Adds nothing to ERPV3IITop_99_3 and inherits all of its behaviour unchanged.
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
	class ERPV3IITop_99_4 : ERPV3IITop_99_3
    {
	}
	

	
}
