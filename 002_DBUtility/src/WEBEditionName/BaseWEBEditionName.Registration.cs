/*
 * Reads and writes server and registration records in the database chosen by DbName, through
 * DbHelperSQL. GetTijiao picks a submit address from ServerManage rows that match a port. The
 * register methods first pick a source string, either from the Virtual_GetRegisterInfo template or
 * Virtual.BendiSoftWare, depending on whether getNumber(virtualname) returns 1. They then fill a
 * Virtual SQL template with it through AllTree.ExecDrivess, or pass it as the SQLChar pair to
 * UnityClass.SetSqlString. The write methods report success when at least one row was affected.
 */
using System;
using System.Linq;
using System.Data;

/// <summary>
///网站版本名称基类
/// </summary>
namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        #region ***************获取提交地址***********************

        /// <summary>
        /// 获取提交地址
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public string GetTijiao( string DbName,string Virtual)
        {
            string retValue = "";
            // Port 9009 is the default when Virtual is null or whitespace; otherwise the BasePort
            // value read from Virtual replaces it.
            String BasePort = "9009";
            if (String.IsNullOrWhiteSpace(Virtual) == false)
            {
                BasePort = DbHelperSQL.DataToString(Virtual,"BasePort");
            }

                // Rows whose szSeting is null or '0' match any port, and other rows match when
                // szSeting contains the port text. Single quotes in the port are doubled before it
                // is joined into the SQL. Ordering by ServerID makes row 0 the lowest ServerID.
                DataTable dt = DbHelperSQL.Query(WebDb.ConnectionString(DbName), "SELECT ID,Miaoshu,ZiduanValue,QuanxianType,CountryValue,ServerID,ServerName,ServerIP,ServerPort,ServerMemo,RejmShow,Friend,ErrorCount,GetCount,SetCount,BelongArea,BackColor,Title,Exeurl,szSeting,IsStop,IsEnd,LastUpdateTime,Memo from ServerManage WHERE (COALESCE (szSeting,'0') = '0') or  (szSeting LIKE '%" + (BasePort ?? "").Replace("'", "''") + "%')  ORDER BY ServerID ").Tables[0];

                if (DbHelperSQL.ToInt32(dt.Rows.Count) > 0)
                {
                    // If the first row has IsStop 0, its Exeurl is returned. Otherwise the second
                    // row's ServerIP is used if a second row exists, else an empty string. For
                    // example, with two rows where the first has IsStop 1, the result is the
                    // ServerIP of the second row.
                    if (DataTableToUpDate.ToInt32(dt.Rows[0]["IsStop"]) == 0)
                    {
                        retValue = DbHelperSQL.DataToString(dt,"Exeurl",0);
                    }
                    else if (DbHelperSQL.ToInt32(dt.Rows.Count) > 1)
                    {
                        retValue = DbHelperSQL.DataToString(dt,"ServerIP",1);
                    }
                    else
                    {
                        retValue = "";
                    }
                }
            

            // Stays empty when no ServerManage row matches the port.
            return retValue;
        }


        #endregion

        #region ***************是否具有注册码***********************

        /// <summary>
        /// 是否具有注册码
        /// </summary>
        /// <returns></returns>
        public Boolean GetRegister(string DbName)
        {
            // The Cusercode filter is the fixed literal 0, so DbName only selects which database
            // is counted.
            string sqlwhere = "0";
            string sqlstring = "SELECT COUNT(1) FROM RegisterType WHERE (Cusercode = " + sqlwhere + ")";
            DataTable dt = DbHelperSQL.Query(WebDb.ConnectionString(DbName), sqlstring).Tables[0];
            // True when at least one RegisterType row has Cusercode 0.
            return DataTableToUpDate.ToInt32(dt.Rows[0][0]) > 0 ? true : false;
        }

        #endregion

        #region ***************获取注册信息1***********************

        /// <summary>
        /// 获取注册信息1
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllRegisterInfo(String virtualname, string DbName)
        {
            string str = "";
            // When getNumber returns 1, the source string comes from the Virtual_GetRegisterInfo
            // template filled with virtualname and GetDrivess(); otherwise Virtual.BendiSoftWare
            // is used. Each method below repeats this choice.
            if (DbHelperSQL.getNumber(virtualname) == 1)
            {
                str = AllTree.ExecDrivess(Virtual.Virtual_GetRegisterInfo, virtualname, AllTree.GetDrivess());
            }
            else
            {
                str = Virtual.BendiSoftWare;
            }

            // The GetRegisterInfo template is filled with the source string and "0"; only the
            // first returned table is used.
            string sqlstring = AllTree.ExecDrivess(Virtual.GetRegisterInfo, str, "0");

            DataTable dt = DbHelperSQL.Query(WebDb.ConnectionString(DbName), sqlstring).Tables[0];

            return dt;
        }

        #endregion

        #region ***************获取注册信息2***********************

        /// <summary>
        /// 获取注册信息2
        /// </summary>
        /// <returns></returns>
        public DataTable GetlastRegisterInfo(String virtualname, string DbName)
        {
            // This empty table is replaced by the query result inside the using block.
            DataTable dt = new DataTable();
            string str = "";
            if (DbHelperSQL.getNumber(virtualname) == 1)
            {
                str = AllTree.ExecDrivess(Virtual.Virtual_GetRegisterInfo, virtualname, AllTree.GetDrivess());
            }
            else
            {
                str = Virtual.BendiSoftWare;
            }
            // The using block disposes the context after the query, even if SqlQuery throws.
            using (DbContext context = DbHelperSQL.CreateContext(DbName))
            {
                
                // Same template as GetAllRegisterInfo, but the second argument "0 ORDER BY
                // Miaoshu" sorts the rows by Miaoshu.
                string sqlstring = AllTree.ExecDrivess(Virtual.GetRegisterInfo, str, "0 ORDER BY Miaoshu");

                dt = context.SqlQuery(sqlstring, autoClose: true);

            }
            return dt;
        }

        #endregion

        #region ***************获取注册信息***********************

        /// <summary>
        /// 获取注册信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateGetRegisterID(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben, string id, String virtualname, string DbName)
        {
            string sqlchar = "";
            if (DbHelperSQL.getNumber(virtualname) == 1)
            {
                sqlchar = AllTree.ExecDrivess(Virtual.Virtual_GetRegisterInfo, virtualname, AllTree.GetDrivess());
            }
            else
            {
                sqlchar = Virtual.BendiSoftWare;
            }
            // Names and values alternate, so each name sits at an even index and its value follows
            // it. SQLChar carries the source string chosen above.
            String[] values = new String[] { 
                "Cusercode",Cusercode,
                "Company",Company,
                "Sheng",Sheng,
                "Shi",Shi,
                "RegisterType",RegisterType,
                "Person",Person,
                "Tel",Tel,
                "Usercount",Usercount,
                "Payfor",Payfor,
                "banben",banben,
                "id",id,
                "SQLChar",sqlchar};
            string sqlstring = UnityClass.SetSqlString(values);

            // True only when ExecuteSql reports one or more affected rows.
            return DbHelperSQL.ExecuteSql(WebDb.ConnectionString(DbName), sqlstring) >= 1 ? true : false;
        }

        #endregion

        #region ***************存储组注册信息***********************

        /// <summary>
        /// 存储组注册信息
        /// </summary>
        /// <returns></returns>
        public bool SaveRegSoftware(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben, string id, String virtualname, string DbName)
        {
            string sqlchar = "";
            if (DbHelperSQL.getNumber(virtualname) == 1)
            {
                sqlchar = AllTree.ExecDrivess(Virtual.Virtual_GetRegisterInfo, virtualname, AllTree.GetDrivess());
            }
            else
            {
                sqlchar = Virtual.BendiSoftWare;
            }

            // This array has the same pairs, in the same order, as the one in UpdateGetRegisterID.
            String[] values = new String[] { 
                "Cusercode",Cusercode,
                "Company",Company,
                "Sheng",Sheng,
                "Shi",Shi,
                "RegisterType",RegisterType,
                "Person",Person,
                "Tel",Tel,
                "Usercount",Usercount,
                "Payfor",Payfor,
                "banben",banben,
                "id",id,
                "SQLChar",sqlchar};

            string sqlstring = UnityClass.SetSqlString(values);

            // Returns false when no row is affected.
            return DbHelperSQL.ExecuteSql(WebDb.ConnectionString(DbName), sqlstring) >= 1 ? true : false;
        }

        #endregion

        #region ***************获取是否停用软件1***********************

        /// <summary>
        /// 获取是否停用软件1
        /// </summary>
        /// <returns></returns>
        public DataTable GetRegisterIDIstop(String virtualname, string DbName)
        {
            string sqlchar = "";
            if (DbHelperSQL.getNumber(virtualname) == 1)
            {
                sqlchar = AllTree.ExecDrivess(Virtual.Virtual_GetRegisterInfo, virtualname, AllTree.GetDrivess());
            }
            else
            {
                sqlchar = Virtual.BendiSoftWare;
            }
            // The RejmShow template is filled with the source string and "1" when
            // Virtual.isChinese is "1", otherwise "0".
            string sqlstring = AllTree.ExecDrivess(Virtual.RejmShow, sqlchar, Virtual.isChinese == "1" ? "1" : "0");

            return DbHelperSQL.Query(WebDb.ConnectionString(DbName), sqlstring).Tables[0];
        }

        #endregion
    }
}
