/*
 * Builds SQL text from stored query fragments and request model values, runs it against the
 * database named by the model, and returns the results as DataTables or DataSets. Caller-supplied
 * values have their single quotes doubled by EscapeSqlText before they are joined into the text.
 * Attachment lookups and product detail lookups both run a first query and then one more query for
 * each returned row on the same open context. The per-row results are put back into the first
 * table, as a Base64 string in one case and as a nested DataTable in the other.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using static Model.JsonClass;
using Newtonsoft.Json;
using Singletons;

namespace DBUtility.PhoneInterface
{
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {




        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. A null input is returned as null, which string.Concat and
        /// string.Format treat as empty.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取单据附件文件
        /// </summary>
        /// <param name="model">表头序列</param>
        public virtual DataTable GetBillFileList(GraspBillFileList model)
        {
            // Stays an empty table with no columns when StableName or B_ID is missing, so callers
            // get no rows rather than null.
            DataTable dt = new DataTable();
            string cond = string.Empty;
            string strWhere = string.Empty;
            // strWhere is set only when ISM matches the stored value; otherwise an empty string is
            // placed into the query format.
            if (model.ISM == StringResources.GetString(5967377))
            {
                strWhere = String.Format(StringResources.GetString(5967396));
            }
            if (!string.IsNullOrEmpty(model.StableName) && !string.IsNullOrEmpty(model.B_ID))
            {
                // cond is built once and used in both the list query and each per-row query, so
                // both apply the same table and bill filter.
                string[] f = { StringResources.GetString(5967974), EscapeSqlText(model.StableName), StringResources.GetString(870171), EscapeSqlText(model.B_ID), StringResources.GetString(50560) };
                cond = string.Concat(f);
                // The one context serves the list query and every per-row lookup, and is disposed
                // when the block ends.
                using (DbContext n = DbContextFactory.Instance.CreateContext(model.DBName))
                {
                    string query = string.Format(StringResources.GetString(5968005), cond, strWhere);
                    dt = DbContextHelper.ExecuteDataTable(n, query, null, null, null, CommandType.Text);
                    if (dt.Rows.Count > 0)
                    {
                        if (model.B_BillType == StringResources.GetString(44253))
                        {
                            // The column is added before the loop so every row has the cell; rows
                            // whose lookup finds nothing keep DBNull there.
                            DataColumn fad = dt.Columns.Add(StringResources.GetString(5968689), typeof(string));
                            for (int mv = 0; mv < dt.Rows.Count; mv += 1)
                            {
                                // Runs one extra query per attachment row, keyed by that row's
                                // column value, so N rows cost N+1 round trips.
                                string query1 = string.Format(StringResources.GetString(5968706), cond, dt.Rows[mv][StringResources.GetString(5969054)].ToString());
                                DataTable dt1 = DbContextHelper.ExecuteDataTable(n, query1, null, null, null, CommandType.Text);
                                if (dt1.Rows.Count > 0)
                                {
                                    // Only the first returned row is read; its binary value is
                                    // stored in the new string column as Base64.
                                    byte[] files = dt1.Rows[0][StringResources.GetString(5968689)] as byte[];
                                    dt.Rows[mv][StringResources.GetString(5968689)] = Convert.ToBase64String(files);
                                }
                            }
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取产品基本信息
        /// </summary>
        public virtual DataTable GetPTypeInfoList(GetPTypeInfoListObject Model, ref int count, int pageSize, int pageIndex)
        {
            string strWhere = "";
            // strWhere comes from convertersql, which is given the database name and the login ID,
            // and it goes into the query ahead of the search clause.
            strWhere += convertersql(Model.DBName, StringResources.GetString(1898640), StringResources.GetString(5671180), Model.LoginID);
            StringBuilder str = new StringBuilder();
            // ssql starts as a stored default. A barcode value replaces it, and a product name
            // value then replaces it again, so the name filter wins when both are given.
            string ssql = StringResources.GetString(58088);
            if (!string.IsNullOrWhiteSpace(Model.BarCodeName))
            {
                if (Model.BarCodeName == StringResources.GetString(5949247))
                {
                    ssql = StringResources.GetString(5949254);
                }
                else
                {
                    string[] p = { StringResources.GetString(5949273), EscapeSqlText(Model.BarCodeName), StringResources.GetString(5949306), EscapeSqlText(Model.BarCodeName), StringResources.GetString(5949339) };
                    ssql = string.Concat(p);
                }
            }
            if (!string.IsNullOrWhiteSpace(Model.PTypeName))
            {
                string[] r = { StringResources.GetString(5963065), EscapeSqlText(Model.PTypeName), StringResources.GetString(5949529), EscapeSqlText(Model.PTypeName), StringResources.GetString(5963142), EscapeSqlText(Model.PTypeName), StringResources.GetString(5963191), EscapeSqlText(Model.PTypeName), StringResources.GetString(5919884) };
                ssql = string.Concat(r);
            }
            str.AppendFormat(StringResources.GetString(5963232), strWhere, ssql);
            Dictionary<string, object> h = new Dictionary<string, object>();
            // These paging entries carry pageIndex and pageSize to SqlHelper.ExecuteDataTable.
            h.Add(StringResources.GetString(50911), true);
            h.Add(StringResources.GetString(50936), pageIndex);
            h.Add(StringResources.GetString(50957), pageSize);
            return SqlHelper.ExecuteDataTable(Const.GetSqlServerHelper(Model.DBName), str.ToString(), new DataTable(), h);
        }
        /// <summary>
        /// 获取产品单位信息
        /// </summary>
        /// <param name="DBName">账套名称</param>
        /// <param name="LoginID">用户登录名</param>
        /// <param name="PTypeID">产品ID</param>
        public virtual DataTable GetPTypeUnitList(string DBName, string LoginID, string PTypeID)
        {
            // The escaped product ID fills the first placeholder and a stored fragment fills the
            // second.
            string tsql = string.Format(StringResources.GetString(5964858), EscapeSqlText(PTypeID), StringResources.GetString(391758));
            return SqlHelper.ExecuteDataset(Const.GetSqlServerHelper(DBName), tsql).Tables[0];
        }
        /// <summary>
        /// 获取产品基本信息
        /// </summary>
        /// <param name="dt">基本信息段落</param>
        public virtual DataSet GetPtypeInfo(GetPTypeDetailInfoObject model, ref DataTable dt)
        {
            string sql = string.Empty;
            string strWhere = "";
            DataSet ds = new DataSet();
            bool bi = BarCodeIsRequireBatch(model.DBName, model.LoginID);
            // The extra filter is used only when both checks return false; otherwise strWhere
            // stays empty.
            if (!UnsportInstockType(model.DBName, model.LoginID) && bi == false)
            {
                strWhere = convertersql(model.DBName, StringResources.GetString(1898550), StringResources.GetString(5804336), model.LoginID);
            }
            // The ID is escaped once and reused in all four statements.
            string pTypeID = EscapeSqlText(model.PTypeID);
            // Four statements are joined into one batch, so ds.Tables come back in this order and
            // the first one becomes dt.
            sql = string.Format(StringResources.GetString(5954337), pTypeID);
            sql += string.Format(StringResources.GetString(5956599), pTypeID);
            sql += string.Format(StringResources.GetString(5957229), pTypeID, EscapeSqlText(model.LoginID));
            sql += string.Format(StringResources.GetString(5960909), strWhere, pTypeID);
            ds = SqlHelper.ExecuteDataset(Const.GetSqlServerHelper(model.DBName), sql);
            if (ds.Tables.Count > 0)
            {
                // The caller's dt is replaced only when at least one table comes back.
                dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // The check keeps Columns.Add from throwing DuplicateNameException when the
                    // query already returns a column with this name.
                    if (dt.Columns.Contains(StringResources.GetString(5962413)) == false)
                    {
                        DataColumn rd = dt.Columns.Add(StringResources.GetString(5962413), typeof(DataTable));
                    }
                    using (DbContext fa = DbContextFactory.Instance.CreateContext(model.DBName))
                    {
                        foreach (DataRow mc in dt.Rows)
                        {
                            // Each row gets its own query, built from the product ID and that
                            // row's column value, and its result table is stored in the row's
                            // cell.
                            sql = string.Format(string.Concat(StringResources.GetString(5962436), pTypeID, StringResources.GetString(5963036), EscapeSqlText(mc[StringResources.GetString(2094441)].ToString())));
                            mc[StringResources.GetString(5962413)] = DbContextHelper.ExecuteDataTable(fa, sql, null, null, null, CommandType.Text);
                        }
                    }
                }
            }
            // dt is ds.Tables[0], so the nested tables added above can be seen through both.
            return ds;
        }
    }
}
