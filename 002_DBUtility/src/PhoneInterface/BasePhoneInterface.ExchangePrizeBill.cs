/*
 * Saves a prize exchange bill and its detail rows to the database named by the request, then runs
 * follow-up statements for that bill. Before writing, two single values are read: one keyed by the
 * login ID and one keyed by the sign-by-workbench ID. Both go into the header insert. The header
 * and all detail statements run together through ExecuteSqlTran. Only if the affected-count test
 * falls through is the saved bill queried again, and a second batch built from its rows is run
 * with a separate ExecuteSql call.
 */
using System.Collections.Generic;
using System.Data;
using static Model.JsonClass;
using Singletons;
using System;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 提交兑奖单
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public bool SubmitExchangePrizeBill(SubmitExchangePrizeBillObject back)
        {
            string remarkResult = "";
            string billResult = "";
            // The escaped login ID is spliced into the lookup text. If the result has no row at
            // the requested index, the DataRowCollection indexer throws, so nothing has been
            // written yet. A DBNull cell becomes an empty string through ToString.
            string remarkSql = string.Concat(StringResources.GetString(7423340), EscapeSqlText(back.LoginID), StringResources.GetString(50560));
            remarkResult = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), remarkSql).Tables[IntConstants.GetInt(201696)].Rows[IntConstants.GetInt(201700)][StringResources.GetString(985123)].ToString();

            string billSql = string.Concat(StringResources.GetString(7423451), EscapeSqlText(back.BillIndex.SignByWorkBenchID), StringResources.GetString(50560));
            // When EditionName matches this resource string, different query text is used for the
            // same escaped workbench ID.
            if (back.EditionName == StringResources.GetString(46022))
            {
                billSql = string.Concat(StringResources.GetString(7423550), EscapeSqlText(back.BillIndex.SignByWorkBenchID), StringResources.GetString(50560));
            }
            billResult = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), billSql).Tables[IntConstants.GetInt(201704)].Rows[IntConstants.GetInt(201708)][StringResources.GetString(158863)].ToString();

            // Header insert text is built with string.Format. Each placeholder index matches a
            // slot in billArgs, and most request fields pass through EscapeSqlText first.
            string billFormat = StringResources.GetString(7423677);
            object[] billArgs = new object[IntConstants.GetInt(201712)];
            billArgs[IntConstants.GetInt(201716)] = EscapeSqlText(back.BillIndex.BillID);
            billArgs[IntConstants.GetInt(201720)] = EscapeSqlText(back.BillIndex.BillType);
            billArgs[IntConstants.GetInt(201724)] = EscapeSqlText(back.BillIndex.DeviceID);
            billArgs[IntConstants.GetInt(201728)] = EscapeSqlText(back.BillIndex.CreateTime);
            billArgs[IntConstants.GetInt(201732)] = EscapeSqlText(back.BillIndex.BillCode);
            billArgs[IntConstants.GetInt(201736)] = EscapeSqlText(back.BillIndex.BillDate);
            billArgs[IntConstants.GetInt(201740)] = EscapeSqlText(back.LoginID);
            billArgs[IntConstants.GetInt(201744)] = EscapeSqlText(back.BillIndex.ETypeID);
            // Both values looked up above go into the header, next to the request's own fields.
            billArgs[IntConstants.GetInt(201748)] = EscapeSqlText(remarkResult);
            billArgs[IntConstants.GetInt(201752)] = EscapeSqlText(back.BillIndex.SignByWorkBenchID);
            billArgs[IntConstants.GetInt(201756)] = EscapeSqlText(billResult);
            // These two slots take the same fixed resource string instead of request data.
            billArgs[IntConstants.GetInt(201760)] = StringResources.GetString(44250);
            billArgs[IntConstants.GetInt(201764)] = StringResources.GetString(44250);
            billArgs[IntConstants.GetInt(201768)] = EscapeSqlText(back.BillIndex.BillSumQty);
            billArgs[IntConstants.GetInt(201772)] = EscapeSqlText(back.BillIndex.BillSumTotal);
            billArgs[IntConstants.GetInt(201776)] = EscapeSqlText(back.BillIndex.Explain);
            billArgs[IntConstants.GetInt(201780)] = EscapeSqlText(back.BillIndex.Comment);
            string insertSql = string.Format(billFormat, billArgs);

            string detailSql = "";
            // The index start and the step both come from IntConstants. Each body row's formatted
            // statement is appended to one string, so detailSql holds every row's statement in
            // order.
            for (int r = IntConstants.GetInt(201784); r < back.BillBody.Count; r += IntConstants.GetInt(201820))
            {
                string detailFormat = StringResources.GetString(7427747);
                object[] detailArgs = new object[IntConstants.GetInt(201788)];
                detailArgs[IntConstants.GetInt(201792)] = EscapeSqlText(back.BillBody[r].BillID);
                detailArgs[IntConstants.GetInt(201796)] = EscapeSqlText(back.BillBody[r].RowNum);
                detailArgs[IntConstants.GetInt(201800)] = EscapeSqlText(back.BillBody[r].TicketID);
                detailArgs[IntConstants.GetInt(201804)] = EscapeSqlText(back.BillBody[r].TicketCode);
                // This slot is filled with an empty string, not a body field.
                detailArgs[IntConstants.GetInt(201808)] = "";
                detailArgs[IntConstants.GetInt(201812)] = EscapeSqlText(back.BillBody[r].Qty);
                detailArgs[IntConstants.GetInt(201816)] = EscapeSqlText(back.BillBody[r].Comment);
                detailSql = string.Concat(detailSql, string.Format(detailFormat, detailArgs));
            }

            List<string> sqlList = new System.Collections.Generic.List<string>();
            sqlList.Add(insertSql);
            // If the loop appended nothing, this second entry is an empty string.
            sqlList.Add(detailSql);
            object result = SqlHelper.ExecuteSqlTran(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), sqlList.ToArray());
            int affected = IntConstants.GetInt(201824);
            // ExecuteSqlTran returns the TransactionFailed sentinel on failure, and affected then
            // takes a constant. Any other result goes through Convert.ToInt32.
            if (result == TransactionFailed.Result)
            {
                affected = IntConstants.GetInt(201828);
            }
            else
            {
                affected = Convert.ToInt32(result);
            }

            // The comparison becomes 0 or 1 and is tested against a constant. When they are equal,
            // the method returns early and skips the follow-up batch.
            if ((affected > IntConstants.GetInt(201832) ? 1 : 0) == IntConstants.GetInt(201836))
            {
                return IntConstants.GetInt(201840) != 0;
            }

            // insertSql is reused to hold a query for the bill just saved, keyed by its escaped
            // BillID.
            insertSql = string.Format(StringResources.GetString(7429365), EscapeSqlText(back.BillIndex.BillID));
            DataTable table = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), insertSql).Tables[IntConstants.GetInt(201844)];
            if (table.Rows.Count > IntConstants.GetInt(201848))
            {
                // The buffer is cleared so the follow-up statements accumulate from empty.
                insertSql = "";
                for (int by = IntConstants.GetInt(201852); by < table.Rows.Count; by += IntConstants.GetInt(201856))
                {
                    // Each row's column is checked against two values, and the two checks are
                    // independent. Each match appends a statement formatted with that row's other
                    // column and the escaped BillID.
                    if (table.Rows[by][StringResources.GetString(7430023)].ToString() == StringResources.GetString(44253))
                    {
                        insertSql = string.Concat(insertSql, string.Format(StringResources.GetString(7430044), table.Rows[by][StringResources.GetString(53257)].ToString(), EscapeSqlText(back.BillIndex.BillID)));
                    }
                    if (table.Rows[by][StringResources.GetString(7430023)].ToString() == StringResources.GetString(152958))
                    {
                        insertSql = string.Concat(insertSql, string.Format(StringResources.GetString(7430202), table.Rows[by][StringResources.GetString(53257)].ToString(), EscapeSqlText(back.BillIndex.BillID)));
                    }
                }
                // The accumulated statements run in their own ExecuteSql call, not in the earlier
                // transaction batch.
                DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), insertSql);
            }
            // The success result comes from testing a constant against zero.
            return IntConstants.GetInt(201860) != 0;
        }
    }
}
