/*
 * Adjusts user concurrency lists and builds or checks records about this PC against the
 * Belrator_UserPCInfo table. UpdateUserLimit trims a licence-derived user list by the entries
 * already online. GetUserPCInfo builds a PC model whose id is an MD5 hash of the DES-encrypted
 * host IP. GetZT reads the matching PC rows and posts a hash of them to a remote page, then
 * decrypts the reply. Both query methods share GetList, and use GetHostIP for the id and the
 * decryption key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Data;
 
using System.Data.SqlClient;
 
using System.Data.OleDb;
using DBUtility.Common;

namespace WELRENIX
{
    /// <summary>
    /// 系统安装、更新
    /// </summary>
    public partial class Install
    {
        #region 错误用户处理
        /// <summary>
        /// 更新用户并发限制
        /// </summary>
        /// <param name="LimitList">从Licen表导出的用户数据</param>
        /// <param name="TopCLimitList">当前online满的数据</param>
        /// <returns></returns>
        public List<Initial_Belrator_UserLimitNewModel> UpdateUserLimit(List<Initial_Belrator_UserLimitNewModel> LimitList, List<Initial_Belrator_UserLimitNewModel> TopCLimitList)
        {
            // A null LimitList gives null. A null or empty TopCLimitList returns LimitList
            // untouched.
            if (LimitList == null)
            {
                return null;
            }
            if (TopCLimitList == null)
            {
                return LimitList;
            }
            if (TopCLimitList.Count() <= 0)
            {
                return LimitList;
            }
            else
            {
                foreach (var item in TopCLimitList)
                {
                    // Suppose LimitList has three entries with zhh "A" and TopCLimitList holds one
                    // of them. The last "A" entry is removed, then the item itself, so one "A"
                    // entry is left. With a single match, only the item is removed. Remove matches
                    // by the model's equality.
                    if (LimitList.Where(u => u.zhh == item.zhh).Count() > 1)
                    {
                        LimitList.Remove(LimitList.Where(u => u.zhh == item.zhh).Last());
                        LimitList.Remove(item);
                    }
                    else
                    {
                        LimitList.Remove(item);
                    }

                }
                // LimitList is changed in place, and the same instance is returned.
                return LimitList;
            }
        }

       
        #endregion

        #region 用户PC电脑信息
        /// <summary>
        /// 用户PC信息
        /// </summary>
        /// <param name="Virtual">虚拟机信息</param>
        /// <param name="SerVer">用户真实机器</param>
        /// <returns></returns>
        private Belrator_UserPCInfoModel GetUserPCInfo(string Virtual, string SerVer)
        {
            string zsqq = SerVer;
            Belrator_UserPCInfoModel model = new Belrator_UserPCInfoModel();
 
            // Win7 becomes both PCId and the prefix of PCName, so it is the same for every call on
            // a host with the same IP.
            string Win7 = Common.MD5Encrypt.ToMD5Encrypt(Common.DES.EncryptDES(GetHostIP(this)));
            #region 查询名称
            string filter = "";

            // The LIKE clause is added only for a non-blank Virtual. With a blank value, every row
            // of the table is read.
            if (Virtual.Trim() != "")
            {
                filter = filter + " and Virtual like '%' + @Virtual + '%'";
            }

            System.Data.SqlClient.SqlParameter[] Parameters = { new System.Data.SqlClient.SqlParameter("@Virtual", Virtual.Trim() == "" ? "" : Virtual.Trim())};
 
            string sql = string.Format(@"select ZT from Belrator_UserPCInfo where 1=1  {0} ", filter);

                DataTable dt = GetList(sql, Parameters);
                #endregion

                // Both branches fill the model the same way. Virtual is taken from the motherboard
                // ID, not from the Virtual argument, and SerVer is the value passed in.
                if (dt.Rows.Count <= 0)//不存在：新增
                {
                    model.PCId = Win7;
                    model.PCName = Win7 + "-" + System.Net.Dns.GetHostName();
                    model.Virtual = HardwareInfo.GetMotherBoardID();
                    model.SerVer = zsqq;
                }
                else
                {

                    model.PCId = Win7;
                    model.PCName = Win7 + "-" + System.Net.Dns.GetHostName();
                    model.Virtual = HardwareInfo.GetMotherBoardID();
                    model.SerVer = zsqq;
 
                }
            
            return model;
        }
        #endregion

        #region 查询未使用强制退出转台
        private string GetZT(string WXSerUrl, string Virtual, string pcid)
        {
            List<UserPCZTModel> ZTList = new List<UserPCZTModel>();
            string cj = pcid;
            string filter = "";

            if (Virtual.Trim() != "")
            {
                filter = filter + " and Virtual like '%' + @Virtual + '%'";
            }
            System.Data.SqlClient.SqlParameter[] Parameters = { new System.Data.SqlClient.SqlParameter("@Virtual", Virtual.Trim()) };
            string sql = string.Format(@"select PCID,Virtual,ZT,STime from Belrator_UserPCInfo where 1=1  {0} ", filter);

            DataTable dt = GetList(sql, Parameters);
            // With no matching rows, no HTTP request is made and an empty string is returned.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // LDDate and STime both come from the STime column. CID carries the pcid
                    // argument for every row.
                    ZTList.Add(new UserPCZTModel()
                    {
                        CID = cj,
                        LDDate = Common.ConvertHelper.ToDateTime2(dr["STime"].ToString()),
                        SerVer="",
                        PCID = dr["PCID"].ToString().Trim(),
                        Virtual = dr["Virtual"].ToString().Trim(),
                        ZT = dr["ZT"].ToString().Trim(),
                        STime  = Common.ConvertHelper.ToDateTime2(dr["STime"].ToString()),
                        BSTime = Common.ConvertHelper.ToDateTime2(""),// 释放时间置空
                        XGZT = "",
                        OPer = "",
                    });
                }
                // Only the MD5 hash of the serialized list is sent, not the list itself. The reply
                // is DES-decrypted with the host IP as the key.
                string url = Common.Request.HttpPost(WXSerUrl + "/GetErrInfo.aspx?key=MERGEWLT", "key=" + Common.MD5Encrypt.ToMD5Encrypt(JsonHelper.SerializeObject(ZTList)));
                return Common.DES.DecryptDES(url, GetHostIP(this));
            }
            else
                return "";
        }
        #endregion


    }
}
