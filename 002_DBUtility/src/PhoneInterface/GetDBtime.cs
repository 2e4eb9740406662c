/*
 * Reads a hex-encoded time value from a named database and returns it decoded. It first checks
 * with SqlHelper.Exists and returns "0" when that check fails or when the decoded text has a
 * configured length.
 */
using System.Configuration;
using System.Data;
using System.Text;
using Model;
using Newtonsoft.Json;
using DBUtility;
using Newtonsoft.Json.Linq;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public class GetDBtime
    {
        public GetDBtime()
        { }

        public string GetTimes(string DbName,string ZTCode)
        {
            // Takes a tail of ZTCode using configured offsets, so a ZTCode shorter than the offset
            // throws.
            string aa = ZTCode.Substring(ZTCode.Length - IntConstants.GetInt(262772), IntConstants.GetInt(262776));
            string times = "";
            // times stays empty unless the load mode setting matches; only then is a fixed name
            // passed to Exists.
            if (PubConstant.WLTDBModel=="负载模式")
            {
                times = "RALMEVELMaster";
            }
            // The connection string comes from an app setting, trimmed at both ends by configured
            // offsets.
            if (SqlHelper.Exists(PubConstant.GetConnectionString(ConfigurationManager.AppSettings[StringResources.GetString(199251)].Substring(IntConstants.GetInt(262780), ConfigurationManager.AppSettings[StringResources.GetString(199251)].Length - IntConstants.GetInt(262784))), DbName, aa, times))
            {
                // GetTimess runs again in the else branch, so the procedure is queried twice.
                if (VerifyCodeHelper.ConvertHexToString(GetTimess(DbName)).Length == IntConstants.GetInt(262788))
                {
                    return "0";
                }
                else
                {
                    return VerifyCodeHelper.ConvertHexToString(GetTimess(DbName));
                }
            }
            else { return "0"; }
        }
        /// <summary>
        /// DBTime=数据库时间
        /// </summary>
        public string GetTimess(string DbName)
        {
           // Calls the get_recenttime stored procedure and returns its scalar result, which
           // callers decode as hex.
           return SqlHelper.ExecuteScaler(SqlHelper.BuildConnectionString(PubConstant.GetConnectionString(), DbName), "get_recenttime", IntConstants.GetInt(262792));           
        }
    }
}
