using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using FreeRedis;

namespace EVTAVIA
{
    /// <summary>
    /// The user's organisations in price-priority order (t_a_r_organizationalrelations on the "links" database,
    /// WLTManageController.GetPricePriority/PriorityOrder) and the user's certificate seal image kept in Redis
    /// (appSettings "RedisConnection"; WLTManageController.UploadImageSealsGy/DelImageSeals).
    /// </summary>
    public class TAROrganizationalRelations
    {
        private static readonly Lazy<RedisClient> redis = new Lazy<RedisClient>(() => new RedisClient(ConfigurationManager.AppSettings["RedisConnection"]));

        private static string ImageKey(string logId) { return "ECPLCertImage:" + logId; }

        /// <summary>Keeps the user's seal image (its site path and bytes), replacing the one before.</summary>
        public bool ImportECPLCertImageToRedis(string path, byte[] data, string logId)
        {
            redis.Value.HSet(ImageKey(logId), "path", path);
            redis.Value.HSet(ImageKey(logId), "image", data);
            return redis.Value.Exists(ImageKey(logId));
        }

        /// <summary>Removes the user's seal image; false when the user had none.</summary>
        public bool DelECPLImagheFromRedis(string logId)
        {
            return redis.Value.Del(ImageKey(logId)) > 0;
        }

        /// <summary>The user's organisation relations, in their priority order.</summary>
        public DataTable GetTAROrgsByLogId(string logId)
        {
            return SqlHelper.ExecuteDataTable(ConfigurationManager.AppSettings["links"],
                "select * from t_a_r_organizationalrelations where logid=@logId order by sort", new SqlParameter("@logId", logId ?? ""));
        }
    }
}
