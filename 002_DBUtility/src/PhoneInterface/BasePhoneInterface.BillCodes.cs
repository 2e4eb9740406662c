/*
 * Generates codes for the phone interface and reads lookup values from the database named by the
 * caller. New member codes are worked out in memory from the digit-only codes already in
 * Hot_Member. New bill codes come from a stored procedure that receives the request model both
 * field by field and as encrypted JSON. Two smaller lookups turn bill type codes into a quoted,
 * comma-separated list and fetch the EtypeID for a user. GetBillCode and
 * GetBusinessReportByBillTypes log errors and return an empty string, while the other two methods
 * let database exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 实现接口抽象类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Returns one more than the largest digit-only Membercode that fits in a long, padded with
        /// leading zeros to four digits. number starts at 1, so with no rows, or only the code 0,
        /// the result is "0002". Both branches run the same query and the same rule; BaseInfo only
        /// decides which branch runs.
        /// </summary>
        public string GetNewUserCode(string DbName, string BaseInfo)
        {
            // Ends as the next number padded to four digits; the code read in the loops below is
            // replaced by it.
            string FactBillCode = "";
            long number = 1;
            long code;
            if (!string.IsNullOrEmpty(BaseInfo))//会员信息设置中开启自动生成编码时
            {//启用自动编码适应键盘设置
                string memberSql = "select Membercode from Hot_Member";
                DataTable memberTable = SqlHelper.ExecuteDataTable(DBhelper.GetSqlConnStr(DbName), memberSql, null);
                if (memberTable.Rows.Count > 0)
                {//当只读状态下默认自动生成最大编码
                        // No ORDER BY is used, so number keeps the largest digit-only code, while
                        // FactBillCode comes from the last matching row in the order returned.
                        for (int i = 0; i < memberTable.Rows.Count; i=i + 1)
                        {
                            // A digit-only code beyond the long range is skipped.
                            if (Regex.IsMatch(memberTable.Rows[i]["Membercode"].ToString(),@"^\d+$") && long.TryParse(memberTable.Rows[i]["Membercode"].ToString(), out code)) //纯数字
                            {
                                // Codes such as "0042" parse to 42, so leading zeros do not change
                                // which code counts as largest.
                                number = Math.Max(number, code);
                            }
                            if (Regex.IsMatch(memberTable.Rows[i]["Membercode"].ToString(), @"^[0-9]*$"))
                            {
                                FactBillCode = Convert.ToString(memberTable.Rows[i]["Membercode"]);
                            }
                        }
                }
                // Example: with largest code "12", number becomes 13 and the result is "0013".
                number++;
                memberSql = " select Tmember.MemberID from Hot_Member Tmember where   Tmember.Membercode=@Membercode";
                int iszhuce = SqlHelper.ExecuteDataRow(DBhelper.GetSqlConnStr(DbName), memberSql, new SqlParameter("@Membercode", number.ToString())).GetIntValue("MemberID");
                // PadLeft only pads to four digits; a number of 10000 or more is used in full.
                FactBillCode = number.ToString().PadLeft(4, '0');
            }
            else
            {//未启用自动编码适应文本框输入
                string memberSql = @"select Membercode from Hot_Member ";
                DataTable memberTable = SqlHelper.ExecuteDataTable(DBhelper.GetSqlConnStr(DbName), memberSql, null);
                // Codes mixing letters and digits, such as "A12", fail both patterns and play no
                // part in choosing the next number.
                if (memberTable.Rows.Count > 0)
                {//当只有一种编码类型时则根据编码类型为纯数字还是数字字母组合生成最大大编码
                    for (int i = 0; i < memberTable.Rows.Count; i = i + 1)
                    {
                        if (Regex.IsMatch(memberTable.Rows[i]["Membercode"].ToString(), @"^\d+$") && long.TryParse(memberTable.Rows[i]["Membercode"].ToString(), out code)) //纯数字类型
                        {
                            number = Math.Max(number, code);
                        }
                        if (Regex.IsMatch(memberTable.Rows[i]["Membercode"].ToString(), @"^[0-9]*$"))
                        {
                            FactBillCode = Convert.ToString(memberTable.Rows[i]["Membercode"]);
                        }
                    }
                }
                // Same rule as above: the next number after the largest digit-only code, padded to
                // four digits.
                number += 1;
                memberSql = @"select Tmember.MemberID from Hot_Member Tmember where   Tmember.Membercode=@Membercode";
                int iszhuce = SqlHelper.ExecuteDataRow(DBhelper.GetSqlConnStr(DbName), memberSql, new SqlParameter("@Membercode", number.ToString())).GetIntValue("MemberID");
                FactBillCode = number.ToString().PadLeft(4, '0');
            }
            return FactBillCode;
        }


        /// <summary>
        /// 获取新单号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetBillCode(Model.JsonClass.GetBillCodeModel model)
        {
            // Stays empty when anything in the try block throws, so callers get an empty string
            // rather than an exception.
            string DJnumber = string.Empty;
            try
            {
                SqlDbParameters sp = DBHelper.CreateSqlDbParameters();
                // Besides the separate fields added below, the whole model is sent as JSON
                // encrypted by DESCode.UniEncryPt.
                sp.Add("@jsonData", DESCode.UniEncryPt(ModelHandler<Model.JsonClass.GetBillCodeModel>.ToJson(model)));
                sp.Add("@action", model.action);
                sp.Add("billtype", model.billtype);
                sp.Add("BillDate", model.BillDate);
                sp.Add("ErrMsg", string.Empty);
                sp.Add("BillCode", string.Empty);
                sp.Add("nums", model.nums);
                sp.Add("index1", model.index1);
                sp.Add("caccode", (char)0);
                sp.Add("Mark", (byte?)0);
                sp.Add("Value1", (byte?)0);

                using (DbContext ct = DbFactory.GetDbContext(DBConString.GetSqlConnStr(model.DbName)))
                {
                    var ds = ct.IEnumDataRow("PhoneInterfaceGetBillCode1", sp, commandType: System.Data.CommandType.StoredProcedure);//替换为存储过程
                    // The result is read from the BillCode entry of sp after the procedure has
                    // run, not from the rows it returns.
                    DJnumber = sp.Get<string>("BillCode");
                }
            }
            catch (Exception ex)
            {
                // The model is logged as plain JSON, without the encryption applied to the
                // @jsonData parameter.
                LogHelper.WriteLog(ModelHandler<Model.JsonClass.GetBillCodeModel>.ToJson(model), "生成单号错误", ex);
            }
            return DJnumber;
        }

        /// <summary>
        /// 通过账单类型 获取业绩
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public string GetBusinessReportByBillTypes(string DbName)
        {
            string result = string.Empty;
            string sql = "select BillTypeCode from Hot_BillType where FatherFlag<>1";
            try
            {
                List<string> vals = new List<string>();
                DataTable dt = new DataTable();
                using (DbContext ct = DbFactory.GetDbContext(DBConString.GetSqlConnStr(DbName)))
                {
                    dt = ct.IEnumDataRow(sql, commandType: CommandType.Text);
                }
                if (dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        vals.Add(item["BillTypeCode"].ToString());
                    }
                    // Example: codes A01 and B02 join to "A01,B02" and become "'A01','B02'". With
                    // no rows, or after an error, the result stays empty.
                    result = "'" + string.Join(",", vals).Replace(",", "','") + "'";
                }
            }
            catch (Exception ex)
            { LogHelper.WriteErrLog("获取账单类型数据业绩错误", ex); }
            return result;
        }


        /// <summary>
        /// 获取权限编号 
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="loginid"></param>
        /// <returns></returns>
        public string GetBelratorDefEtypeID(string DbName,string loginid)
        {
            string sql = "Select EtypeID FROM Hot_BelratorDefEtype where userid=@userid";
            // string.Format with no arguments returns the query text unchanged, because the text
            // has no placeholders.
            string result = string.Format(sql);
            // A null loginid is sent as an empty string rather than as a null parameter value.
            DataTable dt = DBHelper.SqlHelper.ExecuteDataTable(DBhelper.GetSqlConnStr(DbName), result, new SqlParameter("@userid", loginid ?? string.Empty));
            if (dt.Rows.Count>0)
            {
              
                // When a user has several EtypeID rows, only the first row in the order returned
                // is used. Unlike GetBillCode, this method does not catch database errors.
                return dt.Rows[0]["EtypeID"].ToString();
            }
            else
            {
                return "";
            }
        }


    }
}
