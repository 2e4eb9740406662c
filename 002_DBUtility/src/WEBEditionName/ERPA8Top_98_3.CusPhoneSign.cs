/*
 * Builds SQL filter fragments from a customer phone-sign query model, fills them into a stored SQL
 * template and returns one page of results along with the total count. Date range, value range and
 * phone filters are escaped and appended to their fragments. Two lookup queries on the same
 * database context then set one more fragment and a list of codes. The fragments are placed by
 * position into one of two templates, chosen by the model's CLMC value, and the batch returns two
 * tables: the page rows and the count.
 */
using Model;
using static Model.Web_Query;
using Singletons;
using System;
using System.Data;

namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3: BaseWEBEditionName
    {
        public override DataTable GetWltCusPhoneSign(GetWltCusPhoneSignModel data, ref int total, string DBName)
        {
            // The context is opened for the named database and disposed in the finally block on
            // every exit, including when a query throws.
            DbContext ss = ConfigHelper.GetDbContext(datalib.Common.GetConnectionString(), DBName);
            try
            {
                // Each fragment starts empty, so an unset filter adds nothing to the template slot
                // it fills.
                string v_tel = "";
                string v_fkqddm = "";
                string v_fkqdmc = "";
                string v_fkjbrfkr = "";
                string v_fkjbr = "";
                // Both ends of the range must be given; a lone begin or end value is ignored.
                if (!string.IsNullOrEmpty(data.CJSJBEGIN) && !string.IsNullOrEmpty(data.CJSJEND))
                {
                    v_fkjbrfkr = v_fkjbrfkr + StringResources.GetString(1768361) + EscapeSqlText(data.CJSJBEGIN) + StringResources.GetString(212666) + EscapeSqlText(data.CJSJEND) + StringResources.GetString(51021);
                    v_fkqddm = v_fkqddm + StringResources.GetString(1768458) + EscapeSqlText(data.CJSJBEGIN) + StringResources.GetString(212666) + EscapeSqlText(data.CJSJEND) + StringResources.GetString(51021);
                    v_fkjbr = v_fkjbr + StringResources.GetString(1768561) + EscapeSqlText(data.CJSJBEGIN) + StringResources.GetString(212666) + EscapeSqlText(data.CJSJEND) + StringResources.GetString(51021);
                }
                if (!string.IsNullOrEmpty(data.RayVal))
                {
                    // The same range value is applied to three fragments, with a different column
                    // resource for the second.
                    v_fkjbrfkr = v_fkjbrfkr + this.BasicSqlToSearchValueRangSql(false, StringResources.GetString(555425), data.RayVal);
                    v_fkqddm = v_fkqddm + this.BasicSqlToSearchValueRangSql(false, StringResources.GetString(1302791), data.RayVal);
                    v_fkjbr = v_fkjbr + this.BasicSqlToSearchValueRangSql(false, StringResources.GetString(555425), data.RayVal);
                }
                if (!string.IsNullOrEmpty(data.KHSP))
                {
                    v_tel = v_tel + StringResources.GetString(1768664) + EscapeSqlText(data.KHSP) + StringResources.GetString(51021);
                }
                if (data.FKTZT == StringResources.GetString(44250))
                {
                    v_tel = v_tel + StringResources.GetString(1768697);
                }

                string querySql = string.Format(StringResources.GetString(1768816));
                string userSign = DapperExtensions.ExecuteSingle<string>(ss, StringResources.GetString(401127), querySql, null, null, null, CommandType.Text);
                // If the lookup returns neither compared value, this fragment stays empty.
                if (userSign == StringResources.GetString(102656))
                {
                    v_fkqdmc = v_fkqdmc + StringResources.GetString(1769246);
                }
                else if (userSign == StringResources.GetString(401127))
                {
                    v_fkqdmc = v_fkqdmc + StringResources.GetString(506505);
                }

                querySql = string.Format(StringResources.GetString(1769285));
                string codeList = DapperExtensions.ExecuteSingle<string>(ss, "", querySql, null, null, null, CommandType.Text);

                // The code list from the previous query goes into the next query after every
                // occurrence of one substring is replaced by another.
                querySql = string.Format(StringResources.GetString(1769611) + codeList.Replace(StringResources.GetString(102729), StringResources.GetString(102732)) + StringResources.GetString(1769803));
                DataTable codeTable = DapperExtensions.ExecuteDataTable(ss, querySql, null, null, null, CommandType.Text);
                if (codeTable.Rows.Count > 0)
                {
                    string codes = "";
                    foreach (DataRow row in codeTable.Rows)
                    {
                        // Each code is followed by a separator, and trailing commas are trimmed
                        // afterwards, so the list ends on the last code.
                        codes = codes + row[StringResources.GetString(505916)].ToString() + StringResources.GetString(102729);
                    }
                    codes = codes.TrimEnd(new char[] { ',' });
                    v_fkqddm = v_fkqddm + StringResources.GetString(1769878) + codes + StringResources.GetString(1510494);
                }
                else
                {
                    // With no code rows, a fixed fragment is used instead of a code list.
                    v_fkqddm = v_fkqddm + StringResources.GetString(1769921);
                }

                if (data.CLMC == StringResources.GetString(1769966))
                {
                    // The code-list and phone fragments are each supplied twice, filling two
                    // template slots apiece. Row bounds are 1-based and inclusive: page 2 with
                    // size 20 gives 21 and 40.
                    querySql = string.Format(string.Format(StringResources.GetString(1769981),
                        v_fkjbrfkr, v_fkqdmc, v_fkqddm, v_fkqddm, v_fkjbr, v_tel, v_tel,
                        (data.PageIndex - 1) * data.PageSize + 1,
                        data.PageIndex * data.PageSize));
                    DataTable[] data_4 = DapperExtensions.ExecuteDataTables(ss, querySql, null, null, null, CommandType.Text);
                    // The second result table holds the total count in its first cell, and the
                    // cast requires that value to be an int.
                    total = (int)data_4[1].Rows[0][0];
                    return data_4[0];
                }

                // Any other CLMC value uses this template with the same slot order and paging
                // bounds.
                querySql = string.Format(string.Format(StringResources.GetString(1777937),
                    v_fkjbrfkr, v_fkqdmc, v_fkqddm, v_fkqddm, v_fkjbr, v_tel, v_tel,
                    (data.PageIndex - 1) * data.PageSize + 1,
                    data.PageIndex * data.PageSize));
                DataTable[] data_6 = DapperExtensions.ExecuteDataTables(ss, querySql, null, null, null, CommandType.Text);
                total = (int)data_6[1].Rows[0][0];
                return data_6[0];
            }
            finally
            {
                ss?.Dispose();
            }
        }

        /// <summary>
        /// Doubles single quotes so user text cannot end a quoted SQL literal early; null passes
        /// through as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
