/*
 * Works out which product edition this machine is registered for, and registers the machine with a
 * remote service when no local record exists. Both public methods take the machine's hardware
 * string from WLTPubClass and encrypt it with the same first key, and that encrypted value is what
 * identifies the machine in the Belrator_RegInfo query and in the record that SetBelrator_Data
 * saves. GetRalmevelProductVersion only reads the database and turns the first matching row into
 * an edition string. SetBelrator_Data checks a SQLite file first, then makes one or more web calls
 * and hands the parsed result to RegisterDAL. The private Encrypt and Decrypt wrappers do all DES
 * work for both methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using BaseHash;
using Model;
using Newtonsoft.Json;

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>
        /// Only the first matching row is used. The 免费版 string comes back when no row matches, when
        /// the PID column is empty, or when the decrypted serial contains the first marker value;
        /// the second value comes back only when a PID is present and the marker is absent.
        /// </summary>
        public string GetRalmevelProductVersion(string virtualname)
        {
            var pcinfo = WLTPubClass.PCHardWareInfo;

            var GetProductVersion = "";
            var RetCode = "";
            var dt = new DataTable();

            var SqlParameters = new SqlDbParameters();
            // The query matches stored HardWareInfo by equality, so it finds a row only if Encrypt
            // gives the same ciphertext for this hardware string as when the row was written.
            SqlParameters.AddSqlDbParameter(ParameterConstant.P_Input, Encrypt(pcinfo, "<key-1>"));

            var sb = new StringBuilder();
            sb.AppendLine("  SELECT [BelratorSerial] as BelratorSerial,PID,VirtualName from [Belrator_RegInfo]");
            sb.AppendLine("   WHERE HardWareInfo = @P_Input");

            // With an empty or null virtualname the virtual-name filter is left out, so a row for
            // any virtual name of this machine can match.
            if (!string.IsNullOrEmpty(virtualname))
            {
                SqlParameters.AddSqlDbParameter(ParameterConstant.P_Input_, virtualname);
                sb.AppendLine("   AND VirtualName=@P_Input_");
            }
            // The context is disposed right after the query, so everything below works only on the
            // DataTable held in memory.
            using (var context = DbContext.BulidRealTimeDB())
            {
                int? commandtimeout = null;
                dt = context.ExecuteDataTable(sb.ToString(), SqlParameters, null, commandtimeout, CommandType.Text);
            }

            if (dt.Rows.Count > 0)
            {
                RetCode = dt.Rows[0]["BelratorSerial"].ToString();

                GetProductVersion = dt.Rows[0]["PID"].ToString();
                if (string.IsNullOrEmpty(GetProductVersion))
                {
                    return "免费版";
                }
                else
                {
                    // The serial is decrypted only in the PID-present branch, so a row with an
                    // empty PID never reaches Decrypt.
                    RetCode = Decrypt(RetCode, "<key-1>");

                    if (RetCode.Contains("<value-1>"))
                    {
                        return "免费版";
                    }
                    else
                    {
                        return "<value-2>";
                    }
                }
            }
            else
            {
                return "免费版";
            }
        }

        /// <summary>
        /// Always returns an empty string; what it does shows only through the database writes. It
        /// does nothing when the SQLite query returns rows or when OfflineVersion is set.
        /// </summary>
        public string SetBelrator_Data(string DbName, string virtualname)
        {
            var url = (WLTPubClass.wltzcurl1 + WLTPubClass.wltzcurl2);
            var GetProductVersion = "";
            var pcinfo = WLTPubClass.PCHardWareInfo;
            var pcinfo_Base64 = Encrypt(pcinfo, "<key-1>");

            var n = "";
            if (!string.IsNullOrEmpty(virtualname))
            {
                // The trailing ampersand means a non-empty name gives a request string ending in
                // "&", and an empty name leaves the string ending after the hardware value's "&".
                n = "VirtualName=" + virtualname + "&";
            }

            var requestString = "HardWareInfo=" + pcinfo_Base64 + "&" + n;

            // The SQLite file is DataDirectory combined with DbName, and only the first table of
            // the returned DataSet is checked for rows.
            var dt = SQLiteHelper.ExecuteDataSet(Path.Combine(SQLiteHelper.DataDirectory, DbName), requestString).Tables[0];
            if (dt.Rows.Count <= 0)
            {
                if (!RALMEVELVersion.OfflineVersion)
                {
                    var parakeys = new string[5];
                    parakeys[0] = "HardWareInfo";
                    parakeys[1] = pcinfo_Base64;
                    parakeys[2] = "Function";
                    parakeys[3] = virtualname;
                    parakeys[4] = "SetRegInfo";

                    // The five parts are joined with no separators, in the order hardware label,
                    // encrypted hardware, "Function", virtualname, "SetRegInfo".
                    requestString = string.Concat(parakeys);
                    SQLiteHelper.ExecuteNonQuery(Path.Combine(SQLiteHelper.DataDirectory, DbName), requestString);

                    // Unlike pcinfo_Base64, this value hashes the hardware string before
                    // encrypting it with the second key; it is the DATA sent to the server and
                    // later the ActivationCode.
                    var HardWareInfo_DB = Encrypt(HashHelper.ComputeHash(pcinfo.ToString()), "<key-2>");

                    var ht = new System.Collections.Generic.Dictionary<string, object>();
                    ht.Add(ParameterConstant.DATA, HardWareInfo_DB);
                    ht.Add("Function", ParameterConstant.InsertDBConfig);

                    var serviceUrl = url + "/Resource.ashx";
                    XmlDocument xmldocument = WLTPubClass.QueryPostWebService(serviceUrl, "<value-3>", ht);

                    XmlNodeList xmlnodelist = null;
                    XmlElement xmlelement = xmldocument.DocumentElement;
                    xmlnodelist = xmlelement.ChildNodes;

                    var retResultFromServer = String.Empty;
                    // The inner text of every child of the root element is concatenated, so a
                    // reply split across several nodes is rebuilt into one JSON string before
                    // parsing.
                    foreach (XmlNode xmlnode in xmlnodelist)
                    {
                        retResultFromServer = retResultFromServer + xmlnode.InnerText;
                    }

                    GetProductVersion = retResultFromServer;
                    // This parse is outside the try block, so a reply that is not valid JSON
                    // throws out of SetBelrator_Data to the caller.
                    var model_Ret = (RegisterReturnModel)JsonConvert.DeserializeObject(GetProductVersion, typeof(RegisterReturnModel));

                    if (model_Ret.ReCode == "success")
                    {
                        try
                        {
                            String wouinteserial = "";

                            try
                            {
                                // If RsaHelper.Decrypt throws, the catch below runs with
                                // wouinteserial still empty, so CodeNumber is sent as "". If a
                                // later step in this block throws, the catch sends the decrypted
                                // value instead.
                                wouinteserial = RsaHelper.Decrypt(Convert.ToString(model_Ret.ReValue));

                                if (!wouinteserial.Contains("<value-4>"))
                                {
                                    var serdecode = new ServerRegDecode();

                                    serdecode.ActivationCode = HardWareInfo_DB;
                                    serdecode.CodeNumber = wouinteserial;
                                    var mcmodel = new MethodClass();
                                    // The date is formatted as year/month/day with no zero
                                    // padding, then three substrings are removed. The result goes
                                    // into Date and into the token string, so both carry the same
                                    // value.
                                    mcmodel.Date = DateTime.Now.ToString("yyyy/M/d").Replace("<value-5>", "").Replace("<value-6>", "").Replace("<value-7>", "");
                                    mcmodel.Method = "RegInfo";
                                    // The token combines the processed date with a hash of the
                                    // application secret and is encrypted with the second key.
                                    mcmodel.Token = Encrypt(String.Format("<value-8>", mcmodel.Date, HashHelper.HashString("<app-secret>")), "<key-2>");
                                    mcmodel.ReqData = serdecode;
                                    var retResult = JsonConvert.SerializeObject(mcmodel);

                                    ht = new System.Collections.Generic.Dictionary<string, object>();
                                    ht.Add("<value-9>", retResult);
                                    xmldocument = WLTPubClass.QueryPostWebService(serviceUrl, "RegInfo", ht);
                                    xmlelement = xmldocument.DocumentElement;
                                    xmlnodelist = xmlelement.ChildNodes;

                                    retResultFromServer = String.Empty;
                                    foreach (XmlNode xmlnode in xmlnodelist)
                                    {
                                        retResultFromServer = retResultFromServer + xmlnode.InnerText;
                                    }

                                    GetProductVersion = retResultFromServer;
                                    model_Ret = (RegisterReturnModel)JsonConvert.DeserializeObject(GetProductVersion, typeof(RegisterReturnModel));
                                    // After a RegInfo call, wouinteserial holds the server's
                                    // ReValue as returned, without RSA decryption.
                                    wouinteserial = Convert.ToString(model_Ret.ReValue);
                                }
                            }
                            catch
                            {
                                var serdecode = new ServerRegDecode();

                                serdecode.ActivationCode = HardWareInfo_DB;
                                serdecode.CodeNumber = wouinteserial;
                                var mcmodel = new MethodClass();
                                mcmodel.Date = DateTime.Now.ToString("yyyy/M/d").Replace("<value-5>", "").Replace("<value-6>", "").Replace("<value-7>", "");
                                mcmodel.Method = "RegInfo";
                                mcmodel.Token = Encrypt(String.Format("<value-8>", mcmodel.Date, HashHelper.HashString("<app-secret>")), "<key-2>");
                                mcmodel.ReqData = serdecode;
                                var retResult = JsonConvert.SerializeObject(mcmodel);

                                ht = new System.Collections.Generic.Dictionary<string, object>();
                                ht.Add("<value-9>", retResult);
                                xmldocument = WLTPubClass.QueryPostWebService(serviceUrl, "RegInfo", ht);
                                xmlelement = xmldocument.DocumentElement;
                                xmlnodelist = xmlelement.ChildNodes;

                                retResultFromServer = String.Empty;
                                foreach (XmlNode xmlnode in xmlnodelist)
                                {
                                    retResultFromServer = retResultFromServer + xmlnode.InnerText;
                                }

                                GetProductVersion = retResultFromServer;
                                model_Ret = (RegisterReturnModel)JsonConvert.DeserializeObject(GetProductVersion, typeof(RegisterReturnModel));
                                wouinteserial = Convert.ToString(model_Ret.ReValue);
                            }

                            // This check runs on every path. If the value from the RegInfo calls
                            // above still lacks the second marker, one more RegInfo request is
                            // sent, so a single call can make up to three RegInfo requests.
                            if (!wouinteserial.Contains("<value-4>"))
                            {
                                var serdecode = new ServerRegDecode();

                                serdecode.ActivationCode = HardWareInfo_DB;
                                serdecode.CodeNumber = wouinteserial;
                                var mcmodel = new MethodClass();
                                mcmodel.Date = DateTime.Now.ToString("yyyy/M/d").Replace("<value-5>", "").Replace("<value-6>", "").Replace("<value-7>", "");
                                mcmodel.Method = "RegInfo";
                                mcmodel.Token = Encrypt(String.Format("<value-8>", mcmodel.Date, HashHelper.HashString("<app-secret>")), "<key-2>");
                                mcmodel.ReqData = serdecode;
                                var retResult = JsonConvert.SerializeObject(mcmodel);

                                ht = new System.Collections.Generic.Dictionary<string, object>();
                                ht.Add("<value-9>", retResult);
                                xmldocument = WLTPubClass.QueryPostWebService(serviceUrl, "RegInfo", ht);
                                xmlelement = xmldocument.DocumentElement;
                                xmlnodelist = xmlelement.ChildNodes;

                                retResultFromServer = String.Empty;
                                foreach (XmlNode xmlnode in xmlnodelist)
                                {
                                    retResultFromServer = retResultFromServer + xmlnode.InnerText;
                                }

                                GetProductVersion = retResultFromServer;
                                model_Ret = (RegisterReturnModel)JsonConvert.DeserializeObject(GetProductVersion, typeof(RegisterReturnModel));
                                wouinteserial = Convert.ToString(model_Ret.ReValue);
                            }

                            // At least four pipe-separated fields are needed: user count, product
                            // version encrypted with the second key, expiry date, and remark. With
                            // "3|v|d|r", userCount becomes 3 and productVersion becomes
                            // Decrypt("v"). Fewer fields, a non-numeric count or a failed
                            // decryption throws into the empty catch, and nothing is saved.
                            var serialParts = wouinteserial.Split('|');
                            var userCount = Convert.ToInt32(serialParts[0]);
                            var productVersion = Decrypt(serialParts[1], "<key-2>");
                            var expireDate = serialParts[2];
                            var remark = serialParts[3];

                            var register = new Belrator_Register();
                            // The stored hardware value is the first-key encryption, the same form
                            // GetRalmevelProductVersion uses in its WHERE clause.
                            register.RegisterHardWareInfo = pcinfo_Base64;
                            register.RegisterTime = DateTime.Now.ToString("<value-10>");
                            // Convert.ToDateTime parses the expiry using the current culture, and
                            // an unparseable value throws into the empty catch below.
                            register.RegisterEndTime = Convert.ToDateTime(expireDate).ToString("<value-10>");
                            register.RegisterUsercount = userCount.ToString();
                            register.Type = productVersion.ToString();

                            // Called only after every field above has been computed, so a failure
                            // anywhere earlier means RegisterDAL.Add is never reached.
                            new RegisterDAL("<value-11>").Add(register, virtualname, DbName);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Both methods rely on this output being the same for the same text and key, because the
        /// value is used as a database lookup key.
        /// </summary>
        private static string Encrypt(string text, string key)
        {
            return DESEncrypt.Encrypt(text, key);
        }

        /// <summary>
        /// The key must match the one used to encrypt; the serial uses the first key and the
        /// version field uses the second.
        /// </summary>
        private static string Decrypt(string text, string key)
        {
            return DESEncrypt.Decrypt(text, key);
        }
    }
}
