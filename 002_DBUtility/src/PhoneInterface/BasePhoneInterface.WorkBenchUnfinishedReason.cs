/*
 * Holds three phone-facing database operations; each builds its connection string by putting
 * ConnectionStrings.ServerPrefix() in front of the model's DbName. The first method formats two
 * SQL statements from the model and runs them together as one batch. The second reads a stored
 * value and compares its hash with the hash of a supplied password. The third runs three similar
 * queries and returns each table, plus an aggregate computed from each, in a HashObject. The
 * methods share no instance state and can be called in any order.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口基类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 提交工作未完成的理由
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool SubmitWorkBenchUnfinishedReason(SubmitWorkBenchUnfinishedReasonObject Model)
        {
            string strSQL = string.Empty;
            string strRetun = string.Empty;

            DateTime now = DateTime.Now;
            // OrderName and OrderNum both come from the current time, formatted with different
            // resource patterns.
            string OrderName = now.ToString(StringResources.GetString(153699));

            // The clock is read again here, so OrderNum can be a little later than OrderName.
            now = DateTime.Now;
            string OrderNum = now.ToString(StringResources.GetString(102813));

            string strDID = Model.ModuleID;
            string strOperation = StringResources.GetString(155777);
            string strUserID = Model.BTypeID;
            string strTargetID = string.Empty;
            // When TeamID is present it is wrapped between two resource fragments; otherwise a
            // fixed resource fragment is used as the target.
            if (!string.IsNullOrEmpty(Model.TeamID))
                strTargetID = string.Concat(StringResources.GetString(44820), Model.TeamID, StringResources.GetString(588658));
            else
                strTargetID = StringResources.GetString(55216);

            // The combined module, operation, user and target text is not executed on its own; it
            // becomes one argument of the first statement.
            strSQL = string.Concat(strDID, strOperation, strUserID, strTargetID);

            string strFirstFormat = StringResources.GetString(7437761);
            // Array size and slot indices come from constants, and they must match the
            // placeholders in the first format string.
            object[] Temp1 = new object[IntConstants.GetInt(202040)];
            Temp1[IntConstants.GetInt(202044)] = Model.ModuleName;
            // Only LoginID here, and Reason in the second statement, go through EscapeSqlText; the
            // other fields are inserted exactly as they are.
            Temp1[IntConstants.GetInt(202048)] = EscapeSqlText(Model.LoginID);
            Temp1[IntConstants.GetInt(202052)] = Model.ReasonID;
            Temp1[IntConstants.GetInt(202056)] = OrderName;
            Temp1[IntConstants.GetInt(202060)] = strSQL;
            Temp1[IntConstants.GetInt(202064)] = Model.TeamID;
            strRetun = string.Format(strFirstFormat, Temp1);

            string strFirst = strRetun;
            string strSecondFormat = StringResources.GetString(7439093);
            object[] Temp2 = new object[IntConstants.GetInt(202068)];
            Temp2[IntConstants.GetInt(202072)] = Model.ModuleName;
            Temp2[IntConstants.GetInt(202076)] = EscapeSqlText(Model.LoginID);
            Temp2[IntConstants.GetInt(202080)] = Model.ReasonID;
            Temp2[IntConstants.GetInt(202084)] = OrderName;
            Temp2[IntConstants.GetInt(202088)] = OrderNum;
            Temp2[IntConstants.GetInt(202092)] = EscapeSqlText(Model.Reason);
            Temp2[IntConstants.GetInt(202096)] = Model.Comment;
            Temp2[IntConstants.GetInt(202100)] = Model.TeamID;
            // The second statement is appended directly after the first, so both run in the single
            // ExecuteSql call below.
            strRetun = string.Concat(strFirst, string.Format(strSecondFormat, Temp2));

            string strConnection = string.Concat(ConnectionStrings.ServerPrefix(), Model.DbName);
            // Succeeds only when the affected-row count is greater than the constant threshold.
            return DbHelperSQL.ExecuteSql(strConnection, strRetun) > IntConstants.GetInt(202104);
        }

        /// <summary>
        /// 方法名称:SaleBillBelowMinSalePriceOfPassword
        /// 方法功能:低于最低售价账单的审核 
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>true:成功  false：失败</returns>
        public bool SaleBillBelowMinSalePriceOfPassword(SaleBillBelowMinSalePriceOfPasswordModel model)
        {
            // The default result depends on whether this constant is non-zero; it is kept when the
            // query returns too few rows.
            bool Result = IntConstants.GetInt(202108) != 0;
            string strSql = StringResources.GetString(7439597);
            string strConnection = string.Concat(ConnectionStrings.ServerPrefix(), model.DbName);
            // The query text is a fixed resource that takes no input from the model, so only
            // DbName changes which rows are read.
            DataTable dt = PhoneDb.Fill(strConnection, strSql.ToString(), new DataTable());
            if (dt.Rows.Count > IntConstants.GetInt(202112))
            {
                object firstRow = dt.Rows[IntConstants.GetInt(202116)];
                string storedValue = RowValueReader.GetValue(firstRow, StringResources.GetString(467540)).ToString();
                // The stored column value and the supplied password go through the same hasher, so
                // the comparison is between the two hashes.
                if (SingletonHolder25.ComputeHash(storedValue) == SingletonHolder25.ComputeHash(model.Password))
                {
                    Result = IntConstants.GetInt(202120) != 0;
                }
                else
                {
                    Result = IntConstants.GetInt(202124) != 0;
                }
            }
            return Result;
        }

        /// <summary>
        /// 获取用户所在小区面积图
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetUserLocationMapArea(GetUserLocationMapArea model)
        {
            HashObject AddHashObject = new RALMEVEL.HashObject.HashObject();
            string strOrderName = "";
            // The user filter clause is built only when the empty-check result equals the
            // constant.
            if ((string.IsNullOrEmpty(model.UserIDs) ? 1 : 0) == IntConstants.GetInt(202128))
            {
                strOrderName = string.Concat(strOrderName, SqlCondition.FieldEquals(this, StringResources.GetString(7439779), model.UserIDs));
            }
            string strTime = StringResources.GetString(44250);
            string n = StringResources.GetString(44250);
            string jskf = StringResources.GetString(44250);
            PublicHelper pub = new PublicHelper();
            string AndOrderName = "";
            if (string.Equals(model.LoginID, "admin", StringComparison.OrdinalIgnoreCase))
            {
                // new object[n] holds only nulls, and string.Format renders a null argument as an
                // empty string, so every placeholder here comes out empty.
                AndOrderName = string.Format(StringResources.GetString(7439800), new object[IntConstants.GetInt(202132)]);
            }
            else
            {
                // Other logins get a fragment formatted with their own LoginID and the user
                // filter.
                AndOrderName = string.Format(StringResources.GetString(7441592), model.LoginID, strOrderName);
            }

            // The fragment is placed between two template pieces, and the whole string is
            // formatted again with the same two arguments.
            string sqlwhere = string.Format(string.Concat(StringResources.GetString(7445860), AndOrderName, StringResources.GetString(7445985)), model.LoginID, strOrderName);
            DataTable XIAOQU = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlwhere).Tables[IntConstants.GetInt(202136)];
            // DataTable.Compute evaluates the aggregate over the rows that match the filter; when
            // no row matches, a sum-style aggregate returns DBNull, whose ToString is an empty
            // string.
            strTime = XIAOQU.Compute(StringResources.GetString(7446084), StringResources.GetString(199313)).ToString();
            // Each result table is converted and stored under its own key before the table
            // variable is reused for the next query.
            AddHashObject.Add(StringResources.GetString(7446111), RALMEVEL.HashObject.HashObject.NewByDataTable(XIAOQU));

            sqlwhere = string.Format(string.Concat(StringResources.GetString(7446140), AndOrderName, StringResources.GetString(7446267)), model.LoginID, strOrderName);
            XIAOQU = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlwhere).Tables[IntConstants.GetInt(202140)];
            n = XIAOQU.Compute(StringResources.GetString(7446084), StringResources.GetString(199313)).ToString();
            AddHashObject.Add(StringResources.GetString(7446384), RALMEVEL.HashObject.HashObject.NewByDataTable(XIAOQU));

            sqlwhere = string.Format(string.Concat(StringResources.GetString(7446415), AndOrderName, StringResources.GetString(7446545)), model.LoginID, strOrderName);
            XIAOQU = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlwhere).Tables[IntConstants.GetInt(202144)];
            jskf = XIAOQU.Compute(StringResources.GetString(7446084), StringResources.GetString(199313)).ToString();
            AddHashObject.Add(StringResources.GetString(7446616), RALMEVEL.HashObject.HashObject.NewByDataTable(XIAOQU));

            // The three aggregate strings are added after the three tables, one key each.
            AddHashObject.Add(StringResources.GetString(7446655), strTime.ToString());
            AddHashObject.Add(StringResources.GetString(7446678), n.ToString());
            AddHashObject.Add(StringResources.GetString(7446703), jskf.ToString());
            return AddHashObject;
        }
    }
}
