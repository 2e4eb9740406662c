/*
 * Holds the installer's version-upgrade and registration helpers. Login rows and the registration
 * code are both keyed on the machine's virtual MAC address. The registration code comes from a
 * remote call whose reply is split on a control character. UpgradeTableData turns the stored
 * version text into a two-digit number and runs every historical upgrade step from that number up.
 * InstallStoredProcedure runs the SQL script folders shipped under Installation\Installation,
 * first the shared ones and then the edition's own, and then removes the folder with the recursive
 * DeleteDir.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml;
using System.IO;
using System.Linq;
using System.Collections;
using System.Net.NetworkInformation;
using Business;
using DBUtility;
using System.Data.SQLite;
namespace WELRENIX
{
    public partial class Install
    {
        /// <summary>
        /// 获取登陆表信息
        /// </summary>
        /// <returns></returns>
        public PubReturnExTable GetLoginUserSqlStr()
        {
            PubReturnExTable pub = new PubReturnExTable();
            // The parameter's default is the same $PerformID$ token that appears inside the query
            // text below.
            pub.AddInputPar("@PerformID", SqlDbType.NVarChar, 40, "$PerformID$", ""); // 执行ID
            pub._InfoData = GetVirtualMacAddress();

            StringBuilder strsql = new StringBuilder();
            strsql.Append("SELECT top 100 B.* \r\n");
            strsql.Append("  FROM (SELECT * \r\n");
            strsql.Append("          FROM wltlogin \r\n");
            strsql.Append("         WHERE  MacAddress IN ('{0}'");
            strsql.Append(")\r\n ) B\r\n");
            // When the PerformID value is null or empty, the first WHERE branch keeps every row
            // for this MAC. Otherwise a row is kept only if its CompanyNO equals its own
            // PerformID, or equals the CompanyNO of the login whose PerformID matches.
            strsql.Append("  LEFT JOIN (select '$PerformID$' as '@PerformID') A\r\n");
            strsql.Append("    ON A.@PerformID = B.PerformID\r\n");
            strsql.Append(" WHERE (A.@PerformID IS null  or  A.@PerformID='')\r\n");
            strsql.Append("    OR (CompanyNO =  PerformID or CompanyNO = (select top 1 CompanyNO from wltlogin where PerformID = A.@PerformID))\r\n");
            strsql.Append(" order by CompanyNO,MacAddress,PerformID \r\n");
            // The virtual MAC address is placed inside the quoted IN list through the {0} slot, so
            // the query only sees logins recorded for this machine.
            pub._InfoData = string.Format(
            strsql.ToString(), GetVirtualMacAddress());
            return pub;
        }

        /// <summary>
        /// 获取ping 结果
        /// </summary>
        /// <returns></returns>
        public string isping()
        {
            return PublicTools.MyPing(PublicTools.wltzcurl1, PublicTools.wltzcurl2);

        }
        /// <summary>
        /// 获取 注册信息
        /// </summary>
        /// <returns></returns>
        public string GetZhuCeinfo(string virtualname)
        {
            string retstr = "";
            try
            {
                Hashtable cols = new Hashtable();
                // The value sent is "product " plus the virtual MAC address, DES-encrypted and
                // trimmed first.
                cols.Add("CompCode", DESEncrypt.Encrypt(Convert.ToString(this.GetProductPCMACaddress(virtualname)).Trim(), "YOUR_DES_KEY"));

                string Zhuceurl = GetZhuceurl() + "";
                XmlDocument xmlotherkeyvalue = PublicTools.CreateEncodeXML(Zhuceurl, "Login1", cols);
                XmlNodeList Columns;
                XmlElement root = xmlotherkeyvalue.DocumentElement;
                Columns = root.ChildNodes;
                string invitecode = string.Empty;

                // The reply's root child nodes are joined by their inner text, in document order,
                // into one string.
                foreach (XmlNode col in Columns)
                {
                    invitecode = invitecode + col.InnerText;
                }
                var sql = invitecode;
                // Character code 27 separates the status from the payload. For example, a reply of
                // "ok", then that character, then "ABC" yields "ABC".
                string[] zuofei = sql.Split(new char[1] { (char)27 });

                // Any other status, a reply of "ok" with no separator (the index 1 lookup throws),
                // or any network or XML failure all end in an empty string.
                if (zuofei[0] == "ok")
                {
                    string FJYLJWed = zuofei[1];
                    retstr = FJYLJWed;
                }
            }
            catch
            {

            }
            return retstr;
        }
        public string GetProductPCMACaddress(string virtualname)
        {
            string res = GetVirtualMacAddress(virtualname);
            res = "product " + res;
            return res;
        }
        /// <summary>
        /// 版本升级开始
        /// </summary>
        /// <param name="SqlDbs"></param>
        /// <param name="EditionName"></param>
        /// <param name="SerVer"></param>
        /// <param name="SerEdition"></param>
        /// <param name="CopyRightShow"></param>
        /// <returns></returns>
        public bool UpgradeTableData(string SqlDbs, string EditionName, string SerVer, string SerEdition, bool CopyRightShow)
        {
            double modifyNum = 0.00;
            try
            {
                IDataParameter[] pars = new IDataParameter[1];
                pars[0] = AllDALFactory.CreateDataParameter("@EditionName", EditionName);
                bool BellGetdate = PublicTools.SQLHelperRun2(" Select @@version", pars);

                char[] fenhao = new char[1] { 'V' };
                // Turns the version text into a number. For example, "V7.9" has its leading V
                // trimmed to "7.9", and Remove(1,1) drops the dot to leave 79.
                modifyNum = Convert.ToDouble(Convert.ToString(VersionValidation).TrimStart(fenhao).Remove(1, 1));

                // The checks are cumulative, not exclusive. A database at 78 runs the 78, 79, 80
                // and 81 steps in ascending order, so each step can rely on the ones before it.
                if (modifyNum <= 76)
                {
                    HistoricalVersion76 HV = new HistoricalVersion76();
                    bool returnValue = HV.Vertion76(SqlDbs, EditionName, SerVer, SerEdition, CopyRightShow, modifyNum);
                }

                if (modifyNum <= 77)
                {
                    HistoricalVersion77 HV = new HistoricalVersion77();
                    bool returnValue = HV.TableData(EditionName);
                }

                if (modifyNum <= 78)
                {
                    HistoricalVersion78 HV = new HistoricalVersion78();
                    bool returnValue = HV.TableData(EditionName, modifyNum);
                }

                if (modifyNum <= 79)
                {
                    HistoricalVersion79 HV = new HistoricalVersion79();
                    bool returnValue = HV.TableData(EditionName);
                }

                if (modifyNum <= 80)
                {
                    HistoricalVersion80 HV = new HistoricalVersion80();
                    bool returnValue = HV.TableStructure();
                }

                if (modifyNum <= 81)
                {
                    RALMEVELVerion.HistoricalVersion81 HV = new RALMEVELVerion.HistoricalVersion81();
                    bool returnValue = HV.TableData(EditionName);
                }

                // Records the new version in ralmevelVersionDB only after every applicable step
                // has been attempted.
                invoke(string.Format("update  ralmevelVersionDB set SerVer='{0}' ",
               Convert.ToString(VersionValidation)), SerVer);

                BasePhoneInterface IVV = BasePhoneInterface.Create(EditionName);

                if (PublicTools.glkps_ext(VersionOld))
                {
                    bool recordCount = IVV.prunin();
                }

                // NCHB editions pass the edition name to NC_VersionUpdata; every other edition
                // passes the database argument.
                if (EditionName.Contains("RALMEVEL_NCHB"))
                {
                    int Externalcode = NC_VersionUpdata(EditionName);
                }
                else
                {
                    int Externalcode = NC_VersionUpdata(SqlDbs);
                }
                
            }
            catch (Exception er)
            {
                // The error is reported here, and the method still falls through to return true.
                PublicTools.HandleException("UpgradeTableData", new string[2] { "版本升级出错\r\n", er.Message });
            }
            return true;
        }
        /// <summary>
        /// 版本升级结束
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="SerVer"></param>
        /// <param name="SerEdition"></param>
        /// <returns></returns>
        public bool InstallStoredProcedure(string SerVer, string SerEdition, string EditionName)
        {
            SetIntercalate set = new SetIntercalate();
            // Single quotes in the edition name are doubled before being placed in the query. Rows
            // whose type is the install-column marker are skipped.
            DataTable dt = set.SetTable(string.Format(" select * from ralmevelVersionDB where VerName = '{0}' and type != '{1}'",
                    (EditionName ?? "").Replace("'", "''"), "ColumnEdition(install)$"));
            if (Convert.ToInt32(dt.Rows.Count) > 0)
            {
                // When a version row exists, its Type replaces the edition name, and that value
                // picks the edition subfolder read further down.
                EditionName = Convert.ToString(dt.Rows[0]["Type"]);
            }
            string path = GetHttpRunPath_B();
            StringBuilder sb = new StringBuilder();
            try
            {

                FileSystemInfo[] dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"Installation\Installation\").GetFileSystemInfos();  //获取外部更新数据库脚本文件

                // Entries whose name is the single character taken from excludeFolder1 or
                // excludeFolder2 are left out of the shared pass.
                IEnumerable<FileSystemInfo> enums1 = dir.Where(p => p.Name != ((char)excludeFolder1).ToString() && p.Name != ((char)excludeFolder2).ToString());  //排除excludeFolder1与excludeFolder2文件下的更新

                var folders1 = enums1.ToList();


                var returnValue1 = sqlexpress(folders1.ToArray(), 0, "");  //按照版本执行数据库脚本文件

                // A missing edition folder throws here. The catch then returns false, and the
                // Installation folder is not deleted.
                FileSystemInfo[] dir1 = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"Installation\Installation\" + EditionName).GetFileSystemInfos();  //外部更新下的版本文件

                var returnValue2 = sqlexpress(dir1, 1, EditionName);  //按照版本执行数据库脚本文件

                // Cleanup runs only after both script passes have returned. DeleteDir's result is
                // not checked.
                var returnValue = DeleteDir(AppDomain.CurrentDomain.BaseDirectory + @"Installation\Installation");
            }
            catch (Exception er)
            {
                PublicTools.HandleException("InstallStoredProcedure", new string[2] { "安装失败\r\n", er.Message });
                return false;
            }
            return true;
        }


        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool DeleteDir(string file)
        {
            try
            {
                // Attributes are reset to Normal first, so read-only entries do not block the
                // deletes below.
                DirectoryInfo fileInfo = new DirectoryInfo(file);
                fileInfo.Attributes = FileAttributes.Normal & FileAttributes.Directory;
                File.SetAttributes(file, FileAttributes.Normal);
                if (Directory.Exists(file))
                {
                    string[] dirs = Directory.GetFileSystemEntries(file);
                    // Files are deleted directly and subfolders by recursion, so this folder is
                    // empty before Directory.Delete removes it.
                    foreach (string dir in dirs)
                    {
                        if (File.Exists(dir))
                        {
                            File.Delete(dir);
                            File.Delete(dir);
                        }
                        else
                        {
                            // A failed subfolder returns false, but the loop goes on. The later
                            // Directory.Delete on the still non-empty folder then throws, and the
                            // method returns false.
                            DeleteDir(dir);
                        }
                    }
                    Directory.Delete(file);
                }
                return true;
            }
            catch (Exception)
            {
                // Any I/O or permission error stops the deletion where it happened and is reported
                // only as false.
                return false;
            }

        }
    }
}
