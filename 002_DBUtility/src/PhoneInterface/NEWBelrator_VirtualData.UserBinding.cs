/*
 * Binds a device to a software entry in the virtual_user table and checks whether that binding is
 * allowed or stopped, with each method running against the named database. Every method builds its
 * SQL the same way: BELRATORCLDB.strFgSplit turns a stored template into a slot array, the slots
 * are filled with table and column names and quote-escaped values, and strFgFKSplit joins them
 * back into SQL text. InsertUser and ifbang run a lookup first and then, depending on whether it
 * returns rows, write with an update or a UserSql statement. ifbangding and ifbang gate on the
 * VALIDPERIOD column, and GetIfISSTOP reads ISSTOP for this machine's hardware code.
 */
using System;
using System.Data;

using DBUtility;
using DBUtility.PhoneInterface;

namespace DBUtility.PhoneInterface
{
    public partial class NEWBelrator_VirtualData
    {
        #region 激活管理

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so a value stays inside its SQL string literal, e.g.
            // O'Neil becomes O''Neil; null is returned as null and reaches the template slot
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        //**是否可以按ID绑定
        public bool InsertUser(string DbName, // 库名vir_guid
           string Guid, // 捷点管家的GUID
           string LoginID, // 应用程序的登录ID,如果user是0，并且LoginID是空的，忽略【网络激活添加；客户自带的后台添加】
           string LoginName, // 应用程序的登录卡名
           string DeviceID, // 设备唯一ID,才具有唯一确认性 --对应 virtual_user【 HD_PhoneID】
           string VirtualName // 软件的gKeyName 【对应virtual_user的 VIRTUALNAME】
             )
        {
            bool BangDing = false;
            string strsql = "";
            // One helper is reused for the lookup and the write, and the write also gets the
            // connection string and DbName again.
            DbHelperSQL dbos = new DbHelperSQL(WLTMCConfig.GetDbConnStr(), DbName);

            // The lookup filters on DeviceID and VirtualName, with CLIENTDATE as the column slot;
            // Guid is not used here, only in the else branch.
            string[] InserOutStr = BELRATORCLDB.strFgSplit(BelratorAPI_Str.InserSql);
            #region........
            InserOutStr[BelratorAPI_Str.InserT] = BelratorAPI_Field.virtual_user;
            InserOutStr[BelratorAPI_Str.InserColumn] = BelratorAPI_Field.HD_PHONEID;
            InserOutStr[BelratorAPI_Str.InserColumnVal] = SqlEscape(DeviceID);
            InserOutStr[BelratorAPI_Str.InserColumn1] = BelratorAPI_Field.VIRTUALNAME;
            InserOutStr[BelratorAPI_Str.InserColumn1Val] = SqlEscape(VirtualName);
            InserOutStr[BelratorAPI_Str.InserColumn2] = BelratorAPI_Field.CLIENTDATE;
            #endregion
            // The query is run for its rows only. Any row at all sends control to the update
            // branch, and none sends it to the UserSql branch.
            DataTable dt2 = dbos.GetDataSetSql(BELRATORCLDB.strFgFKSplit(InserOutStr)).Tables[0];
            if (dt2.Rows.Count > 0)
            {
                string[] OutStr = BELRATORCLDB.strFgSplit(BelratorAPI_Str.updateSql);
                #region........
                OutStr[BelratorAPI_Str.updateT] = BelratorAPI_Field.virtual_user;
                OutStr[BelratorAPI_Str.updateColumn] = BelratorAPI_Field.LOGINID;
                // The update's WHERE slot is CUSTOMER_ID matched against LoginName, so rows are
                // found by login card name and not by device.
                OutStr[BelratorAPI_Str.updateWhere] = BelratorAPI_Field.CUSTOMER_ID;
                OutStr[BelratorAPI_Str.updateColumnVal] = SqlEscape(LoginID);
                OutStr[BelratorAPI_Str.updateWhereVal] = SqlEscape(LoginName);
                OutStr[BelratorAPI_Str.updateColumn1] = BelratorAPI_Field.CLIENTDATE;
                // Date only, formatted with slashes, e.g. 2024/03/05 for any time that day.
                OutStr[BelratorAPI_Str.updateColumn1Val] = DateTime.Now.Date.ToString("yyyy/MM/dd");
                OutStr[BelratorAPI_Str.updateColumn2] = BelratorAPI_Field.HD_PHONEID;
                OutStr[BelratorAPI_Str.updateColumn2Val] = SqlEscape(DeviceID);
                OutStr[BelratorAPI_Str.updateColumn3] = BelratorAPI_Field.VIRTUALNAME;
                OutStr[BelratorAPI_Str.updateColumn3Val] = SqlEscape(VirtualName);
                // The GUID column slot gets no value slot in this branch, unlike the other four
                // columns.
                OutStr[BelratorAPI_Str.updateColumn4] = BelratorAPI_Field.GUID;
                #endregion
                strsql = BELRATORCLDB.strFgFKSplit(OutStr);
                // Success means at least one affected row; zero matched rows leaves BangDing
                // false.
                bool fg = Convert.ToInt32(dbos.ExecuteNonQuery(WLTMCConfig.GetDbConnStr(), DbName, strsql)) >= 1 ? true : false;
                if (fg)
                {
                    BangDing = true;
                }
            }
            else
            {

                // No existing row, so a full record is written with the caller's Guid, LoginID,
                // LoginName, DeviceID and VirtualName.
                string[] ErrOutStr = BELRATORCLDB.strFgSplit(BelratorAPI_Str.UserSql);
                #region........
                ErrOutStr[BelratorAPI_Str.UserT] = BelratorAPI_Field.virtual_user;
                ErrOutStr[BelratorAPI_Str.UserVirtualName] = SqlEscape(VirtualName);
                ErrOutStr[BelratorAPI_Str.GUIDT] = BelratorAPI_Field.GUID;
                ErrOutStr[BelratorAPI_Str.GUIDV] = SqlEscape(Guid);
                ErrOutStr[BelratorAPI_Str.GUIDT1] = BelratorAPI_Field.LOGINID;
                ErrOutStr[BelratorAPI_Str.GUIDV1] = SqlEscape(LoginID);
                ErrOutStr[BelratorAPI_Str.GUIDT2] = BelratorAPI_Field.CUSTOMER_ID;
                ErrOutStr[BelratorAPI_Str.GUIDV2] = SqlEscape(LoginName);
                ErrOutStr[BelratorAPI_Str.GUIDT3] = BelratorAPI_Field.HD_PHONEID;
                ErrOutStr[BelratorAPI_Str.GUIDV3] = SqlEscape(DeviceID);
                ErrOutStr[BelratorAPI_Str.GUIDT4] = BelratorAPI_Field.CLIENTDATE;
                #endregion
                strsql = BELRATORCLDB.strFgFKSplit(ErrOutStr);
                // The result is the affected-row test directly, so a write that touches no rows
                // returns false.
                BangDing = Convert.ToInt32(dbos.ExecuteNonQuery(WLTMCConfig.GetDbConnStr(), DbName, strsql)) >= 1 ? true : false;
            }
            return BangDing;
        }

        //************是否可以绑定*********
        public bool ifbangding(string DbName, //Vir_GUID库名
                string imie,//移动设备IMIE
                string name
                )
        {
            bool BangDing = false;
            // Filters on both the device code and the customer id, so a device known under another
            // name yields no row.
            string[] OutStr = BELRATORCLDB.strFgSplit(BelratorAPI_Str.Select0);
            #region........
            OutStr[BelratorAPI_Str.Select0Where] = BelratorAPI_Field.HD_PHONEID;
            OutStr[BelratorAPI_Str.Select0WhereVal] = SqlEscape(imie);
            OutStr[BelratorAPI_Str.Select0Where1] = BelratorAPI_Field.customer_id;
            OutStr[BelratorAPI_Str.Select0WhereVal1] = SqlEscape(name);
            OutStr[BelratorAPI_Str.Select0Column] = BelratorAPI_Field.CLIENTDATE;
            #endregion
            string strsql = BELRATORCLDB.strFgFKSplit(OutStr);

            // The built condition is wrapped between YanZhSql2 and YanZhSql1 to form the full
            // query; only the first returned row is examined.
            DataTable dt2 = new DbHelperSQL(WLTMCConfig.GetDbConnStr(), DbName).GetDataSetSql(BelratorAPI_Str.YanZhSql2 + strsql + BelratorAPI_Str.YanZhSql1).Tables[0];
            // VALIDPERIOD is trimmed and parsed as Int32, so 3 allows binding while 0 or -1 does
            // not. An empty or DBNull value becomes "" and makes Convert.ToInt32 throw
            // FormatException, and no row at all returns false.
            if (dt2.Rows.Count > 0)
            {
                //有效期大于零时可使用
                if (Convert.ToInt32(dt2.Rows[0][BelratorAPI_Field.VALIDPERIOD].ToString().Trim()) > 0)
                {
                    BangDing = true;
                }
            }
            return BangDing;
        }

        //**是否可以按ID绑定
        public bool ifbang(string DbName, // 库名vir_guid
            string DeviceID, // 设备唯一ID,才具有唯一确认性  --对应 virtual_user【HD_PhoneID】
            string LoginID, // 应用程序的登录ID【对应virtual_user 的 LOGINID】
            string LoginName, // 应用程序的登录卡名【对应virtual_user的 CUSTOMER_ID】
            string VirtualName // 软件的gKeyName【对应virtual_user的VIRTUALNAME】
            )
        {
            bool BangDing = false;
            // The lookup is by DeviceID alone: the Select1 WHERE fragment, then the escaped ID,
            // then the closing literal sign.
            string strsql = BELRATORCLDB.strFgSplit(BelratorAPI_Str.Select1)[BelratorAPI_Str.Select1Where] + SqlEscape(DeviceID) + BELRATORCLDB.strLiteral(BelratorAPI_Str.LiteralSign);
            DataTable dt2 = new DbHelperSQL(WLTMCConfig.GetDbConnStr(), DbName).GetDataSetSql(BelratorAPI_Str.YanZhSql2 + strsql + BelratorAPI_Str.YanZhSql1).Tables[0];

            // There are three outcomes. A row with a positive VALIDPERIOD writes a record, a row
            // with zero or less returns false without writing, and no row also writes a record.
            if (dt2.Rows.Count > 0)
            {
                //有效期大于零时可使用
                if (Convert.ToInt32(dt2.Rows[0][BelratorAPI_Field.VALIDPERIOD].ToString().Trim()) > 0)
                {
                    string[] OutStr = BELRATORCLDB.strFgSplit(BelratorAPI_Str.UserSql);
                    #region........
                    OutStr[BelratorAPI_Str.UserT] = BelratorAPI_Field.virtual_user;
                    OutStr[BelratorAPI_Str.UserVirtualName] = SqlEscape(VirtualName);
                    OutStr[BelratorAPI_Str.GUIDT] = BelratorAPI_Field.GUID;
                    // The GUID value comes from BelratorAPIStr.GUID, not from a parameter, so
                    // every record written by ifbang carries that same value.
                    OutStr[BelratorAPI_Str.GUIDV] = BelratorAPIStr.GUID;
                    OutStr[BelratorAPI_Str.GUIDT1] = BelratorAPI_Field.LOGINID;
                    OutStr[BelratorAPI_Str.GUIDV1] = SqlEscape(LoginID);
                    OutStr[BelratorAPI_Str.GUIDT2] = BelratorAPI_Field.CUSTOMER_ID;
                    OutStr[BelratorAPI_Str.GUIDV2] = SqlEscape(LoginName);
                    OutStr[BelratorAPI_Str.GUIDT3] = BelratorAPI_Field.HD_PHONEID;
                    OutStr[BelratorAPI_Str.GUIDV3] = SqlEscape(DeviceID);
                    #endregion
                    strsql = BELRATORCLDB.strFgFKSplit(OutStr);
                    BangDing = Convert.ToInt32(new DbHelperSQL(WLTMCConfig.GetDbConnStr(), DbName).ExecuteNonQuery(WLTMCConfig.GetDbConnStr(), DbName, strsql)) >= 1 ? true : false;
                    if (BangDing)
                    {
                        BangDing = true;
                    }
                }
            }
            else
            {
                // This builds the same UserSql record as the valid-period branch, so an unknown
                // device is written without any period check.
                string[] ErrOutStr = BELRATORCLDB.strFgSplit(BelratorAPI_Str.UserSql);
                #region........
                ErrOutStr[BelratorAPI_Str.UserT] = BelratorAPI_Field.virtual_user;
                ErrOutStr[BelratorAPI_Str.UserVirtualName] = SqlEscape(VirtualName);
                ErrOutStr[BelratorAPI_Str.GUIDT] = BelratorAPI_Field.GUID;
                ErrOutStr[BelratorAPI_Str.GUIDV] = BelratorAPIStr.GUID;
                ErrOutStr[BelratorAPI_Str.GUIDT1] = BelratorAPI_Field.LOGINID;
                ErrOutStr[BelratorAPI_Str.GUIDV1] = SqlEscape(LoginID);
                ErrOutStr[BelratorAPI_Str.GUIDT2] = BelratorAPI_Field.CUSTOMER_ID;
                ErrOutStr[BelratorAPI_Str.GUIDV2] = SqlEscape(LoginName);
                ErrOutStr[BelratorAPI_Str.GUIDT3] = BelratorAPI_Field.HD_PHONEID;
                ErrOutStr[BelratorAPI_Str.GUIDV3] = SqlEscape(DeviceID);
                #endregion
                strsql = BELRATORCLDB.strFgFKSplit(ErrOutStr);
                // True only when the write reports at least one affected row.
                BangDing = Convert.ToInt32(new DbHelperSQL(WLTMCConfig.GetDbConnStr(), DbName).ExecuteNonQuery(WLTMCConfig.GetDbConnStr(), DbName, strsql)) >= 1 ? true : false;
                if (BangDing)
                {
                    BangDing = true;
                }
            }
            return BangDing;
        }

        //是否已经终止
        public string GetIfISSTOP(string DbName, string name)
        {
            // The device code is derived from this PC's hardware info via GetNoteCode with the
            // class's wltver and NoteCodeKey, not passed in by the caller, so the result applies
            // to the machine running this code.
            string DeviceID = VerificationSN.GetNoteCode(wltver, RALMEVELPubClass.PCHardWareInfo, BelratorAPI_Str.NoteCodeKey);//硬件管理号
            string strResul = "";
            string[] OutStr = BELRATORCLDB.strFgSplit(BelratorAPI_Str.Select2);
            #region........
            OutStr[BelratorAPI_Str.Select2Where] = BelratorAPI_Field.customer_id;
            OutStr[BelratorAPI_Str.Select2WhereVal] = SqlEscape(name);
            OutStr[BelratorAPI_Str.Select2Where1] = BelratorAPI_Field.HD_PHONEID;
            OutStr[BelratorAPI_Str.Select2WhereVal1] = SqlEscape(DeviceID);
            OutStr[BelratorAPI_Str.Select2Column] = BelratorAPI_Field.ISSTOP;
            #endregion
            string strsql = BELRATORCLDB.strFgFKSplit(OutStr);
            // The query runs against BelratorAPI_Str.StopDbName rather than DbName, filtering on
            // customer name and the hardware code.
            DataTable dt2 = new DbHelperSQL(WLTMCConfig.GetDbConnStr(), BelratorAPI_Str.StopDbName).GetDataSetSql(strsql).Tables[0];
            if (dt2.Rows.Count > 0)
            {
                // Returns the first column of the first row, trimmed; with no matching row the
                // empty string is returned.
                strResul = dt2.Rows[0][0].ToString().Trim();
            }
            return strResul;
        }
        #endregion
    }
}
