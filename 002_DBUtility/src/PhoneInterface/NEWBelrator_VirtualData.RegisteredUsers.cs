/*
 * Keeps the virtual machine's registered-user and registration data in step with a remote registry
 * service and the databases. ServiceDeviceNumberOfUsersCheck hashes the host hardware id and posts
 * it to the web service with a connection string and fixed fields. It joins the XML reply into
 * JSON, reads it as a list of RegisterUserInfo, and writes every entry in one batched SQL command.
 * The private helpers each open their own DbContext and run one stored SQL text with
 * anonymous-object parameters. They turn the affected-row count or scalar result into a bool, or
 * return a DataTable. EditBelratorData calls CheckRegistrationDataIsExists first to pick which of
 * two statement sets it runs.
 */
using Model;
using Newtonsoft.Json;
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 组织架构虚拟机资料数据集
    /// </summary>
    public partial class NEWBelrator_VirtualData
    {
        /// <summary>
        /// 服务器虚拟机配额检测
        /// </summary>
        public void ServiceDeviceNumberOfUsersCheck(string DbName, string VirualPathName)
        {
            //获取主机硬件信息
            string CPUID = RALMEVELPubClass.PCHardWareInfo;
            // Any failure in the web call, the parsing or the database write is caught below and
            // only logged, so the caller gets neither an exception nor a result.
            try
            {
                // The connection string comes from this instance plus DbName and the path, and is
                // sent to the service as one of the posted fields.
                string virtualInfo = ConnectionStringBuilder.BuildConnectionString(this, DbName, VirualPathName);
                // The hardware id is hashed before it goes to wltver.RalmevelGetVerText, so only
                // the hash and a resource string reach that call.
                string userData = wltver.RalmevelGetVerText(SingletonHolder25.ComputeHash(CPUID), StringResources.GetString(174555));
                Dictionary<string, object> jsondata = new Dictionary<string, object>();
                jsondata.Add(StringResources.GetString(176130), userData);
                jsondata.Add(StringResources.GetString(11802748), StringResources.GetString(44250));     //接口名称
                jsondata.Add(StringResources.GetString(7495186), virtualInfo);
                jsondata.Add(StringResources.GetString(189261), StringResources.GetString(176168));

                // The service URL is the RegistryUrl property with a fixed resource suffix
                // appended.
                string regUrl = RegistryUrl + StringResources.GetString(176277);
                XmlDocument doc = WLTPubClass.QueryPostWebService(regUrl, StringResources.GetString(11802765), jsondata);

                XmlElement root = doc.DocumentElement;
                XmlNodeList tableList = root.ChildNodes;

                // The InnerText of each child of the root is appended in document order, so JSON
                // split over several nodes is joined back into one string.
                string registerJson = string.Empty;
                foreach (XmlNode node in tableList)
                {
                    registerJson += node.InnerText;
                }

                // An empty reply deserializes to null, so the ret.Count call below raises, which
                // ends in the catch block and is only logged.
                List<RegisterUserInfo> ret = (List<RegisterUserInfo>)JsonConvert.DeserializeObject(registerJson, typeof(List<RegisterUserInfo>));

                // One parameter set and one SQL text hold all entries, so the whole list is
                // written in a single database round trip.
                SqlDbParameters p = new SqlDbParameters();
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(StringResources.GetString(11802792));

                // Each of the five parameter names gets the index j appended. For j = 2 every name
                // ends in "2", so values from different entries never clash in the shared batch.
                for (int j = 0; j < ret.Count; j++) {
                    p.Add(StringResources.GetString(11802875) + j, WLTPubClass.PCHardWareInfo);
                    p.Add(StringResources.GetString(11802892) + j, ret[j].UniqueID);
                    p.Add(StringResources.GetString(11802909) + j, ret[j].PCID);
                    p.Add(StringResources.GetString(11802936) + j, VirualPathName);
                    // InLine is stored as 1 only when it equals the resource string exactly; any
                    // other value, including null, becomes 0.
                    p.Add(StringResources.GetString(11802973) + j, ret[j].InLine == StringResources.GetString(152958) ? 1 : 0);

                    builder.AppendLine(string.Format(StringResources.GetString(11802996), j, j));
                    builder.AppendLine(StringResources.GetString(2000804));
                    builder.AppendLine(StringResources.GetString(11803258));
                    builder.AppendLine(StringResources.GetString(11803335));
                    builder.AppendLine(StringResources.GetString(11803489));

                    // The format receives j five times, once for each of the five indexed
                    // parameters added for this entry.
                    builder.AppendLine(string.Format(StringResources.GetString(11803510), j, j, j, j, j));

                    builder.AppendLine(StringResources.GetString(2001077));
                }

                // The built batch runs once and the context is disposed afterwards. With zero
                // entries only the leading header line is executed.
                using (DbContext db = DbContext.CreateContext(DBNameRegister.GetAppSettingName(), DbName))
                {
                    db.Execute(builder.ToString(), p);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(StringResources.GetString(11803670) + ex.ToString());
            }
        }

        /// <summary>
        /// 删除注册的用户表里面的数据
        /// </summary>
        /// <param name="DbName">数据库名子</param>
        /// <param name="VirualPathName">虚拟机物理路径</param>
        /// <returns></returns>
        private bool DeleteRegisterUser(string DbName, string VirualPathName)
        {
            bool ret = false;

            string sql = StringResources.GetString(11803707);
            using (DbContext db = DbContext.CreateContext(DBNameRegister.GetAppSettingName(), DbName))
            {
                // The anonymous object's property name becomes the SQL parameter name. The method
                // returns true only when at least one row was affected, and false for zero rows.
                ret = db.Execute(sql, new { VirualPathName }) > 0 ? true : false;
            }
            return ret;
        }

        /// <summary>
        /// 获取虚拟机注册信息
        /// </summary>
        /// <param name="PCID"></param>
        /// <param name="VirualPathName"></param>
        /// <returns></returns>
        private DataTable GetRegisterInfo(
            string PCID, string VirualPathName)
        {
            // The empty table is replaced by whatever GetDataTable returns. The context always
            // targets a fixed resource database name rather than a caller-supplied one.
            DataTable dataTable = new DataTable();
            string sql = StringResources.GetString(11803869);
            using (DbContext db = DbContext.CreateContext(DBNameRegister.GetAppSettingName(), StringResources.GetString(48477)))
            {
                dataTable = db.GetDataTable(sql,
                    new { PCID, VirualPathName });
            }
            return dataTable;
        }

        /// <summary>
        /// 修改虚拟机硬件信息唯一标识
        /// </summary>
        /// <param name="PCID"></param>
        /// <param name="UniqueID"></param>
        /// <returns></returns>
        private bool EditImeiInfo(
            string PCID,
            string UniqueID,
            string VirualPathName)
        {
            bool ret = false;
            string sql = StringResources.GetString(11804097);
            using (DbContext db = DbContext.CreateContext(DBNameRegister.GetAppSettingName(), StringResources.GetString(48477)))
            {
                // This returns true only if the update touched at least one row, so it returns
                // false when no row matches the given values.
                ret = db.Execute(sql,
                    new { UniqueID, VirualPathName }) > 0 ? true : false;
            }
            return ret;
        }

        /// <summary>
        /// 获取表是否存在
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private bool CheckDataBaseTableIsExists(string DbName, string TableName)
        {
            bool IsTrue = false;
            string sql = string.Empty;
            sql = StringResources.GetString(11804393);
            using (DbContext db = DbContext.CreateContext(DBNameRegister.GetAppSettingName(), StringResources.GetString(48477)))
            {
                var RowCount = db.ExecuteScalar<int>(sql, new { TableName });
                // Only a count of exactly 1 yields true; 0 or any larger count yields false.
                if (RowCount == 1)
                {
                    IsTrue = true;
                }
            }
            return IsTrue;
        }

        /// <summary>
        /// 检查当前虚拟化注册数据是否存在
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <param name="PCId">机器验证码</param>
        /// <param name="VirualPathName">虚拟机物理路径</param>
        /// <returns></returns>
        private bool CheckRegistrationDataIsExists(string DbName, string PCID, string VirualPathName = "")
        {
            bool IsTrue = false;
            string sql = StringResources.GetString(11804589);
            using (DbContext db = DbContext.CreateContext(DBNameRegister.GetAppSettingName(), StringResources.GetString(48477)))
            {
                var RowCount = db.ExecuteScalar<int>(sql, new { PCID, VirualPathName });
                // As with the table check, a count of exactly 1 is required. More than one
                // matching row is reported as not existing.
                if (RowCount == 1)
                {
                    IsTrue = true;
                }
            }
            return IsTrue;
        }
        /// <summary>
        /// 更新软件授权注册用户数据
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="VirualPathName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool EditBelratorData(string DbName, string VirualPathName, Belrator_Register model)
        {
            bool IsTrue = false;
            StringBuilder stringBuilder = new StringBuilder();
            // The existence check opens its own context and finishes before the write opens
            // another one, so both steps run in separate contexts.
            if(CheckRegistrationDataIsExists(DbName, model.PCID, VirualPathName))
            {
                stringBuilder.AppendLine(StringResources.GetString(11804879));
                stringBuilder.AppendLine(StringResources.GetString(11805275));
                stringBuilder.AppendLine(StringResources.GetString(11805330));
            }
            else
            {
                stringBuilder.AppendLine(StringResources.GetString(11805482));
                stringBuilder.AppendLine(StringResources.GetString(11805537));
                stringBuilder.AppendLine(StringResources.GetString(11805837));
                stringBuilder.AppendLine(StringResources.GetString(11805856));
            }
            string sql = stringBuilder.ToString();
            using (DbContext db = DbContext.CreateContext(DBNameRegister.GetAppSettingName(), StringResources.GetString(48477)))
            {
                // The two times go through Convert.ToDateTime and are then formatted with a
                // resource format string. A value it cannot convert throws out of this method,
                // since nothing here catches it.
                IsTrue = db.Execute(sql,
                    new
                    {
                        VirualPathName,
                        model.PCID,
                        RegisterTime = Convert.ToDateTime(model.RegisterTime).ToString(StringResources.GetString(153699)),
                        ArriveTime = Convert.ToDateTime(model.ArriveTime).ToString(StringResources.GetString(153699)),
                        model.PCInfo,
                        model.Version,
                        model.CheckPCCode
                    }) > 0 ? true : false;
            }
            // True means the chosen statements affected at least one row.
            return IsTrue;
        }
    }
}
