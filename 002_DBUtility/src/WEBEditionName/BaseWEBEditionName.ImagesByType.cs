/*
 * Loads image entries of one type from the database named by ConnectionStrings.ServerPrefix() plus
 * DbName, each with its list of detail records, by running a fixed chain of SQL statements.
 * GetDataByTypeDetail first reads source rows sorted by an expression chosen from dateType. It
 * then runs setup statements and writes one generated statement per source row, all in a single
 * batch. Next it reads a second result set and sends one detail query for each row that passes a
 * filter, turning the results into Belrator_UpimageModel objects that hold
 * Belrator_UpimageDetaModel lists. The statement that may run near the start always runs again at
 * the end.
 */
namespace DBUtility.WEBEditionName
{
    using Model;
    using Singletons;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// Every call builds its connection string again as ServerPrefix() plus DbName, so all
        /// statements here run against that one database, strictly one after another.
        /// </summary>
        public List<Belrator_UpimageModel> GetDataByTypeDetail(string imgType, string dateType, string pagetype, string DbName)
        {
            string str = "";
            // The sort expression is chosen by exact string equality. For dateType "精选" the rows
            // sort by HotValue cast to a signed integer. Any other value, including null, sorts by
            // t.OrderNum.
            if (dateType == "精选")
            {
                str = "CAST(t.HotValue AS SIGNED INTEGER)";
            }
            else
            {
                str = "t.OrderNum";
            }
            // Every statement here is built as plain SQL text by concatenation, so imgType and
            // each value read from a row go through EscapeSqlValue before they are spliced in.
            // safeImgType is reused later in the per-row batch.
            string safeImgType = EscapeSqlValue(imgType);
            string[] strArray1 = new string[IntConstants.GetInt(67580)];
            strArray1[IntConstants.GetInt(67584)] = StringResources.GetString(2083824);
            strArray1[IntConstants.GetInt(67588)] = str;
            strArray1[IntConstants.GetInt(67592)] = StringResources.GetString(2083996);
            strArray1[IntConstants.GetInt(67596)] = safeImgType;
            strArray1[IntConstants.GetInt(67600)] = StringResources.GetString(989091);
            // The query text is the two resource fragments placed around the sort expression,
            // followed by the escaped type and a closing fragment.
            string sql = string.Concat(strArray1);
            DataTable table = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sql).Tables[IntConstants.GetInt(67604)];
            StringBuilder builder2 = new StringBuilder();
            string str3 = StringResources.GetString(50856);
            string str4 = StringResources.GetString(983971);
            str3 = FirstValueText.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), str4, IntConstants.GetInt(67608));
            // The scalar result is compared with the same resource string that later filters rows
            // of the second result set. The statement inside runs only when they match.
            if (str3 == StringResources.GetString(44253))
            {
                builder2 = new StringBuilder();
                builder2.Append(StringResources.GetString(984105));
                DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), builder2.ToString());
            }
            builder2 = new StringBuilder();
            int[] partIds = new int[] { 984174, 984249, 984324, 984375, 984424, 984481, 984536, 848797, 984593, 984644, 984699, 984754 };
            // The twelve resource fragments are joined into one text and sent in a single
            // ExecuteSql call, so they run as one batch.
            foreach (int partId in partIds)
            {
                builder2.Append(StringResources.GetString(partId));
            }
            DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), builder2.ToString());
            builder2 = new StringBuilder();
            // When the source table has too few rows to pass this threshold, no per-row batch is
            // built or executed.
            if (table.Rows.Count > IntConstants.GetInt(67624))
            {
                for (int i = IntConstants.GetInt(67628); i < table.Rows.Count; i += IntConstants.GetInt(67720))
                {
                    // A resource prefix goes before every row's statement, so the batch alternates
                    // prefix and generated statement.
                    builder2.Append(StringResources.GetString(984807));
                    DataRow row = table.Rows[i];
                    string[] strArray2 = new string[IntConstants.GetInt(67632)];
                    strArray2[IntConstants.GetInt(67636)] = StringResources.GetString(985031);
                    // Each row value is converted with ToString, so a DBNull column becomes an
                    // empty string before escaping.
                    strArray2[IntConstants.GetInt(67640)] = EscapeSqlValue(row[StringResources.GetString(985054)].ToString());
                    strArray2[IntConstants.GetInt(67644)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67648)] = EscapeSqlValue(row[StringResources.GetString(985065)].ToString());
                    strArray2[IntConstants.GetInt(67652)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67656)] = EscapeSqlValue(row[StringResources.GetString(985074)].ToString());
                    strArray2[IntConstants.GetInt(67660)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67664)] = EscapeSqlValue(row[StringResources.GetString(985091)].ToString());
                    strArray2[IntConstants.GetInt(67668)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67672)] = EscapeSqlValue(row[StringResources.GetString(985106)].ToString());
                    strArray2[IntConstants.GetInt(67676)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67680)] = EscapeSqlValue(row[StringResources.GetString(985123)].ToString());
                    strArray2[IntConstants.GetInt(67684)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67688)] = EscapeSqlValue(row[StringResources.GetString(985142)].ToString());
                    strArray2[IntConstants.GetInt(67692)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67696)] = EscapeSqlValue(row[StringResources.GetString(985153)].ToString());
                    strArray2[IntConstants.GetInt(67700)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67704)] = EscapeSqlValue(row[StringResources.GetString(985106)].ToString());
                    strArray2[IntConstants.GetInt(67708)] = StringResources.GetString(102732);
                    strArray2[IntConstants.GetInt(67712)] = safeImgType;
                    strArray2[IntConstants.GetInt(67716)] = StringResources.GetString(102739);
                    builder2.Append(string.Concat(strArray2));
                }
                // All generated row statements go to the database in one call, not one call per
                // row.
                DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), builder2.ToString());
            }
            builder2 = new StringBuilder();
            builder2.Append(StringResources.GetString(2084658));
            DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), builder2.ToString());
            builder2 = new StringBuilder();
            builder2.Append(StringResources.GetString(985625));
            DataTable table2 = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), builder2.ToString()).Tables[IntConstants.GetInt(67748)];
            List<Belrator_UpimageModel> list = new List<Belrator_UpimageModel>();
            if ((table2 != null) && (table2.Rows.Count > IntConstants.GetInt(67752)))
            {
                for (int j = IntConstants.GetInt(67760); j < table2.Rows.Count; j += IntConstants.GetInt(67784))
                {
                    DataRow row = table2.Rows[j];
                    if (row[StringResources.GetString(985091)].ToString() != StringResources.GetString(44253))
                    {
                        Belrator_UpimageModel item = new Belrator_UpimageModel();
                        item.name = row[StringResources.GetString(985726)].ToString();
                        item.typeName = string.Concat(row[StringResources.GetString(985168)].ToString(), StringResources.GetString(985737), row[StringResources.GetString(985074)].ToString());
                        item.type = row[StringResources.GetString(985168)].ToString();
                        // Each qualifying row costs one more database round trip, because its
                        // detail query is built from that row's escaped column value.
                        string detailSql = string.Concat(StringResources.GetString(985756), EscapeSqlValue(row[StringResources.GetString(985074)].ToString()), StringResources.GetString(985861));
                        DataTable detailTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), detailSql).Tables[IntConstants.GetInt(67764)];
                        List<Belrator_UpimageDetaModel> details = new List<Belrator_UpimageDetaModel>();
                        if ((detailTable != null) && (detailTable.Rows.Count > IntConstants.GetInt(67768)))
                        {
                            for (int k = IntConstants.GetInt(67776); k < detailTable.Rows.Count; k += IntConstants.GetInt(67780))
                            {
                                DataRow detailRow = detailTable.Rows[k];
                                Belrator_UpimageDetaModel detail = new Belrator_UpimageDetaModel();
                                detail.entry_id = detailRow[StringResources.GetString(985054)].ToString();
                                detail.data_id = detailRow[StringResources.GetString(985106)].ToString();
                                detail.sid = detailRow[StringResources.GetString(985123)].ToString();
                                detail.moduleName = detailRow[StringResources.GetString(985142)].ToString();
                                detail.fddate = detailRow[StringResources.GetString(985153)].ToString();
                                // EmpID is set only inside the detail loop, so an item whose
                                // detail query returns no rows keeps the default EmpID.
                                item.EmpID = row[StringResources.GetString(985074)].ToString();
                                // eTypeid gets the raw imgType argument, not the escaped value,
                                // and pagetype is copied through unchanged.
                                detail.eTypeid = imgType;
                                detail.pagetype = pagetype;
                                details.Add(detail);
                            }
                        }
                        // An item with no detail rows is still added to the list, with an empty
                        // imgDeta list.
                        item.imgDeta = details;
                        list.Add(item);
                    }
                }
            }
            builder2 = new StringBuilder();
            builder2.Append(StringResources.GetString(984105));
            DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), builder2.ToString());
            // The list is empty, not null, when the second result set is null, too short, or fully
            // filtered out.
            return list;
        }

    }
}
