/*
 * Database operations for the phone interface: posting a delivery bill through DBHelper, writing a
 * dispatch give-back bill as one SQL batch, reading a dispatch bill's header row by id, wrapping
 * results in a four-key HashObject, and deriving a base-information code from the largest numeric
 * code already stored. The two methods that use a DbContext take it from DBFactory by the
 * request's DbName and hand it back with DBFactory.EntityBack in a finally block, so the context
 * is returned even when the command throws. The posting and code methods instead build a
 * connection string from CurrentUserInfo.CurrentUserDatabase and the given database name. In the
 * give-back batch, values are embedded as SQL literals: SqlValue quotes and escapes strings, and
 * OperatorDate is escaped inline.
 */
using Model;
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using BaseHash;
using RALMEVEL.HashObject;
using RALMEVEL.Script;
using System.Data.Common;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 发货开单2
        /// </summary>
        /// <param name="Cmode">B-正常单据 C-草稿单据</param>
        /// <param name="Model">发货开单对象</param>
        /// <returns></returns>
        public DataTable AloneCMPosting(string Cmode, GraspBillDlyAccountObject Model)
        {
            DataTable result = new DataTable();
            // Posts the bill identified by Model.BillNum as a delivery bill (CmFieldNum.Dlybill),
            // in mode Cmode, against the database named by Model.DbName; the table DBHelper
            // returns is passed straight back to the caller.
            result = DBHelper.CreateAloneCMPostingParam(SqlHelper.BuildConnectionString(CurrentUserInfo.CurrentUserDatabase, Model.DbName), CmFieldNum.Dlybill, Model.BillNum, Cmode, Model.IfUseFinalPrice, Model.EditSrc, new DataTable());
            return result;
        }
        /// <summary>
        /// 提交派车归还单
        /// </summary>
        /// <param name="model">派车归还单对象</param>
        /// <returns></returns>
        public bool SubmitDispatchGiveBackBillList(SubmitDispatchGiveBackBillList model)
        {
            string ItemXMLData = string.Empty;
            StringBuilder sb = new StringBuilder();
            // An empty List leaves the batch empty, so neither the inserts nor the status update
            // are written; the empty text is still sent to DBHelper.Command.
            if (model.List.Count > 0)
            {
                foreach (var item in model.List)
                {
                    // One insert per returned item; every row gets the same AccuQty taken from the
                    // bill model, while the ids and Length come from the item.
                    sb.AppendFormat("insert into {0} (OutbillId,OutbillItemId,AccuQty,Length) values ({1},{2},{3},{4});", MssTbName.Dlea, SqlValue(item.OutbillId), SqlValue(item.OutbillItemId), SqlValue(model.AccuQty), SqlValue(item.Length));
                }
                // After the inserts, the same batch marks the give-back bill with State 0x8 and
                // records the operator; OperatorDate is escaped by doubling single quotes and
                // wrapped in quotes here rather than through SqlValue, and a null date becomes an
                // empty string literal.
                sb.AppendFormat("update {0} set State = 0x8,LocalEditSrc = {3}, OperatorDATE = '{1}', OperatorId = {2} where DlyeaId = {4};", MssTbName.DispatchGiveBackBill, (model.OperatorDate ?? string.Empty).Replace("'", "''"), SqlValue(model.OperatorId), SqlValue(model.EditSrc), SqlValue(model.DlyeaId));
            }
            ItemXMLData = sb.ToString();
            DbContext db = DBFactory.Context(model.DbName);
            try
            {
                // The whole batch is sent in one call, and num is the count DBHelper.Command
                // reports for it.
                int num = DBHelper.Command(db
                , ItemXMLData
                , new DataUnit(), null, null, null);
                if (db.DbId == DbIdType.Sqlserver)
                {
                    // On SQL Server the connection pool is closed after the command, before the
                    // context is handed back in the finally block.
                    db.CloseSqlServerPool();
                }
                // Success means the command reported at least one affected row; a count of zero
                // gives false.
                return num > 0 ? true : false;
            }
            finally
            {
                if (db != null)
                    DBFactory.EntityBack(db);
            }
        }

        /// <summary>
        /// Turns a value into SQL literal text: strings are quoted with embedded quotes doubled, so
        /// it's becomes 'it''s'; any other value, such as the number 42, is written by
        /// Convert.ToString without quotes.
        /// </summary>
        private static string SqlValue(object value)
        {
            string text = value as string;
            if (text != null)
            {
                return "'" + text.Replace("'", "''") + "'";
            }
            return Convert.ToString(value);
        }

        /// <summary>
        /// 获取派车单详细信息
        /// </summary>
        /// <param name="model">参数对象</param>
        /// <returns></returns>
        public DataTable[] GetDispatchBillDetail(GetDispatchBillDetailObject model)
        {
            string SqlQw = string.Empty;
            DataTable[] dtResult = new DataTable[] { };
            // sqlHead lists the columns and sqlConcat the source and filter;
            // SqlGenerate.CreateSqlString combines them into the query.
            string sqlHead = " A.DlyeaId,A.Operator,A.OperatorDate,A.BillNum,A.DepId,A.EmpId,A.SalesBillNum,A.GoCarsBillNum ";
            string sqlConcat = " [WY.RALMEVEL.u_Dlyea] as A where A.DlyeaId = @DlyeaId";
            // For LoadType "Tm" the same columns and source are assigned as the defaults above.
            if (string.Equals(model.LoadType, "Tm"))
            {
                sqlHead = " A.DlyeaId,A.Operator,A.OperatorDate,A.BillNum,A.DepId,A.EmpId,A.SalesBillNum,A.GoCarsBillNum ";
                sqlConcat = " [WY.RALMEVEL.u_Dlyea] as A where A.DlyeaId = @DlyeaId";
            }
            SqlQw = RALMEVEL.Script.SqlGenerate.CreateSqlString(sqlHead, sqlConcat);
            // The condition text from DbQuerySecureConditionStr, called with no arguments, is
            // appended after the @DlyeaId filter.
            SqlQw = string.Concat(SqlQw, DBHelper.DbQuerySecureConditionStr(new object[] { }));
            DbContext db = DBFactory.Context(model.DbName);
            try
            {
                // The query text refers to @DlyeaId: the request's bill id is bound to it.
                var param = new { DlyeaId = model.BillID };
                // Exec returns an array of tables; an exception from it propagates to the caller
                // after the context is returned.
                dtResult = DBHelper.Exec(db, SqlQw, param, null, null, CommandType.Text);
            }
            finally
            {
                if (db != null)
                    DBFactory.EntityBack(db);
            }
            return dtResult;
        }

        /// <summary>
        /// 返回方法
        /// </summary>
        /// <param name="Success">是否执行成功</param>
        /// <param name="MsgType">返回信息类型</param>
        /// <param name="Detail">返回信息</param>
        /// <param name="ResData">返回数据</param>
        /// <returns></returns>
        public HashObject ReturnModel(string Success, string MsgType, string Detail, object ResData)
        {
            // The four keys are fixed names callers read: Success, MsgType, Detail and ResData;
            // Success is stored as text, not as a boolean.
            HashObject resultHashObject = new HashObject();
            resultHashObject.Add("Success", Success);
            resultHashObject.Add("MsgType", MsgType);
            resultHashObject.Add("Detail", Detail);
            resultHashObject.Add("ResData", ResData);

            return resultHashObject;
        }

        /// <summary>
        /// 根据基础资料和单据自动编号规则自动获取编号
        /// </summary>
        /// <param name="DbName">连结库名</param>
        /// <param name="EditionName">版本名称</param>
        /// <param name="BaseInfo">基础资料字段名称</param>
        /// <returns></returns>
        public string GetBaseInfoAutoCode(string DbName, string EditionName, string BaseInfo)
        {
            string result = "";
            int maxNum = 0;
            string maxNumStr = "";
            bool isOld = true;
            // Only the exact text "P_id1" selects the u_DelyTypeset branch; any other BaseInfo
            // value reads P_id2 from u_UnitConversionset.
            if (BaseInfo == "P_id1")
            {
                string SqlQw = "select P_id1 from u_DelyTypeset where DeleteFlag = '0x0'";
                DataTable oldtb = Dblink.OpenConnectSql(
                     SqlHelper.BuildConnectionString(CurrentUserInfo.CurrentUserDatabase, DbName),
                     SqlQw,
                     new DataTable()
                );
                // When the table has no non-deleted rows, result stays an empty string and no hash
                // key is created.
                if (oldtb.Rows.Count > 0)
                {
                    for (int i = 0; i < oldtb.Rows.Count; i += 1)
                    {
                        if (RegularHelper.IsNumber(oldtb.Rows[i]["P_id1"].ToString()) && Convert.ToInt32(oldtb.Rows[i]["P_id1"].ToString()) >= maxNum)
                        {
                            // maxNum and maxNumStr are updated only when a numeric row is not
                            // below the largest value seen so far, so they hold the largest value.
                            maxNum = Convert.ToInt32(oldtb.Rows[i]["P_id1"].ToString());
                        }
                        // Runs after the update above, so a row that just raised maxNum also sets
                        // maxNumStr, and a later row with an equal value replaces the text. For
                        // example, with rows 3, 12 and 012 accepted by IsNumber, maxNum ends at 12
                        // and maxNumStr is 012.
                        if (RegularHelper.IsNumber(oldtb.Rows[i]["P_id1"].ToString()) && Convert.ToInt32(oldtb.Rows[i]["P_id1"].ToString()) == maxNum)
                        {
                            maxNumStr = oldtb.Rows[i]["P_id1"].ToString();
                        }
                    }
                    // Both the number and its text come from the largest numeric row; if no row
                    // is numeric, maxNum stays 0 and maxNumStr stays empty.
                    result = maxNumStr.CutOut('.').MaxString(maxNum, '0');
                    if (string.Equals(EditionName, "Tm"))
                    {
                        // In the Tm edition the key column passed is BaseInfo itself, while other
                        // editions pass DelyId; the derived code goes to CreateHashKey, whose
                        // return value becomes the result.
                        result = CreateHashKey("u_DelyTypeset", BaseInfo, DbName, "", result, "P_id1", out isOld);
                    }
                    else
                    {
                        result = CreateHashKey("u_DelyTypeset", "DelyId", DbName, "", result, "P_id1", out isOld);
                    }
                }
            }
            else
            {
                string SqlQw = "select P_id2 from u_UnitConversionset where DeleteFlag = '0x0'";
                DataTable oldtb = Dblink.OpenConnectSql(
                     SqlHelper.BuildConnectionString(CurrentUserInfo.CurrentUserDatabase, DbName),
                     SqlQw,
                     new DataTable()
                );
                if (oldtb.Rows.Count > 0)
                {
                    for (int i = 0; i < oldtb.Rows.Count; i += 1)
                    {
                        if (RegularHelper.IsNumber(oldtb.Rows[i]["P_id2"].ToString()) && Convert.ToInt32(oldtb.Rows[i]["P_id2"].ToString()) >= maxNum)
                        {
                            // As in the P_id1 branch, this keeps the largest numeric P_id2.
                            maxNum = Convert.ToInt32(oldtb.Rows[i]["P_id2"].ToString());
                        }
                        // Same ordering as the P_id1 branch: the text kept is that of the last row
                        // equal to the largest value.
                        if (RegularHelper.IsNumber(oldtb.Rows[i]["P_id2"].ToString()) && Convert.ToInt32(oldtb.Rows[i]["P_id2"].ToString()) == maxNum)
                        {
                            maxNumStr = oldtb.Rows[i]["P_id2"].ToString();
                        }
                    }
                    result = maxNumStr.CutOut('.').MaxString(maxNum, '0');
                    if (string.Equals(EditionName, "Tm"))
                    {
                        // BaseInfo is passed as given, so here it is whichever non-"P_id1" value
                        // led into this branch.
                        result = CreateHashKey("u_UnitConversionset", BaseInfo, DbName, "", result, "P_id2", out isOld);
                    }
                    else
                    {
                        result = CreateHashKey("u_UnitConversionset", "DelyId", DbName, "", result, "P_id2", out isOld);
                    }
                }
            }
            return result;
        }
    }
}
