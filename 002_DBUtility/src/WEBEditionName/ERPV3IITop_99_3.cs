/*
 * Reads and rewrites rows of the BillRelationComponents table for several kinds of bill, each
 * method opening its own DbContext from DatabaseConnect for the server ID and the DBName it is
 * given. Three methods only query: they build SQL text in a StringBuilder, run it with
 * ExecuteDataTable, and return either the table or a list of string pairs made from it.
 * GetDifBillUserField first reads rows the same way, then builds one batch of UPDATE statements
 * from them and runs the batch in a transaction on a second context. No state is shared between
 * the methods, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Model;
using System.Data.SQLite;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Inherits from ERPV3IITop_99_2 and overrides four of its query methods with the versions
    /// below.
    /// </summary>
    class ERPV3IITop_99_3 : ERPV3IITop_99_2
    {
        public ERPV3IITop_99_3()
            : base()
        { }
        #region 获取指定单据类型为“款”的单据中所有关联字段别名-销售退件单抓取数相关功能
        /// <summary>
        /// 获取指定单据类型为“款”的单据中所有关联字段别名
        /// </summary>
        public override DataTable GetAllGraspFieldByBillType(string type, string DBName)
        {
            DataTable dt = new DataTable();
            // The connection string is not embedded in the SQL; it only travels as the second
            // value of the parameter pair passed with the query.
            string connstr = GetDB_CondString(type, DBName);
            StringBuilder multiExcuteSql = new StringBuilder();
            // Every Append returns the same builder, so all the strSql variables point at one
            // growing query; only multiExcuteSql is read later.
            StringBuilder strSql1 = multiExcuteSql.Append("select * FROM BillRelationComponents ");
            // The same five field names are repeated in every branch, so one branch yields at most
            // five field rows for each matching source bill.
            StringBuilder strSql11 = multiExcuteSql.Append("  where FieldName in('RDate','VolFull','NA','BillID','EmpolyeeID')");
            // A row passes a branch only when its SrcObjLib is in both BillType subqueries, so the
            // two Append calls narrow the set rather than widen it.
            StringBuilder strSql111 = multiExcuteSql.Append("  and SrcObjLib in(select BillTypeID from BillType where VolSymbol='B' and VolModule='1' and CodeSymbol='0')");
            StringBuilder strSql12 = multiExcuteSql.Append("and  SrcObjLib in(select BillTypeID from BillType where VolSymbol='C' and VolModule='1' and CodeSymbol='0')");
            // The union all that joins the branches keeps duplicate rows, so a row matching more
            // than one branch appears once for each of them.
            StringBuilder strSql2 = multiExcuteSql.Append("union all select * FROM BillRelationComponents ");
            StringBuilder strSql21 = multiExcuteSql.Append("  where FieldName in('RDate','VolFull','NA','BillID','EmpolyeeID')");
            StringBuilder strSql211 = multiExcuteSql.Append("  and SrcObjLib in(select BillTypeID from BillType where VolSymbol='B' and VolModule='1' and CodeSymbol='2')");
            StringBuilder strSql212 = multiExcuteSql.Append("and  SrcObjLib in(select BillTypeID from BillType where VolSymbol='C' and VolModule='1' and CodeSymbol='0')");
            StringBuilder strSql3 = multiExcuteSql.Append("union all select *  FROM BillRelationComponents ");
            StringBuilder strSql31 = multiExcuteSql.Append("  where FieldName in('RDate','VolFull','NA','BillID','EmpolyeeID')");
            StringBuilder strSql311 = multiExcuteSql.Append("  and SrcObjLib in(select BillTypeID from BillType where VolSymbol='B' and VolModule='4' and CodeSymbol='2')");
            StringBuilder strSql312 = multiExcuteSql.Append("and  SrcObjLib in(select BillTypeID from BillType where VolSymbol='A' and VolModule='3' and CodeSymbol='0')");
            StringBuilder strSql4 = multiExcuteSql.Append("union all select * FROM BillRelationComponents ");
            StringBuilder strSql41 = multiExcuteSql.Append("  where FieldName in('RDate','VolFull','NA','BillID','EmpolyeeID')");
            StringBuilder strSql411 = multiExcuteSql.Append("  and SrcObjLib in(select BillTypeID from BillType where VolSymbol='C' and VolModule='1' and CodeSymbol='0')");
            StringBuilder strSql412 = multiExcuteSql.Append("and  SrcObjLib in(select BillTypeID from BillType where VolSymbol='B' and VolModule='1' and CodeSymbol='2')");

            using (DbContext dataContext = DatabaseConnect.GetDataBase(EEPAdapterBase.GetWCServerID(), DBName))
            {
                string sql = multiExcuteSql.ToString();
                // The bill type and connection string go in as one key-value parameter pair, even
                // though the SQL has no named placeholders.
                KeyValueParams<string, string> parameters = new KeyValueParams<string, string>(type, connstr);
                int? timeout = null;
                dt = dataContext.ExecuteDataTable(sql, parameters, null, timeout, CommandType.Text);
            }
            return dt;
        }
        /// <summary>
        /// 获取单据上是否包括菜单单号和客户编号
        /// </summary>
        /// <returns></returns>
        public override string GetDifBillUserField(string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql1 = new StringBuilder();
            // Rows for 'VolFull' and 'CusCode' are the ones the update pass below rewrites.
            StringBuilder strSql = strSql1.Append("select * from BillRelationComponents where FieldName in('VolFull','CusCode')");
            SqlDbParameters parameters;
            int? timeout = null;
            using (DbContext dataContext = DatabaseConnect.GetDataBase(EEPAdapterBase.GetWCServerID(), DBName))
            {
                dt = dataContext.ExecuteDataTable(strSql1.ToString(), null, null, timeout, CommandType.Text);
            }
            // The builder is cleared so that it can be reused for the UPDATE batch built from the
            // rows just read.
            strSql1.Clear();
            parameters = new SqlDbParameters();
            if (dt != null && dt.Rows.Count > 0)
            {
                #region 根据不同单据生成不同动作
                // The index gives each row its own parameter names: with two rows, the first uses
                // @ID0 and the second @ID1, @TermsAndConditions1 and @CusCode1, so the statements
                // in one batch never share a parameter.
                int index = 0;
                foreach (DataRow row in dt.Rows)
                {
                    parameters.Add(string.Format("@ID{0}", index), row["ID"].ToString());
                    // A row whose BillBinding is "1" only has its two group flags set to 0; its
                    // other columns stay as they are.
                    if (row["BillBinding"].ToString() == "1")
                    {
                        strSql1.Append(string.Format("UPDATE  BillRelationComponents  SET  IsGroupFieldOne = 0,IsGroupKey=0 where ID=@ID{0};", index));
                    }
                    else
                    {
                        // Otherwise TermsAndConditions and CusCode are written back with the
                        // values that were just read from the same row.
                        parameters.Add(string.Format("@TermsAndConditions{0}", index), row["TermsAndConditions"].ToString());
                        parameters.Add(string.Format("@CusCode{0}", index), row["CusCode"].ToString());
                        strSql1.Append("UPDATE  BillRelationComponents  SET");
                        strSql1.Append(string.Format("  TermsAndConditions=@TermsAndConditions{0},CusCode=@CusCode{1}", index, index));
                        // An empty CusCode also blanks VolFull on that row.
                        if (row["CusCode"].ToString() == "")
                        {
                            strSql1.AppendLine(",VolFull=''");
                        }
                        // AppendLine puts line breaks inside the UPDATE text; SQL treats them as
                        // whitespace, so the statement still runs.
                        strSql1.AppendLine(",IsGroupFieldOne = 0");
                        strSql1.Append(string.Format(",IsGroupKey=0 where ID=@ID{0};", index));
                    }
                    index++;
                }
                #endregion

                int result = 0;
                using (DbContext dataContext = DatabaseConnect.GetDataBase(EEPAdapterBase.GetWCServerID(), DBName))
                {
                    try
                    {
                        // All the UPDATE statements run as one batch inside a single transaction,
                        // so they are committed together.
                        IDbTransaction trans = dataContext.BeginAffair();
                        CommandType? commandType = null;
                        result = dataContext.ExecuteSql(strSql1.ToString(), parameters, trans, timeout, commandType);
                        dataContext.CommitAffair();
                    }
                    catch (Exception)
                    {
                        // Rollback happens only if the transaction is still open, and throw then
                        // passes the original exception on to the caller.
                        if (dataContext.IsAffairOpend())
                        {
                            dataContext.RollbackAffair();
                        }
                        throw;
                    }
                }
                // A result above zero is reported as "修改成功" and anything else as "修改失败".
                if (result > 0)
                {
                    return "修改成功";
                }
                else
                {
                    return "修改失败";
                }
            }
            else
            {
                // When no matching rows are found, nothing is run and success is still returned.
                return "修改成功";
            }
        }
        #endregion
        #region 获取指定单据为 销售单单据的取数条件
        /// <summary>
        /// 获取指定单据为 销售单单据的取数条件
        /// </summary>
        /// <returns></returns>
        public override List<string[]> GetBillSaleSelect(string billType, string DBName)
        {
            DataTable dt = new DataTable();
            List<string[]> list = new List<string[]>();
            StringBuilder multiExcuteSql = new StringBuilder();
            // Only Id, BillBinding and TermsAndConditions are selected, and BillBinding is used
            // just for filtering.
            StringBuilder strSql1 = multiExcuteSql.Append("select Id,BillBinding,TermsAndConditions from BillRelationComponents ");
            StringBuilder strSql11 = multiExcuteSql.Append("  where FieldName in('DocketedIDWhere','SaleMonthWhere','BillDateWhere','Cusclass','Decide','EmployeeOnlyTrue')");
            // The bill type passed in matches rows through BillBinding, which is bound to the
            // @BillType parameter.
            StringBuilder strSql12 = multiExcuteSql.Append("and BillBinding =@BillType");
            using (DbContext dataContext = DatabaseConnect.GetDataBase(EEPAdapterBase.GetWCServerID(), DBName))
            {
                string sql = multiExcuteSql.ToString();
                StringList<string> parameters = new StringList<string>(billType);
                int? timeout = null;
                dt = dataContext.ExecuteDataTable(sql, parameters, null, timeout, CommandType.Text);
            }
            // An empty result gives an empty list, never null.
            foreach (DataRow row in dt.Rows)
            {
                // Each pair holds the row's Id at index 0 and its TermsAndConditions at index 1.
                string[] str = new string[2];
                str[0] = row["Id"].ToString();
                str[1] = row["TermsAndConditions"].ToString();
                list.Add(str);
            }
            return list;
        }
        #endregion
        #region 获取指定单据类型为“款”的单据中所有关联字段别名-销售退件单取数修改客编号和菜单单号
        public override DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql1 = new StringBuilder();
            // The first branch takes the listed fields, now including CusCode, straight from the
            // given bill type through @BillType.
            strSql1.Append("select * from BillRelationComponents where FieldName in('RDate','VolFull','NA','BillID','EmpolyeeID','CusCode') and BillTypeId=@BillType");
            // The second and third branches add the same fields from bills whose source is in one
            // of two BillType classes; all three branches are appended to the same builder.
            StringBuilder strSql = strSql1.Append(" union all select * from BillRelationComponents where FieldName in('RDate','VolFull','NA','BillID','EmpolyeeID','CusCode') and SrcObjLib in(select BillTypeID from BillType where VolSymbol='B' and VolModule='1' and CodeSymbol='0')");
            StringBuilder fSrt2 = strSql1.Append(" union all select * from BillRelationComponents where FieldName in('RDate','VolFull','NA','BillID','EmpolyeeID','CusCode') and SrcObjLib in(select BillTypeID from BillType where VolSymbol='C' and VolModule='1' and CodeSymbol='0')");
            using (DbContext dataContext = DatabaseConnect.GetDataBase(EEPAdapterBase.GetWCServerID(), DBName))
            {
                StringList<string> parms = new StringList<string>(BillType);
                int? timeout = null;
                // strSql is the same builder as strSql1, so its text holds all three branches.
                dt = dataContext.ExecuteDataTable(strSql.ToString(), parms, null, timeout, CommandType.Text);
            }
            return dt;
        }
        #endregion

    }
}
